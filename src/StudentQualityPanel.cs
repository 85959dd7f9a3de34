/*
 * Rebuilds a list of a student's qualities, one item per StudentQuality, marking levels below zero
 * as negative. Clicking an item shows its description, and each rebuild resets the prompt line.
 */
using UnityEngine;
using UnityEngine.UI;

public class StudentQualityPanel : MonoBehaviour
{
    public GameObject QualityPrefabs;
    public Text QualityDescriptText;
    public Transform Content;
    
    public void SetStudentQualityPanel(StudentInfo studentInfo)
    {
        ClearStudentQualityPanel();

        foreach (StudentQuality quality in studentInfo.studentQualitise)
        {
            GameObject qualityItem = Instantiate(QualityPrefabs, Content);
            bool isPositive = true;
            if (quality.Level < 0)
            {
                isPositive = false;
            }
            qualityItem.GetComponent<SingleQuality>().SetSingleQuality(quality.QualityName, () => ShowQualityDescript(quality.QualityDescript), isPositive);
        }
        QualityDescriptText.text = "点击品质查看详细说明。。。";
    }

    public void ShowQualityDescript(string QualitiyDescript)
    {
        QualityDescriptText.text = QualitiyDescript;
    }

    public void ClearStudentQualityPanel()
    {
        // Walks the children from last to first; Destroy takes effect at the end of the frame, so
        // the indices stay valid throughout the loop.
        for(int i=Content.transform.childCount-1; i>=0 ;i--)
        {
            Destroy(Content.transform.GetChild(i).gameObject);
        }
    }

    
}
