/*
 * Panel shown when a course reaches its upgrade point. It activates itself, shows the current
 * stage and either the next stage or the end-of-teaching marker, and lists the stage reward.
 * Closing it hands control to UIPanelManager's class-over transition.
 */
using UnityEngine;

public class CourseUpgrade : MonoBehaviour
{
    public UIAnimation BGAnimation;
    public ClassStatDisplay Before;
    public ClassStatDisplay After;

    public UnityEngine.UI.Text FinishRewardText;

    public GameObject TeachOver;

    public void SetCourseUpgrade(Course CurrentCourse)
    {
        SoundManager.Instance.PlaySound("同学收获知识", 0.5f);
        gameObject.SetActive(true);
        // Levels below 4 have a next stage. For example, level 2 looks up the level-3 course of
        // the same type through GetCourse and shows both.
        if (CurrentCourse.CourseLevel < 4)
        {
            TeachOver.SetActive(false);
            Course nextCourse = ClassEventManager.Instance.GetCourse(CurrentCourse.CourseLevel + 1, CurrentCourse.courseType);
            Before.SetClassStatDisplay(CurrentCourse.courseType, CurrentCourse.CourseName, CurrentCourse.CourseLevel, "");
            After.gameObject.SetActive(true);
            // Shows the next course's name and level, so the stars rise by one.
            After.SetClassStatDisplay(CurrentCourse.courseType, nextCourse.CourseName, nextCourse.CourseLevel, "");
            FinishRewardText.text = "获得阶段奖励：" + CurrentCourse.GetCourseFinishRewardSTR();
            StartCoroutine(BGAnimation.MoveInFixDistance(MoveInDerection.从下, 0.2f, 200));
        }
        else
        {
            // At level 4 or above, only Before is filled. After is not activated here, and
            // TeachOver is shown instead.
            Before.SetClassStatDisplay(CurrentCourse.courseType, CurrentCourse.CourseName, CurrentCourse.CourseLevel, "");
            FinishRewardText.text = "获得阶段奖励：" + CurrentCourse.GetCourseFinishRewardSTR();
            TeachOver.SetActive(true);
            StartCoroutine(BGAnimation.MoveInFixDistance(MoveInDerection.从下, 0.2f, 200));
        }
    }
    public void CloseThis()
    {
        UIPanelManager.Instantce.CLassOver();
    }
}
