using UnityEngine;

public class StudentInfobeforeClass : MonoBehaviour
{
    private void OnEnable()
    {
        ShowStudent();
    }

    /// <summary>
    /// Hides every child slot, hidden ones included, then shows one slot per student in list order;
    /// there must be at least as many slots as students or the index runs out of range.
    /// </summary>
    public void ShowStudent()
    {
        SingleStudentResultDisplay[] students = GetComponentsInChildren<SingleStudentResultDisplay>(true);

        for (int i = 0; i < students.Length; i++)
        {
            students[i].gameObject.SetActive(false);
        }

        int count = 0;
        
        foreach (StudentInfo student in GameManager.Instance.StudentList)
        {
            students[count].gameObject.SetActive(true);
            students[count].SetThis(student);
            count++;
        }


    }



}
