/*
 * Builds a list with one SingleStudentDisplay entry per student in
 * GameManager.Instance.StudentList, each wired to show that student in the right-hand detail view.
 * ShowUp rebuilds the list, slides the content up 150 units over 0.2 s, then fades in the close
 * button; CloseThis destroys the whole panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class StudentInfoPanel : MonoBehaviour
{
    public GameObject SingleStudentDisplayPrefabs;
    public VerticalLayoutDisplay StudentListDisplay;
    public GameObject Right;
    public UIAnimation Content;
    public NewStudentInfoDetail infoDetail;
    public UIAnimation CloseBtn;
    public void SetStudentInfoPanel()
    {

       

        StudentListDisplay.ClearItem();

        foreach (StudentInfo student in GameManager.Instance.StudentList)
        {
            GameObject studentDisplay = Instantiate(SingleStudentDisplayPrefabs);
            // foreach gives each iteration its own student variable, so every entry's callback
            // opens its own student.
            studentDisplay.GetComponent<SingleStudentDisplay>().SetStudentDisplay(student, () => ShowStudentDetial(student));
            StudentListDisplay.AddItem(studentDisplay.transform);
        }
      
       Right.SetActive(false);




    }

    public void ShowStudentDetial(StudentInfo studentInfo)
    {
        Right.SetActive(true);
        infoDetail.ShowDetail(studentInfo);
    }
    
    public IEnumerator ShowUp()
    {
        SetStudentInfoPanel();
        yield return StartCoroutine(Content.MoveInFixDistance(MoveInDerection.从下,0.2f,150));
        yield return StartCoroutine(CloseBtn.FadeIn());
    }

    public void CloseThis()
    {
        Destroy(gameObject);
    }







}
