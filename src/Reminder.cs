/*
 * Fills the reminder panel from GameManager.Instance.Timer and StudentList. For years below 3, it
 * shows the days left to the term exam, the year and day, the knowledge needed to pass and to
 * excel, and how many students already exceed each mark. Otherwise it shows a countdown with
 * different wording, hides the two threshold labels and sets a fixed tip.
 */
using UnityEngine;
using UnityEngine.UI;

public class Reminder : MonoBehaviour
{
    public Text ShowExamDayText;
    public Text ShowNowDayText;
    public Text ShowExamPassKnowlege;
    public Text ShowExamGoodKnowlege;
    public Text TipsText;

    /// <summary>
    /// Maps 1, 2 and 3 to their numerals; every other value, including 0 and 5, yields "四".
    /// </summary>
    string YearCovertStr(int semesterYear)
    {
        if (semesterYear == 1)
        {
            return "一";
        }
        else if (semesterYear == 2)
        {
            return "二";
        }
        else if (semesterYear == 3)
        {
            return "三";
        }
        else
        {
            return "四";
        }
    }

    public void SetReminder()
    {
        if (GameManager.Instance.Timer.Year < 3)
        {
            // Counters start at zero on each call, so repeated refreshes do not accumulate.
            int exampassNum = 0;
            int examGoodNum = 0;
            // Assumes a seven-day cycle: Day 3 reads 4 days left and Day 7 reads 0. The text is
            // overwritten just below when the timer reports TimeProcess.考试日.
            ShowExamDayText.text = "距离期考还有" + (7 - GameManager.Instance.Timer.Day).ToString() + "天";
            TimeProcess currentDayTime = GameManager.Instance.Timer.GetCurrentDayTimeProcess();
            if (currentDayTime.Equals(TimeProcess.考试日))
            {
                ShowExamDayText.text = "今天是考试日";
            }
            // Year is turned into a numeral by YearCovertStr while Day is printed as a plain
            // number, e.g. Year 2, Day 5 gives "第二学年  第5天".
            ShowNowDayText.text = "第" + YearCovertStr(GameManager.Instance.Timer.Year) + "学年" + "  第" + GameManager.Instance.Timer.Day.ToString() + "天";
            ShowExamPassKnowlege.gameObject.SetActive(true);
            ShowExamGoodKnowlege.gameObject.SetActive(true);

            switch (GameManager.Instance.Timer.Year)
            {
                case 1:
                    ShowExamPassKnowlege.text = "考试及格需要：" + 400.ToString() + "知识";
                    ShowExamGoodKnowlege.text = "考试优秀需要：" + 1300.ToString() + "知识";
                    // Comparisons are strict: a student with exactly 400 知识 is not counted as
                    // passing, and one with 1500 counts toward both totals.
                    foreach (StudentInfo student in GameManager.Instance.StudentList)
                    {
                        if (student.studentValue.知识 > 400)
                        {
                            exampassNum++;
                        }
                        if (student.studentValue.知识 > 1300)
                        {
                            examGoodNum++;
                        }
                    }
                    TipsText.text = "目前有" + exampassNum + "名同学达到及格线，" + "有" + examGoodNum + "名同学达到优秀线";
                    break;
                case 2:
                    // Same strict counting with higher marks: 1000 to pass and 4000 to excel.
                    ShowExamPassKnowlege.text = "考试及格需要：" + 1000.ToString() + "知识";
                    ShowExamGoodKnowlege.text = "考试优秀需要：" + 4000.ToString() + "知识";
                    foreach (StudentInfo student in GameManager.Instance.StudentList)
                    {
                        if (student.studentValue.知识 > 1000)
                        {
                            exampassNum++;
                        }
                        if (student.studentValue.知识 > 4000)
                        {
                            examGoodNum++;
                        }
                    }
                    TipsText.text = "目前有" + exampassNum + "名同学达到及格线，" + "有" + examGoodNum + "名同学达到优秀线";
                    break;
                case 3:
                    ShowExamPassKnowlege.text = "考试及格需要：" + 3200.ToString() + "知识";
                    ShowExamGoodKnowlege.text = "考试优秀需要：" + 8000.ToString() + "知识";
                    foreach (StudentInfo student in GameManager.Instance.StudentList)
                    {
                        if (student.studentValue.知识 > 3200)
                        {
                            exampassNum++;
                        }
                        if (student.studentValue.知识 > 8000)
                        {
                            examGoodNum++;
                        }
                    }
                    TipsText.text = "目前有" + exampassNum + "名同学达到及格线，" + "有" + examGoodNum + "名同学达到优秀线";
                    break;
            }

        }
        else
        {
            // Uses the same 7 - Day countdown, but with no exam-day override.
            ShowExamDayText.text = "距离中考还有" + (7 - GameManager.Instance.Timer.Day).ToString() + "天";
            ShowNowDayText.text = "第" + YearCovertStr(GameManager.Instance.Timer.Year) + "学年" + "  第" + GameManager.Instance.Timer.Day.ToString() + "天";
            // Threshold labels are hidden here and re-shown by the branch above, so switching
            // years back and forth keeps them consistent.
            ShowExamPassKnowlege.gameObject.SetActive(false);
            ShowExamGoodKnowlege.gameObject.SetActive(false);
            TipsText.text = "本学年是最后一年了,为了同学的中考成绩,努力提高大家的知识,赚取更多名声!";
        }

    }



}
