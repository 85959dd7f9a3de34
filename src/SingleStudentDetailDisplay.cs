/*
 * Pop-up for one student's details. ShowSingleStudent plays a sound, fills NewStudentInfoDetail
 * and slides the view in from below over 0.2 s. CloseThis plays the confirm sound and deactivates
 * this object.
 */
using UnityEngine;
using UnityEngine.UI;

public class SingleStudentDetailDisplay : MonoBehaviour
{
    public NewStudentInfoDetail infoDetail;
    public UIAnimation Uianimatior;

    public void ShowSingleStudent(StudentInfo studentInfo)
    {
        SoundManager.Instance.PlaySound("出现声", 0.5f);

        infoDetail.ShowDetail(studentInfo);

        StartCoroutine(Uianimatior.MoveInFixDistance(MoveInDerection.从下, 0.2f, 200));

    }
    public void CloseThis()
    {
        SoundManager.Instance.PlayComfirmSound();

        this.gameObject.SetActive(false);
    }
}
