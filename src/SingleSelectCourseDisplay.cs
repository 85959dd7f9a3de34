/*
 * One course card. SetCourse stores the course and click callback, writes the stage, knowledge
 * gain, progress and reward texts, and lights stars up to the course level. It also clears the
 * selection circle and shows the finished marker from ClassEventManager's per-subject flags. A
 * pointer click runs the callback only while that marker is hidden.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class SingleSelectCourseDisplay : MonoBehaviour, IPointerClickHandler
{
    public Image CourseIcon;
    public List<Image> Stars;
    public Sprite DarkStar;
    public Sprite LightStar;



    public Text StatText;
    public Text KnowlegeGain;
    public Text CourseReward;
    public Text CurrentTeachProecess;

    public System.Action action;

    public GameObject Circle;

    public Course ThisCourse;

    public GameObject TeachFinish;

    public void SetCourse(Course course, System.Action action)
    {
        this.action = action;
        ThisCourse = course;
        StatText.text = "阶段：" + course.CourseName.ToString();
        KnowlegeGain.text = "知识获取：" + course.GetCourseKnowlegeGain();
        // Progress always starts at 0 here. Only the course's limit comes from the course.
        CurrentTeachProecess.text = "教学进度：0/" + course.GetThisCourseProcessLimit();
        CourseReward.text = "(完成奖励：" + course.GetCourseFinishRewardSTR() + ")";

        // All stars are darkened first so a reused card drops stars lit by a previous course.
        foreach (var item in Stars)
        {
            item.sprite = DarkStar;
        }

        // CourseLevel must not exceed Stars.Count. For example, level 3 lights Stars[0] to
        // Stars[2].
        for (int i = 0; i < course.CourseLevel; i++)
        {
            Stars[i].sprite = LightStar;
        }
        // Every new course starts unselected.
        CancelThis();
        TeachFinish.SetActive(false);
        // Only 数学课, 英语课 and 语文课 have finish flags. Any other course type leaves the marker hidden.
        switch (course.courseType)
        {
            case CourseType.数学课:
                if (ClassEventManager.Instance.shuxueCourseFinish)
                {
                    TeachFinish.SetActive(true);
                }
                break;
            case CourseType.英语课:
                if (ClassEventManager.Instance.yinyuCourseFinish)
                {
                    TeachFinish.SetActive(true);
                }
                break;
            case CourseType.语文课:
                if (ClassEventManager.Instance.yuwenCourseFinish)
                {
                    TeachFinish.SetActive(true);
                }
                break;
            default:
                break;
        }
    }

    public void ActiveThis()
    {
        Circle.gameObject.SetActive(true);
    }
    public void CancelThis()
    {
        Circle.gameObject.SetActive(false);
    }
    public void OnPointerClick(PointerEventData pointerEventData)
    {
        // The marker's active state is the only guard, and it is set by SetCourse. The callback
        // must be non-null for an unfinished course.
        if (!TeachFinish.activeSelf)
        {
            action();
        }
    }
}
