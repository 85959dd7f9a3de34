/*
 * Fills a student detail panel from one StudentInfo: name, portrait, knowledge, happiness-stat
 * effect, rank, self-study, study ability, mindset and happiness bar, then passes the student to
 * the quality panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class NewStudentInfoDetail : MonoBehaviour
{
    public StudentQualityPanel qualityPanel;

    public Text StudentNameText;
    public Text StudentKnowlegeText;
    public Text StudentStatEffect;
    public Image StudentPortraitImg;
    public Text StudentRateText;
    public Text StudentSelfStudy;
    public Text StudentStudyAbility;
    public Text StudentMood;
    public DisplayBar HappinessBar;

    public void ShowDetail(StudentInfo studentInfo)
    {
        StudentNameText.text = studentInfo.StudentName;
        StudentPortraitImg.sprite = GameManager.Instance.GetStudentPortrait(studentInfo);
        StudentKnowlegeText.text = "知识：" + studentInfo.studentValue.GetKnowlegeDisplay();
        StudentStatEffect.text = studentInfo.GetCurrentHappinessStat().ToString() + "：" + studentInfo.GetStudentHappinessStatEffectStr();
        StudentRateText.text = studentInfo.studentRank.ToString();
        StudentSelfStudy.text = "自学能力：" + studentInfo.studentValue.自学能力.ToString();
        // The study ability ratio is shown as a whole percent, so 0.856 becomes 86%.
        StudentStudyAbility.text = "学习能力：" + System.Convert.ToInt16(studentInfo.Get学习能力() * 100).ToString() + "%";
        StudentMood.text = "心态：" + studentInfo.studentValue.心态;
        // Happiness is drawn against a maximum of 100, the same scale the seat displays use.
        HappinessBar.MoveBar(studentInfo.studentValue.GetHappiness(), 100, "心情");
        qualityPanel.SetStudentQualityPanel(studentInfo);
    }
}
