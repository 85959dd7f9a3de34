/*
 * Fills one summary row from a GraduateInfo: the name, the score followed by "分", the school, and
 * the money and fame, each prefixed with a plus sign.
 */
using UnityEngine;
using UnityEngine.UI;
public class GraduateShowAllStudentGrade : MonoBehaviour
{
    public Text ShowStudentNameText;
    public Text StudentGradeText;
    public Text StudentSchoolText;
    public Text StudentMoneyGainText;
    public Text StudentFameGainText;
    public void SetThis(GraduateInfo info)
    {
        ShowStudentNameText.text = info.student.StudentName;
        StudentGradeText.text = info.Grade.ToString() + "分";
        // ToString on the enum shows the member name, or the plain number if SchoolNum has no
        // named member.
        StudentSchoolText.text = info.SchoolName.ToString();
        StudentMoneyGainText.text = "+" + info.Money.ToString();
        StudentFameGainText.text = "+" + info.Fame.ToString();
    }
}
