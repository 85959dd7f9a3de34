/*
 * Shows every student in GameManager.Instance.StudentList as a selectable row and preselects the
 * first one. Choosing a row moves the selection circle to it. Comfirm passes the selected student
 * to the feedback callback and destroys the panel; Cancel destroys the panel without calling back.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectStduentPanel : MonoBehaviour
{
    public Text Title;

    StudentMethodFeedBack feedBack;

    public SingleSelectStudent SingleSelectStudentPrefabs;

    public VerticalLayoutDisplay layoutDisplay;

    SingleSelectStudent CurrentSelect;



    public void SetSelectStudentPanel(string TitleText,StudentMethodFeedBack feedBack)
    {
        layoutDisplay.ClearItem();
        Title.text = TitleText;
        this.feedBack = feedBack;
        // Remembers the first row created so it can be selected once the list is built.
        SingleSelectStudent first = null;
        foreach (StudentInfo info in GameManager.Instance.StudentList)
        {
            SingleSelectStudent singleSelectStudent = Instantiate(SingleSelectStudentPrefabs);
            if (first == null)
            {
                first = singleSelectStudent;
            }
            singleSelectStudent.SetSingleSelectStudent(info,()=>SelectStudent(singleSelectStudent));
            layoutDisplay.AddItem(singleSelectStudent.transform);
        }
        SelectStudent(first);
    }

    private void SelectStudent(SingleSelectStudent singleSelectStudent)
    {
        // Clicking the row that is already selected changes nothing.
        if (singleSelectStudent != CurrentSelect)
        {
            singleSelectStudent.SelectCircle.SetActive(true);
            if (CurrentSelect != null)
            {
                CurrentSelect.SelectCircle.SetActive(false);
            }
            CurrentSelect = singleSelectStudent;
        }
    }

    public void Comfirm()
    {
        feedBack(CurrentSelect.student);
        Destroy(gameObject);
    }

    public void Cancel()
    {
        Destroy(gameObject);
    }





}
