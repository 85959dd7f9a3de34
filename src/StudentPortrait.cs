/*
 * Shows one student's portrait, name, knowledge, happiness stat and happiness bar. It keeps the
 * student so ShowGainHappiness and ShowGainKnowlege can redraw the card from current data before
 * spawning a floating value.
 */
using UnityEngine;
using UnityEngine.UI;

public class StudentPortrait : MonoBehaviour
{
    public Text StudentName;
    public Text StudentKnowlege;
    public Text RelationshipText;
    public Image image;
    public DisplayBar displayBar;
    StudentInfo thisStudent;

    public Text ShowGainPrefabs;
    public void SetStudentPotrait(StudentInfo student)
    {
        thisStudent = student;

        image.sprite = GameManager.Instance.GetStudentPortrait(student);
       StudentName.text = student.StudentName;
       StudentKnowlege.text = "知识:" + student.studentValue.GetKnowlegeDisplay();
       RelationshipText.text = student.GetCurrentHappinessStat().ToString();
       displayBar.MoveBar(student.studentValue.GetHappiness(),100);



    }

    public void ShowGainHappiness(int value)
    {
        SetStudentPotrait(thisStudent);
        // The red happiness popup is parented to the bar and the blue knowledge popup to the
        // knowledge text, so each appears over the figure it changes.
        Text gainText = Instantiate(ShowGainPrefabs,displayBar.transform);
        gainText.color = Color.red;
        gainText.text = "+"+value.ToString();
    }
    public void ShowGainKnowlege(int value)
    {
        SetStudentPotrait(thisStudent);
        Text gainText = Instantiate(ShowGainPrefabs, StudentKnowlege.transform);
        gainText.color = Color.blue;
        gainText.text = "+" + value.ToString();
    }
}
