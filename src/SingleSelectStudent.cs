/*
 * One selectable student entry. It shows name, knowledge, mood and relationship, adds one tag per
 * quality with a good or bad sprite, and wires the button to the supplied action.
 */
using UnityEngine;
using UnityEngine.UI;

public class SingleSelectStudent : MonoBehaviour
{
    public Image Portrait;
    public Text StudentNameText;
    public Text KnowlegeText;
    public Text HappinessText;
    public GridLayoutGroup grid;
    public Image SingleQualityPrefabs;
    public Sprite GoodQualitySprite;
    public Sprite BadQualitySprite;
    public StudentInfo student;
    public Text RelationshipText;
    public GameObject SelectCircle;

    public Button btn;
    public void SetSingleSelectStudent(StudentInfo studentInfo, System.Action action)
    {
        StudentNameText.text = studentInfo.StudentName;
        student = studentInfo;

        KnowlegeText.text = "知识：" + studentInfo.studentValue.GetKnowlegeDisplay();
        HappinessText.text = "心情：" + studentInfo.studentValue.GetHappiness().ToString();
        RelationshipText.text = "好感度:" + studentInfo.studentValue.GetRelationship().ToString();

        // Each call instantiates new tags under the grid. Children added by earlier calls are left
        // in place.
        foreach (var item in studentInfo.studentQualitise)
        {
            var QualityImage = Instantiate(SingleQualityPrefabs, grid.transform);
            QualityImage.GetComponentInChildren<Text>().text = item.QualityName;
            // A quality level other than the two handled here keeps the prefab's own sprite.
            switch (item.GetQualityLevel)
            {
                case StudentQualityLevel.GoodQuality:
                    QualityImage.sprite = GoodQualitySprite;
                    break;
                case StudentQualityLevel.BadQuality:
                    QualityImage.sprite = BadQualitySprite;
                    break;
            }
            // Runs once per quality, so with an empty quality list the circle keeps its current
            // state.
            SelectCircle.SetActive(false);
        }
        // Listeners are added without clearing, so each call adds one more action to the button.
        btn.onClick.AddListener(() =>
        {
            action();
        });
    }
}
