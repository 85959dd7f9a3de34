/*
 * Fills one course button from a Course and wires its click to a caller's action. For each of the
 * three known course types it lights stars up to the course level and writes the stage name and
 * next requirement. For 数学课 and 英语课 it also shows a lock image at level zero. SelectThis and
 * CancelThis toggle a selection ring, so a caller can mark one button at a time.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ClassBtn : MonoBehaviour
{
    public Text ClassStatText;
    public Text ClassStatDescriptText;//阶段描述（开始学习！）
    public CourseType ThisClassType;
    public List<Image> StarList;
    public Sprite ActiveStar, NagtiveStar;

    public GameObject LockedImg, SelectCircle;
    public Course ThisCourse;
    /// <summary>
    /// Clearing all listeners before adding means a reused button keeps only the newest action. A
    /// course type outside the three cases still stores the course and rewires the click, but
    /// leaves the texts and stars as they were.
    /// </summary>
    public void SetClassBtn(Course course,Action action)
    {
        ThisCourse = course;
        switch (course.courseType)
        {
            case CourseType.语文课:
                ShowStars(course.CourseLevel);
                ClassStatText.text = "阶段：" + course.CourseName;
                ClassStatDescriptText.text = course.GetTheNextRequire();
                break;
            case CourseType.数学课:
                if (course.CourseLevel == 0) LockedImg.SetActive(true);
                else LockedImg.SetActive(false);
                ShowStars(course.CourseLevel);
                ClassStatText.text = "阶段：" + course.CourseName;
                ClassStatDescriptText.text = course.GetTheNextRequire();
                break;
            case CourseType.英语课:
                if (course.CourseLevel == 0) LockedImg.SetActive(true);
                else LockedImg.SetActive(false);
                ShowStars(course.CourseLevel);
                ClassStatText.text = "阶段：" + course.CourseName;
                ClassStatDescriptText.text = course.GetTheNextRequire();
                break;
        }

        Button btn = GetComponent<Button>();
        btn.onClick.RemoveAllListeners();
        btn.onClick.AddListener(() =>
        {
            action();
        });
    }
    /// <summary>
    /// Sets every star inactive, then activates the first count entries. For example, count 2 with
    /// five stars gives two active and three inactive. count must not exceed StarList.Count.
    /// </summary>
    public void ShowStars( int count)
    {
        foreach(var st in StarList)
        {
            st.sprite = NagtiveStar;
        }
        for (int i = 0; i < count; i++)
        {
            StarList[i].sprite = ActiveStar;
        }

    }
    public void SelectThis()
    {
        SelectCircle.SetActive(true);
    }
    public void CancelThis()
    {
        SelectCircle.SetActive(false);
    }
}
