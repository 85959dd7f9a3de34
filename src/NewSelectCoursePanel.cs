/*
 * Holds the player's picks for today's sessions (lessons, review or quizzes), up to four. It keeps
 * them grouped by type and mirrors them into a row of slot displays. When a quiz is removed, its
 * paper goes back to the inventory. ChooseReviewWay runs review or quiz sessions for the whole
 * class: each student rolls a random outcome that sets how much exam skill they gain. A
 * long-activity screen then clears the panels and shows the results panel.
 */
using System.Collections.Generic;
using UnityEngine;

public struct TodaySelectCourse {
    public SelectCourseType selectCourseType;
    public string GoodName;

    public TodaySelectCourse(SelectCourseType selectCourseType, string GoodName) {
        this.selectCourseType = selectCourseType;
        this.GoodName = GoodName;
    }
}

public class NewSelectCoursePanel : MonoBehaviour
{
    public List<NewSingleSelectCourseDisplay> newSingleSelectCourseDisplayList;
    /// <summary>
    /// Today's picks in display order. ArrangeCourse may reorder them after each add.
    /// </summary>
    public List<TodaySelectCourse> TodaySelectCourseList = new List<TodaySelectCourse>();
    public ShowGood showGood;


    /// <summary>
    /// The cap is four. Regrouping starts from the third pick, since two picks need no grouping.
    /// </summary>
    public void AddCourse(TodaySelectCourse todaySelectCourse) {
        if (TodaySelectCourseList.Count < 4) {
            TodaySelectCourseList.Add(todaySelectCourse);
            if (TodaySelectCourseList.Count > 2) {
                ArrangeCourse();
            }
            UpdateTodaySelectCourseDisplay();
        } else {
            UIPanelManager.Instantce.ShowGlobalMessage("今日课程已满！");
            
        }
        

    }

    /// <summary>
    /// A quiz returns one of its paper to the inventory before it is removed. Because the struct is
    /// compared by field values, Remove drops the first pick with the same type and paper name.
    /// </summary>
    public void DeletCourse(TodaySelectCourse todaySelectCourse) {
        if (todaySelectCourse.selectCourseType.Equals(SelectCourseType.小测验)) {
            InventoryManager.Instance.GainGood(todaySelectCourse.GoodName, 1);
            showGood.UpdateDisplay();
        }
        TodaySelectCourseList.Remove(todaySelectCourse);
        UpdateTodaySelectCourseDisplay();
    }

    /// <summary>
    /// Hides every slot, then fills slots in list order. The slot list needs at least as many
    /// entries as there can be picks.
    /// </summary>
    void UpdateTodaySelectCourseDisplay() {
        foreach (NewSingleSelectCourseDisplay newSingleSelectCourseDisplay in newSingleSelectCourseDisplayList) {
            newSingleSelectCourseDisplay.gameObject.SetActive(false);
        }

        int i = 0;
        foreach (var item in TodaySelectCourseList) {

            newSingleSelectCourseDisplayList[i].SetThis(item);
            i++;
        }
    }

    /// <summary>
    /// Picks of the first type seen come first, then picks of the second type seen, then the rest
    /// in their old order. For example A, B, C, A becomes A, A, B, C.
    /// </summary>
    void ArrangeCourse() {
        List<TodaySelectCourse> firstTypeCourses = new List<TodaySelectCourse>();
        List<TodaySelectCourse> secondTypeCourses = new List<TodaySelectCourse>();
        List<TodaySelectCourse> otherCourses = new List<TodaySelectCourse>();
        foreach (TodaySelectCourse item in TodaySelectCourseList) {
            if (firstTypeCourses.Count == 0) {
                firstTypeCourses.Add(item);
                continue;
            } else {
                if (item.selectCourseType == firstTypeCourses[0].selectCourseType) {
                    firstTypeCourses.Add(item);
                    continue;
                }
            }
            // Reached only when the item does not match the first group's type.
            if (secondTypeCourses.Count == 0) {
                secondTypeCourses.Add(item);
                continue;
            } else {
                if (item.selectCourseType == secondTypeCourses[0].selectCourseType) {
                    secondTypeCourses.Add(item);
                    continue;
                }
            }

            // Items here match neither of the first two types, and they keep their relative order.
            otherCourses.Add(item);
        }

        TodaySelectCourseList.Clear();

        foreach (TodaySelectCourse item in firstTypeCourses) {
            TodaySelectCourseList.Add(item);
        }

        foreach (TodaySelectCourse item in secondTypeCourses) {
            TodaySelectCourseList.Add(item);
        }

        foreach (TodaySelectCourse item in otherCourses) {
            TodaySelectCourseList.Add(item);
        }
    }

    //上课之前的安排复习
    public void ChooseReviewWay(SelectCourseType selectCourseType, string PaperName)
    {
        // Review and quiz results are computed at once into infoList. The activity callbacks clear
        // all panels and then show the results panel with that list.
        List<ClassOverInfo> infoList = new List<ClassOverInfo>();
        switch (selectCourseType)
        {
            case SelectCourseType.复习:
                DoStudent讲解(ref infoList);
                UIPanelManager.Instantce.LongTimeActivityAndShowCondition(null, delegate {
                    UIPanelManager.Instantce.DestroyAllPanel();
                }, delegate {
                    UIPanelManager.Instantce.ShowReviewOverPanel(infoList);
                }, null, BlackCoverType.讲解);
                break;

            case SelectCourseType.小测验:
                DoStudentSmallExam(ref infoList, PaperName);
                UIPanelManager.Instantce.LongTimeActivityAndShowCondition(null, delegate
                {
                    UIPanelManager.Instantce.DestroyAllPanel();
                }, delegate
                {
                    UIPanelManager.Instantce.ShowReviewOverPanel(infoList);
                }, null, BlackCoverType.小测验);
                break;
        }

    }

    /// <summary>
    /// For each student, a roll of 0-19 gives 3 exam skill with a bad line, 81-99 gives 5 with a
    /// good line, and 20-80 gives 4. This makes bad 20%, good 19% and normal 61%. Each student adds
    /// one entry to infoList and one text line.
    /// </summary>
    List<string> DoStudent讲解(ref List<ClassOverInfo> infoList)
    {
        string[] normalResults =  { "同学听懂了你的讲解，收获了不少知识，","同学觉得你讲解的挺有道理，" };
        string[] goodResults = { "同学听了你的讲解，如同醍醐灌顶，", "同学听了你的讲解，似乎被打通了任督二脉，"};
        string[] badResults = { "同学听了你的讲解，觉得似懂非懂，", "同学觉得你讲得并没有啥道理，可能是他没理解透，" };

        List<string> result = new List<string>();

        foreach (StudentInfo studentInfo in GameManager.Instance.StudentList)
        {
            // Random.Range with int bounds excludes the upper bound, so ran lies in 0..99.
            int ran = Random.Range(0, 100);
            if (ran < 20)
            {
                float exam = studentInfo.GainExamSkill(3);
                ClassOverInfo classOverInfo = new ClassOverInfo(studentInfo, 0, 0, 0, exam);
                // Index bound comes from normalResults; all three arrays have 2 entries, so this
                // stays in range.
                string resultText = badResults[Random.Range(0, normalResults.Length)];
                result.Add(studentInfo.StudentName + resultText + "考试技巧+" + exam.ToString());
                infoList.Add(classOverInfo);
            }
            else if (ran > 80)
            {
                float exam = studentInfo.GainExamSkill(5);
                ClassOverInfo classOverInfo = new ClassOverInfo(studentInfo, 0, 0, 0, exam);
                string resultText = goodResults[Random.Range(0, normalResults.Length)];
                result.Add(studentInfo.StudentName +  resultText + "考试技巧+" + exam.ToString());
                infoList.Add(classOverInfo);
            }
            else
            {
                float exam = studentInfo.GainExamSkill(4);
                ClassOverInfo classOverInfo = new ClassOverInfo(studentInfo, 0, 0, 0, exam);
                string resultText = normalResults[Random.Range(0, normalResults.Length)];
                result.Add(studentInfo.StudentName + resultText +"考试技巧+" + exam.ToString());
                infoList.Add(classOverInfo);
            }
        }
        return result;
    }

    /// <summary>
    /// Uses the same rolls as the review, but the skill comes from the paper's EffectValue: one
    /// less on a bad roll, one more on a good roll. A paper worth 4 therefore gives 3, 4 or 5.
    /// </summary>
    List<string> DoStudentSmallExam(ref List<ClassOverInfo> infoList, string PaperName)
    {
        string[] normalResults = { "同学测验成绩不错，收获了不少知识，", "同学感觉从试题中获得了不少考试技巧，" };
        string[] goodResults = { "同学觉得今天的题目很棒，完全填补了他的知识空缺，", "同学通过这次测试锻炼了考试心态，" };
        string[] badResults = { "同学今天状态不佳，做题做得有点犯困，", "同学可能今天状态不好，没有太多收获，" };

        List<string> result = new List<string>();

        foreach (StudentInfo studentInfo in GameManager.Instance.StudentList)
        {
            int ran = Random.Range(0, 100);
            if (ran < 20)
            {
                // The paper is looked up by name in the inventory and cast to Consumable for its
                // EffectValue.
                float exam = studentInfo.GainExamSkill(((Consumable)InventoryManager.Instance.GetGood(PaperName)).EffectValue - 1);
                ClassOverInfo classOverInfo = new ClassOverInfo(studentInfo, 0, 0, 0, exam);
                string resultText = badResults[Random.Range(0, badResults.Length)];
                result.Add(studentInfo.StudentName + resultText + "考试技巧+" + exam.ToString());
                infoList.Add(classOverInfo);
            }
            else if (ran > 80)
            {
                float exam = studentInfo.GainExamSkill(((Consumable)InventoryManager.Instance.GetGood(PaperName)).EffectValue + 1);
                ClassOverInfo classOverInfo = new ClassOverInfo(studentInfo, 0, 0, 0, exam);
                string resultText = goodResults[Random.Range(0, goodResults.Length)];
                result.Add(studentInfo.StudentName + resultText + "考试技巧+" + exam.ToString());
                infoList.Add(classOverInfo);
            }
            else
            {
                float exam = studentInfo.GainExamSkill(((Consumable)InventoryManager.Instance.GetGood(PaperName)).EffectValue);
                ClassOverInfo classOverInfo = new ClassOverInfo(studentInfo, 0, 0, 0, exam);
                string resultText = normalResults[Random.Range(0, normalResults.Length)];
                result.Add(studentInfo.StudentName + resultText + "考试技巧+" + exam.ToString());
                infoList.Add(classOverInfo);
            }
        }
        return result;
    }

}
