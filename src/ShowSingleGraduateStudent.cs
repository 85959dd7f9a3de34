/*
 * Fills one graduate row from a StudentMiddleExamResult, looking up the portrait by its stored
 * number rather than by a student object.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowSingleGraduateStudent : MonoBehaviour
{
    public Image StudentPortrait;
    public Text StudentName;
    public Text StudentKnowlege;
    public Text StudentSchool;
    public Text StudentGrade;


    public void SetStudent(StudentMiddleExamResult middleExamResult)
    {
        StudentPortrait.sprite = GameManager.Instance.GetStudentPortrait(middleExamResult.StudentPortraitNo);
        StudentName.text = middleExamResult.studentName;
        // Knowledge is shown with one decimal place, so 72.46 displays as 72.5.
        StudentKnowlege.text = "知识：" + middleExamResult.Knowlege.ToString("f1");
        StudentGrade.text = "成绩：" + middleExamResult.Grade.ToString();
        StudentSchool.text ="学校：" + middleExamResult.school.ToString();
    }

    
}
