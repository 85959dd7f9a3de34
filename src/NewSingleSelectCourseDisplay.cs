/*
 * Shows one of today's chosen sessions in a slot, with its type name, a quiz's paper name and an
 * icon for the type. Its cancel action passes the stored pick back to NewSelectCoursePanel for
 * removal.
 */
using UnityEngine;
using UnityEngine.UI;

public class NewSingleSelectCourseDisplay : MonoBehaviour
{
    public Text SelectCourseName;
    public Text SelectCourseSubName;
    public Image CourseImg;
    public TodaySelectCourse ThisTodaySelectCourse;
    public NewSelectCoursePanel newSelectCoursePanel;

    public Sprite xitijiangjieSprite;
    public Sprite xiaoceyanSprite;
    public Sprite yuwenkeSprite;
    public Sprite shuxuekeSprite;
    public Sprite yinyukeSprite;

    /// <summary>
    /// SubName shows a quiz's paper name and is cleared for any other course.
    /// </summary>
    public void SetThis(TodaySelectCourse todaySelectCourse) {
        ThisTodaySelectCourse = todaySelectCourse;
        SelectCourseName.text = todaySelectCourse.selectCourseType.ToString();
        if (todaySelectCourse.selectCourseType.Equals(SelectCourseType.小测验)) {
            SelectCourseSubName.text = todaySelectCourse.GoodName;
        }
        else {
            SelectCourseSubName.text = "";
        }
        // A type outside these five keeps the slot's previous icon.
        switch (todaySelectCourse.selectCourseType) {
            case SelectCourseType.复习:
                CourseImg.sprite = xitijiangjieSprite;
                break;
            case SelectCourseType.小测验:
                CourseImg.sprite = xiaoceyanSprite;
                break;
            case SelectCourseType.数学课:
                CourseImg.sprite = shuxuekeSprite;
                break;
            case SelectCourseType.英语课:
                CourseImg.sprite = yinyukeSprite;
                break;
            case SelectCourseType.语文课:
                CourseImg.sprite = yuwenkeSprite;
                break;
        }
    }

    /// <summary>
    /// Sends the stored struct back, so removal matches by type and paper name.
    /// </summary>
    public void CancleThis() {
        newSelectCoursePanel.DeletCourse(ThisTodaySelectCourse);
    }
}
