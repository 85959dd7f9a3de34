/*
 * Fills the course progress panel. It loads icon and logo sprites from Resources, using the course
 * type name plus "ICON" or "LOGO". It also sets the stage and reward texts, paints star tiers and
 * moves the progress bar. UpdateDisplay compares the current course's TeachProcess with
 * LastTeachProcess, shows the gain as floating "+N" text, moves the bar and stores the new value.
 * SetTeachProcessDisplay(Course) sets that baseline, so it should run before updates begin.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TeachProcessDisplay : MonoBehaviour
{
    public Text CourseProcessText;
    public Image CourseICon;
    public Image CourseName;
    public Image CourseNameLong;
    public List<Image> Stars;
    public DisplayBar displayBar;
    public Transform Pos1;
    /// <summary>
    /// 0：无星星；1：灰星星；2：金星星；3：钻石星星
    /// </summary>
    public List<Sprite> StarsElement;
    public UIAnimation ShowGainText;
    public Sprite FirstClassIcon;
    public Sprite FirsetClassLogo;
    public Text ClassStatRewardText;

    /// <summary>
    /// Baseline for the gain shown by UpdateDisplay. It starts at 0, so without a prior
    /// SetTeachProcessDisplay(Course) call, all existing progress shows as one gain.
    /// </summary>
    int LastTeachProcess = 0;
    /// <summary>
    /// 设置教学进度显示面板信息
    /// </summary>
    /// <param name="course"></param>
    public void SetTeachProcessDisplay(Course course)
    {
        CourseICon.sprite = Resources.Load<Sprite>("ArtsResources/CourseIconAndLogo/" + course.courseType.ToString()+"ICON");
        CourseName.sprite = Resources.Load<Sprite>("ArtsResources/CourseIconAndLogo/" + course.courseType.ToString() + "LOGO");
        

        CourseProcessText.text =  "阶段：" + course.CourseName;
        ClassStatRewardText.text = "阶段奖励：\n" + course.GetCourseFinishRewardSTR(); 
        ShowStars(course);
        // The baseline comes from ClassEventManager's current course, not from the course
        // argument.
        LastTeachProcess = ClassEventManager.Instance.CurrentCourse.TeachProcess;
        displayBar.MoveBar(course.TeachProcess, course.GetThisCourseProcessLimit(),"教学进度");
    }

    public void SetTeachProcessDisplay(SelectCourseType selectCourseType)
    {
        CourseICon.sprite = Resources.Load<Sprite>("ArtsResources/CourseIconAndLogo/" + selectCourseType.ToString() + "ICON");
        CourseName.sprite = Resources.Load<Sprite>("ArtsResources/CourseIconAndLogo/" + selectCourseType.ToString() + "LOGO");
        CourseProcessText.text = "阶段：" + selectCourseType.ToString();
        ClassStatRewardText.text = "";

        // Shows a fixed four stars and hides the progress bar.
        ShowStars(4);
        displayBar.gameObject.SetActive(false);
    }
    /// <summary>
    /// 在PlayCard阶段调用，用于显示“教学进度”的进度变化动画
    /// </summary>
    public void UpdateDisplay()
    {
        if (ClassEventManager.Instance.CurrentCourse != null && ClassEventManager.Instance.CurrentCourse.TeachProcess > LastTeachProcess)
        {
            
            // Only increases are displayed. A lower TeachProcess does nothing and leaves the
            // higher baseline in place.
            int LastGetByOneCard = ClassEventManager.Instance.CurrentCourse.TeachProcess - LastTeachProcess;
            UIAnimation TemUIAnimation = Instantiate(ShowGainText, Pos1);
            StartCoroutine(TemUIAnimation.TextShowAni("+" + LastGetByOneCard.ToString(),0.5f,0.2f));
            displayBar.MoveBar(ClassEventManager.Instance.CurrentCourse.TeachProcess, ClassEventManager.Instance.CurrentCourse.GetThisCourseProcessLimit(), "教学进度");
            
            LastTeachProcess = ClassEventManager.Instance.CurrentCourse.TeachProcess;
            

        }
    }

    /// <summary>
    /// Slots are first reset to sprite 0, then filled in tiers. Example: with 5 slots and
    /// CourseLevel 7, the first pass paints all 5 with sprite 1, then wraps and paints slots 0–1
    /// with sprite 2. The tier stops at the last sprite, so higher levels keep repainting the top
    /// tier.
    /// </summary>
    private void ShowStars(Course course)
    {
        foreach (var item in Stars)
        {
            item.sprite = StarsElement[0];
        }
        int ElementIndext = 1;
        int StarIndex = 0;
        for (int i = 0; i < course.CourseLevel; i++)
        {
            if (StarIndex >= Stars.Count)
            {
                StarIndex = 0;
                if (ElementIndext < StarsElement.Count - 1)
                {
                    ElementIndext += 1;
                }
            }
            Stars[StarIndex].sprite = StarsElement[ElementIndext];
            StarIndex += 1;
        }
    }
    /// <summary>
    /// Same tiering as the Course overload, driven by an explicit count.
    /// </summary>
    private void ShowStars(int StarsCount)
    {
        foreach (var item in Stars)
        {
            item.sprite = StarsElement[0];
        }
        int ElementIndext = 1;
        int StarIndex = 0;
        for (int i = 0; i < StarsCount; i++)
        {
            if (StarIndex >= Stars.Count)
            {
                StarIndex = 0;
                if (ElementIndext < StarsElement.Count - 1)
                {
                    ElementIndext += 1;
                }
            }
            Stars[StarIndex].sprite = StarsElement[ElementIndext];
            StarIndex += 1;
        }
    }
}
