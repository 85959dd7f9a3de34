/*
 * Student summary card. SetStudentDisplay fills the portrait, knowledge, mood bar and state, rank
 * and name, and stores the student. It also rebinds the check button to run the supplied action,
 * followed by the confirm sound.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 学生数据的显示物体
/// </summary>
public class SingleStudentDisplay : MonoBehaviour
{
    public Text StudentNameDisplay;
    public Text StudentKnowlegeDisplay;
    public Image StudentPortrait;
    public StudentInfo ThisStudent;

    public Button CheckStudentBtn;

    public DisplayBar happinessBar;

    public Text KnowlegeText;

    public Text HappinessStat;

    public Text StudentRankText;



    public void SetStudentDisplay(StudentInfo studentInfo, System.Action action)
    {

        StudentPortrait.sprite = GameManager.Instance.GetStudentPortrait(studentInfo);
        // Knowledge uses one decimal place, so 45.26 shows as 45.3.
        KnowlegeText.text = "知识：" + studentInfo.studentValue.知识.ToString("f1");
        // Mood is drawn against a fixed maximum of 100.
        happinessBar.MoveBar(studentInfo.studentValue.GetHappiness(), 100, "心情");
        HappinessStat.text = studentInfo.GetCurrentHappinessStat().ToString();
        StudentRankText.text = studentInfo.studentRank.ToString();
        StudentNameDisplay.text = studentInfo.StudentName;
        ThisStudent = studentInfo;
        // Removing old listeners first keeps exactly one callback on the button when the card is
        // refilled.
        CheckStudentBtn.onClick.RemoveAllListeners();
        CheckStudentBtn.onClick.AddListener(() =>
         {
             action.Invoke();
             SoundManager.Instance.PlayComfirmSound();
         });
    }

}
