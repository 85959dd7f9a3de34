/*
 * Lets the player pick one of three courses supplied by ClassEventManager and confirm the choice.
 * Each display's click callback goes through SelectCourseDisplay, which keeps a single highlighted
 * choice. Comfirm stores that choice with ClassEventManager and tells the parent NewBeforeClass
 * that selection is done, or shows a message if nothing was chosen.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SelectCoursePanel : MonoBehaviour
{
    public List<SingleSelectCourseDisplay> singleSelectCourseDisplays;

    private SingleSelectCourseDisplay CurrentSelectCourse;

    public GameObject Tips;
    public Text Text;

    public void SetSelectCoursePanel()
    {
        Tips.SetActive(false);
        singleSelectCourseDisplays[0].SetCourse(ClassEventManager.Instance.CurrentYuwenCourse, () =>
        {
            SelectCourseDisplay(singleSelectCourseDisplays[0]);
        }
        );
        singleSelectCourseDisplays[1].SetCourse(ClassEventManager.Instance.CurrentShuxueCourse, () =>
        {
            SelectCourseDisplay(singleSelectCourseDisplays[1]);
        }
        );
        singleSelectCourseDisplays[2].SetCourse(ClassEventManager.Instance.CurrentYinyuCourse, () =>
        {
            SelectCourseDisplay(singleSelectCourseDisplays[2]);
        }
        );

        // The tip appears only when RestProcess is above zero; zero or a negative value leaves it
        // hidden.
        if(ClassEventManager.Instance.RestProcess > 0)
        {
            Tips.SetActive(true);
            Text.text = "教学进度溢出："+ClassEventManager.Instance.RestProcess;
            
        }

    }

    private void SelectCourseDisplay(SingleSelectCourseDisplay singleSelectCourseDisplay)
    {
        SoundManager.Instance.PlayComfirmSound();
        // This is null on the first pick, so there is nothing to un-highlight yet.
        if (CurrentSelectCourse != null)
        {
            CurrentSelectCourse.CancelThis();
        }
        singleSelectCourseDisplay.ActiveThis();
        CurrentSelectCourse = singleSelectCourseDisplay;
    }


    public void Comfirm()
    {
        SoundManager.Instance.PlayComfirmSound();
        if (CurrentSelectCourse == null)
        {
            UIPanelManager.Instantce.ShowGlobalMessage("请先选择一个科目！");
        }
        else
        {
            ClassEventManager.Instance.SetCurrenCourse(CurrentSelectCourse.ThisCourse);
            // GetComponentInParent searches upward from this object, so the panel must sit under a
            // NewBeforeClass.
            GetComponentInParent<NewBeforeClass>().FirstDaySelectCourseDone();
        }
    }   

}
