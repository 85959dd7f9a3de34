/*
 * Fills a student detail view with the name, the labelled understanding, calculation and memory
 * values, a happiness bar out of 100, and a rebuilt quality list from StudentQualityPanel.
 */
using UnityEngine;
using UnityEngine.UI;

public class StudentInfoDetail : MonoBehaviour
{
    public Text StudentNameText;
    public Text StudentKnowlegeText;
    public Text FavoriteDegreeText;
    public DisplayBar HappinessBar;
    public Text UnderstandingText;
    public Text CaculatioonText;
    public Text MemeryText;
    public Text LastExamResultYUwen;
    public Text LastExamResultShuxue;
    public Text LastExamResultYinyu;
    public Text LastExamResultZonghe;

    public StudentQualityPanel qualityPanel;
   
    public void ShowDetail(StudentInfo studentInfo)
    {
        StudentNameText.text = studentInfo.StudentName;
        UnderstandingText.text = "理解力："+studentInfo.studentValue.Get理解力();
        CaculatioonText.text = "运算力：" + studentInfo.studentValue.Get运算力();
        MemeryText.text = "记忆力：" + studentInfo.studentValue.Get记忆力();
        HappinessBar.MoveBar(studentInfo.studentValue.GetHappiness(),100f,"心情");
        // The quality panel clears its earlier items first, so reopening for another student does
        // not mix lists.
        qualityPanel.SetStudentQualityPanel(studentInfo);
    }
}
