/*
 * Models the courses shown on the class-selection screen and their progress. Course holds one
 * subject's level, teaching progress and two reward strings of the form name：value, and
 * DoCourseEffect applies the finish reward. ClassProgress fills three course slots on its first
 * ChangeProgress; later calls snapshot the list into OldCourseList and set IsUpgrade.
 * ClassArrangment creates ClassProgress lazily, binds one ClassBtn per slot, animates the panel
 * in, and afterwards shows at most one CourseUpgrade panel. BegginClass parses the selected course
 * name as a ClassCatogery and asks ClassEventManager to arrange the day's class.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

namespace Global {
[System.Serializable]
public class Course
{
    public CourseType courseType;
    public int CourseLevel;
    public string CourseName;
    public string CourseSingleReward;
    public string CourseFinishReward;
    /// <summary>
    /// Progress toward the level cap; starts at 0 and grows only through GainTeachProcess.
    /// </summary>
    public int TeachProcess;

    public Course(CourseType courseType, int CourseLevel, string CourseName, string CourseSingleReward, string CourseReward)
    {
        this.courseType = courseType;
        this.CourseLevel = CourseLevel;
        this.CourseName = CourseName;
        this.CourseSingleReward = CourseSingleReward;
        CourseFinishReward = CourseReward;
        TeachProcess = 0;
    }

    public void GainTeachProcess(int value)
    {
        TeachProcess += value;
    }

    public string GetCourseRewardSTR()
    {
        // Display form of the reward: 知识：3 becomes 知识+3.
        return CourseSingleReward.Replace("：", "+");
    }

    public string GetCourseKnowlegeGain()
    {
        // Returns the value part after the full-width colon; throws IndexOutOfRangeException if
        // the string has no such colon.
        string[] Array = CourseSingleReward.Split('：');
        return Array[1];
    }

    public string GetCourseFinishRewardSTR()
    {
        return CourseFinishReward.Replace("：", "+");
    }

    /// <summary>
    /// Applies CourseFinishReward by its name part. Class progress and the knowledge buff go to
    /// ClassEventManager, while self-study and study efficiency go to every student in
    /// GameManager.Instance.StudentList. A name matching no case does nothing.
    /// </summary>
    public void DoCourseEffect()
    {
        string[] Array = CourseFinishReward.Split('：');
        string Word = Array[0];

        switch (Word)
        {
            case "课堂进度增量":
                ClassEventManager.Instance.ClassProgressAdd += int.Parse(Array[1]);
                break;
            case "学生自学能力":
                foreach (StudentInfo SOneStudnetInfo in GameManager.Instance.StudentList)
                {
                    SOneStudnetInfo.GainStudentSelfStudy(int.Parse(Array[1]));
                }
                break;
            case "学习效率":
                foreach (StudentInfo SOneStudnetInfo in GameManager.Instance.StudentList)
                {
                    SOneStudnetInfo.GainStudentStudyEffectionStudy(int.Parse(Array[1]));
                }
                break;
            case "知识获取量":
                ClassEventManager.Instance.知识Buff += int.Parse(Array[1]);
                break;
        }
    }

    public string GetTheNextRequire()
    {
        return "";
    }

    public int GetThisCourseProcessLimit()
    {
        // Cap grows 50 per level: level 0 needs 50, level 2 needs 150.
        return 50 + CourseLevel * 50;
    }

    /// <summary>
    /// True once TeachProcess reaches the cap, e.g. 150 or more at level 2.
    /// </summary>
    public bool CheckUpgrade()    //检测是否满足进阶要求
    {
        //条件检测
        if (TeachProcess < GetThisCourseProcessLimit())
        {
            return false;
        }

        return true;
    }
}
}

public class ClassProgress
{
    public 语文课阶段 Current语文课阶段;

    public 数学课阶段 Current数学课阶段;

    public 英语课阶段 Current英语课阶段;

    public 综合课阶段 Current综合课阶段;

    public bool IsUpgrade;

    public List<Course> OldCourseList = new List<Course>();

    public List<Course> CouseList = new List<Course>();


    public void OldChangeProgress()
    {
        float TotalyuWen = 0;
        float totalMath = 0;
        float totalEng = 0;

        foreach (var oneStduentInfo in GameManager.Instance.StudentList)
        {
        }
        int yuwenStage = (int)TotalyuWen / 1500;
        yuwenStage = Mathf.Clamp(yuwenStage, 1, 4);
        Current语文课阶段 = (语文课阶段)yuwenStage;

        int mathStage = (int)totalMath / 1500;
        mathStage = Mathf.Clamp(mathStage, 0, 4);
        Current数学课阶段 = (数学课阶段)mathStage;

        int engStage = (int)totalEng / 1500;
        engStage = Mathf.Clamp(engStage, 0, 4);
        Current英语课阶段 = (英语课阶段)engStage;

        int combinedStage = (int)(totalMath + totalEng + TotalyuWen) / 3 / 1500;
        combinedStage = Mathf.Clamp(combinedStage, 0, 4);
        Current综合课阶段 = (综合课阶段)combinedStage;

    }

    /// <summary>
    /// The first call, with CouseList empty, fills three slots (古诗词 for 语文课, 未解锁 for 数学课 and 英语课)
    /// and leaves IsUpgrade false. Later calls set IsUpgrade and copy the current courses into
    /// OldCourseList. The copy holds the same Course objects, so a level difference appears only if
    /// a CouseList slot is replaced by another object.
    /// </summary>
    public void ChangeProgress()
    {
        IsUpgrade = false;
        if (CouseList.Count == 0)
        {
            CouseList.Add(ClassEventManager.Instance.GetCourse("古诗词", CourseType.语文课));
            CouseList.Add(ClassEventManager.Instance.GetCourse("未解锁", CourseType.数学课));
            CouseList.Add(ClassEventManager.Instance.GetCourse("未解锁", CourseType.英语课));
        }
        else
        {
            IsUpgrade = true;
            OldCourseList.Clear();
            foreach (Course course in CouseList)
            {
                OldCourseList.Add(course);
            }
        }
    }

    public string GetNextStatStr(语文课阶段 CurrentStat)
    {
        // Stage n needs the total above n×1500, e.g. stage 2 shows 3000.
        int value = (int)CurrentStat * 1500;
        return "总理解" + ">" + value.ToString() + "进入下一个阶段。";

    }

    public string GetNextStatStr(数学课阶段 CurrentStat)
    {
        // Stage 0 means locked and shows the fixed 700 unlock threshold; other stages use n×1500.
        if ((int)CurrentStat == 0)
        {
            return "总理解" + ">" + 700.ToString() + "解锁。";
        }
        else
        {
            int value = (int)CurrentStat * 1500;
            return "总运算" + ">" + value.ToString() + "进入下一个阶段。";
        }
    }

    public string GetNextStatStr(英语课阶段 CurrentStat)
    {
        if ((int)CurrentStat == 0)
        {
            return "总运算" + ">" + 700.ToString() + "解锁。";
        }
        else
        {
            int value = (int)CurrentStat * 1500;
            return "总记忆" + ">" + value.ToString() + "进入下一个阶段。";
        }
    }

    public string GetNextStatStr(综合课阶段 CurrentStat)
    {
        if ((int)CurrentStat == 0)
        {
            return "总记忆" + ">" + 700.ToString() + "解锁。";
        }
        else
        {
            // Combined stages use three times the subject threshold, e.g. stage 1 shows 4500.
            int value = (int)CurrentStat * 1500 * 3;
            return "总属性" + ">" + value.ToString() + "进入下一个阶段。";
        }
    }
}

public class ClassArrangment : MonoBehaviour
{
    [HideInInspector]
    public ClassBtn CurrentSelectBtn;

    public List<ClassBtn> ClassBtnlist;

    /// <summary>
    /// Created on the first SetClassArrangment and then kept, so later calls take the snapshot path
    /// in ChangeProgress.
    /// </summary>
    ClassProgress classProgress;

    public StudentInfoBorad StudentInfoBorad;
    public CourseUpgrade CourseUpgradePanel;

    public UIAnimation TopItem;
    public UIAnimation BottomItem;
    public UIAnimation RightIte;
    public UIAnimation LeftItem;


    /// <summary>
    /// Each button in ClassBtnlist takes the course at the same index, so CouseList must hold at
    /// least as many courses as there are buttons. The click lambda captures this pass's btn, so
    /// each button selects itself.
    /// </summary>
    public void SetClassArrangment()
    {
        if (classProgress == null)
        {
            classProgress = new ClassProgress();
        }

        classProgress.ChangeProgress();

        //按钮设置
        int i = 0;
        foreach (var btn in ClassBtnlist)
        {
            Course course = classProgress.CouseList[i];
            btn.SetClassBtn(course, () => { SelectThisClass(btn); });
            i++;
        }

        //学生属性面板
        StudentInfoBorad.SetStudentInfoBorad();
    }

    /// <summary>
    /// Shows the first slot whose level differs from the snapshot, then stores that course in
    /// OldCourseList so the same upgrade is not shown twice. At most one panel appears per call.
    /// </summary>
    public void CheckAndShowCourseUpgrade()
    {
        if (!classProgress.IsUpgrade)
        {
            return;
        }

        for (int i = 0; i < classProgress.OldCourseList.Count; i++)
        {
            if (classProgress.OldCourseList[i].CourseLevel != classProgress.CouseList[i].CourseLevel)
            {
                CourseUpgradePanel.SetCourseUpgrade(classProgress.CouseList[i]);

                classProgress.OldCourseList[i] = classProgress.CouseList[i];
                return;
            }
        }
    }

    /// <summary>
    /// Keeps a single selection: the previous button is cancelled before the new one is marked.
    /// </summary>
    void SelectThisClass(ClassBtn element)
    {
        //清理上一随机得到的选择

        if (CurrentSelectBtn != null)
        {
            CurrentSelectBtn.CancelThis();
        }

        CurrentSelectBtn = element;//选择了一个按钮
        element.SelectThis();
    }

    public void BegginClass()
    {
        if (CurrentSelectBtn != null)
        {
            // The course name must spell a ClassCatogery member; Enum.Parse throws
            // ArgumentException for any other name.
            ClassEventManager.Instance.
            ArrangeTodayClass((ClassCatogery)System.Enum.Parse(typeof(ClassCatogery), CurrentSelectBtn.ThisCourse.CourseName), CurrentSelectBtn.ThisCourse.courseType);
        }
        else
        {
            UIPanelManager.Instantce.ShowGlobalMessage("请先选择一个课程类别！");
        }
    }

    /// <summary>
    /// Hides the buttons, rebuilds their data and slides the four frame pieces in together; only
    /// the top piece is awaited. It then fades the buttons in one after another, and only after
    /// that checks for a course upgrade.
    /// </summary>
    public IEnumerator ShowSelectClassAni()
    {
        gameObject.SetActive(true);
        foreach (var btn in ClassBtnlist)
        {
            btn.gameObject.SetActive(false);
        }
        SetClassArrangment();
        StartCoroutine(RightIte.MoveInFixDistance(MoveInDerection.从右,0.2f,100f));
        StartCoroutine(BottomItem.MoveInFixDistance(MoveInDerection.从下,0.2f,100f));
        StartCoroutine(LeftItem.MoveInFixDistance(MoveInDerection.从左,0.2f,100f));
        yield return StartCoroutine(TopItem.MoveInFixDistance(MoveInDerection.从上,0.2f,120));
        foreach (var btn in ClassBtnlist)
        {
            UIAnimation ani = btn.GetComponent<UIAnimation>();
            // Adds a UIAnimation to buttons that lack one so FadeIn can run on every button.
            if (ani == null)
            {
                ani = btn.gameObject.AddComponent<UIAnimation>();
            }

            yield return StartCoroutine(ani.FadeIn(0.2f));
        }

        CheckAndShowCourseUpgrade();

    }
}
