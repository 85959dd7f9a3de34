/*
 * Tracks the game calendar, in which a year runs from day 1 to day 9. DayGone advances the day and
 * rolls into NewYear. GetCurrentDayTimeProcess classifies the day against AllConst.MaxSemesterDay
 * and the final year AllConst.MaxSemester. The display helpers turn Year and any festival into
 * text.
 */
using UnityEngine;

[System.Serializable]
public class TimeSystem
{
    public int AbsuluteYear;
    public int Year;
    public int Day;
    public int AbsoluteDay;
    public Global.Festival TodayFestival;
    public int SemesterDay;//学期日
    public int SemesterYear;//学期年
    public TimeSystem()
    {
        Year = 1;
        Day = 1;
        SemesterDay = 1;
        SemesterYear = 1;
        AbsoluteDay = 1;
        AbsuluteYear = 1;
    }
    public void DayGone()
    {
        Day++;
        AbsoluteDay++;
        // Day 9 advancing to 10 starts a new year at day 1 and allows this year's gift again.
        if (Day > 9)
        {
            NewYear();
            GameManager.Instance.IsGainGiftThisYear = false;
        }
    }
    /// <summary>
    /// Restarts at year 1, day 1 for a new game while AbsoluteDay keeps counting, so the first-day
    /// checks can tell this day apart from the very first day.
    /// </summary>
    public void NewGameYear()
    {
        AbsoluteDay++;
        GameManager.Instance.IsGainGiftThisYear = false;
        Year = 1;
        Day = 1;
    }
    public Global.TimeProcess GetCurrentDayTimeProcess()
    {
        // The first matching case wins, so the start-of-game and start-of-year days take priority
        // over any exam case.
        if (AbsoluteDay==1)
        {
            return Global.TimeProcess.第一年第一天;
        }
        else if(this.Year == 1 && this.Day == 1)
        {
            return Global.TimeProcess.新游戏第一天;
        }
        else if(this.Day == 1)
        {
            return Global.TimeProcess.新学年第一天;
        }
        else if((AllConst.MaxSemesterDay-this.Day > 1 && AllConst.MaxSemesterDay-this.Day <= 4)&&Year == AllConst.MaxSemester)
        {
            // Writing M for MaxSemesterDay, the final year marks days M-4 to M-2 as near the
            // entrance exam, M-1 as its eve and M as its day. These checks come before the
            // ordinary exam checks.
            return Global.TimeProcess.临近中考;
        }
        else if((AllConst.MaxSemesterDay - this.Day == 1)&&Year == AllConst.MaxSemester)
        {
            return Global.TimeProcess.中考前一天;
        }
        else if((AllConst.MaxSemesterDay == this.Day) &&Year == AllConst.MaxSemester)
        {
            return Global.TimeProcess.中考日;
        }
        else if(AllConst.MaxSemesterDay - this.Day == 1)
        {
            // In other years, day M-1 is the exam eve, M-2 is near the exam, M is the exam day,
            // M+1 is the first holiday day and day 9 is the last holiday day.
            return Global.TimeProcess.考试前一天;
        }
        else if(AllConst.MaxSemesterDay > this.Day && AllConst.MaxSemesterDay-this.Day <= 2)
        {
            return Global.TimeProcess.临近考试;
        }
        else if(AllConst.MaxSemesterDay == this.Day)
        {
            return Global.TimeProcess.考试日;
        }
        else if((AllConst.MaxSemesterDay - this.Day) == -1)
        {
            return Global.TimeProcess.假期第一天;
        }
        else if(9 == this.Day)
        {
            return Global.TimeProcess.假期最后一天;
        }
        else
        {
            return Global.TimeProcess.普通;
        }
        
    }

    public void NewYear()
    {
        AbsuluteYear++;
        Year++;
        // Year stops at the final year, although AbsuluteYear keeps counting.
        if (Year>AllConst.MaxSemester)
        {
            Year = AllConst.MaxSemester;
        }
        Day = 1;
    }
    void CheckFestival()
    {
        foreach (var i in System.Enum.GetValues(typeof(Global.Festival)))
        {
            // The first value that matches the day decides TodayFestival.
            if ((int)i == Day)
            {
                TodayFestival = (Global.Festival)i;
                break;
            }
            else
            {
                // If no value matches the day, the loop ends on 普通日子.
                TodayFestival = Global.Festival.普通日子;
            }
        }
    }
    void CheckSemesterTime()
    {
        if (SemesterDay == AllConst.MaxSemesterDay)
        {
            SemesterDay = 0;
        }
    }
    public string GetDisplayDayStr()
    {
        if (TodayFestival.Equals(Global.Festival.普通日子))
        {
            return "第"+GetYearStr()+"年    第" + Day.ToString()+"天";
        }
        else
        {
            return "第"+GetYearStr()+"年    第" + Day.ToString() + "天    "+TodayFestival.ToString();
        }
    }
    public string GetYearStr()
    {
        // Years 20 and up use digits. Years 11–19 put 十 before the upper letter for Year-10, and
        // lower years, including 10, cast Year itself, so year 12 gives 十 plus the letter for 2.
        if (Year>= 20)
        {
            return Year.ToString();
        }
        else if (Year > 10 && Year < 20)
        {
            return "十"+((Global.ChineseUpperLetter)(Year-10)).ToString();
        }
        else
        {
            return((Global.ChineseUpperLetter)Year).ToString();
        }
    }
}
