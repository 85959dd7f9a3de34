using System.Linq;
using Global;
using StandIn;
using Xunit;

/// <summary>The year's end: the exam day, the middle exam and graduation into a new year, past cohorts.</summary>
public class ExamTests
{
    /// <summary>A new game past its opening and the first letter: the office on day 1, nothing unread.</summary>
    static Play FirstMorning()
    {
        var play = Play.PastOpening();
        ReadLetters(play);
        return play;
    }

    /// <summary>Reads the day's letters (an unread one keeps the teacher in the office).</summary>
    static void ReadLetters(Play play)
    {
        // At most five reads, so a letter that stays in the stack cannot loop forever.
        for (int i = 0; i < 5 && DialogeManeger.Instance.TodayLettersStack.Count > 0; i++)
            play.Do("call UIPanelManager.ShowTodayLetter", "tap envelope", "wait 2", "call LetterPanel.CloesLetterPanel", "wait 2", "tap", "tap");
    }

    /// <summary>Ends the day before the given one of the given school year (the time set through the game's TimeSystem).</summary>
    static string EndDayBefore(Play play, int year, int day)
    {
        TimeSystem timer = GameManager.Instance.Timer;
        // Both year fields are set so that the school year and the absolute year agree.
        timer.Year = timer.AbsuluteYear = year;
        // DayEnd moves forward one day: EndDayBefore(play, 1, 7) sets day 6 and the night lands on
        // day 7.
        timer.Day = day - 1;
        return play.Do("call GameManager.DayEnd", "wait 3", "tap");
    }

    [Fact]
    public void ExamDayRanksTheStudentsPaysTheRewardsAndStartsTheHoliday()
    {
        using var play = FirstMorning();
        GameManager game = GameManager.Instance;
        // Only student 0 is given knowledge, so student 0 passes and the others fail.
        game.StudentList[0].GainKownlege(1000);
        EndDayBefore(play, 1, 7);
        Assert.Equal(TimeProcess.考试日, game.Timer.GetCurrentDayTimeProcess());
        play.Do("wait 2", "tap");
        ReadLetters(play);
        play.Do("tap LeavePlaceBtn", "wait 3");
        // The roll-call (算了 for anyone in trouble), then the teacher's line and the exam button.
        for (int i = 0; i < 20 && Engine.FindActive("BegginExamBtn") == null; i++)
            play.Do(Engine.FindActive("RightBtn") != null ? "tap RightBtn" : Engine.FindActive("MiddleBtn") != null ? "tap MiddleBtn" : "tap");
        int money = Player.Instance.Money, fame = Player.Instance.Fame;

        string shown = play.Do("call NewBeforeClass.ExamBeggin", "wait 8", "tap", "wait 3");
        Assert.Contains("试卷都收上来了，看看同学们考得怎么样。", shown);
        var results = ClassEventManager.Instance.examResults;
        Assert.Equal(6, results.Count);
        Assert.NotEqual(ExamRank.不及格, results[0].examRank);
        Assert.Equal(ExamRank.不及格, results[1].examRank);
        Assert.Contains($"[Content1] {results[0].student.StudentName}同学这次考试的成绩为{results[0].examRank}", shown);
        // One MiddleBtn per student result, six in all.
        for (int i = 0; i < 6; i++) shown += play.Do("tap MiddleBtn", "wait 3");
        Assert.Contains($"[Content3] {results[1].student.StudentName}同学心情-3。", shown);
        Assert.Contains("[ShowMoneyGain] 资金+" + results.Sum(r => r.Reward), shown);
        // Money and fame rise by exactly the summed rewards, with nothing else paid on the way.
        Assert.Equal(money + results.Sum(r => r.Reward), Player.Instance.Money);
        Assert.Equal(fame + results.Sum(r => r.FameReward), Player.Instance.Fame);

        shown = play.Do("tap", "wait 2", "tap", "tap", "tap");
        Assert.Contains("考试结束了，同学们都回家了，假期开始了呀。", shown);
        Assert.Contains("接下来两天你可以不用上课，随心所欲做自己想做的事情。享受假期吧！", shown);
        play.NoErrors();
    }

    /// <summary>The day of the middle exam played through graduation; returns what it printed.</summary>
    static string Graduate(Play play)
    {
        // From day 6 of year 3, the night leads to day 7, the middle exam.
        string shown = EndDayBefore(play, 3, 7);
        shown += play.Do("wait 5", "tap", "wait 5", "tap", "wait 3", "tap", "tap");
        for (int i = 0; i < 6; i++) shown += play.Do("wait 5", "tap");
        return shown + play.Do("wait 5");
    }

    [Fact]
    public void MiddleExamGraduatesTheCohortAndANewYearBeginsWithSixNewStudentsThenPastCohortsShowIt()
    {
        using var play = FirstMorning();
        // Before any graduation, the graduates panel shows its empty state.
        play.Do("tap 毕业生", "wait 1");
        Assert.NotNull(Engine.FindActive("NoStudent"));
        play.Do("call GraduateStudentPanel.Close", "wait 1");
        GameManager game = GameManager.Instance;
        var cohort = game.StudentList.ToList();
        int money = Player.Instance.Money, fame = Player.Instance.Fame;
        // Money and fame are read first, so the check after graduation sees only the graduation
        // rewards.
        EndDayBefore(play, 3, 6);
        Assert.Equal(TimeProcess.中考前一天, game.Timer.GetCurrentDayTimeProcess());
        ReadLetters(play);

        string shown = Graduate(play);
        Assert.Contains("[OnlyShowText] 紧张的几天后。。。", shown);
        Assert.Contains("你和同学们经过了几天紧张的考试终于回到家了。", shown);
        var results = ClassEventManager.Instance.studentMiddleExamResultList;
        // Results keep the order of the cohort's list.
        Assert.Equal(cohort.Select(s => s.StudentName), results.Select(r => r.studentName));
        Assert.Contains($"[StudentGradeText] {results[5].Grade}分", shown);
        GraduatePanel panel = Engine.FindAllActive(typeof(GraduatePanel)).Cast<GraduatePanel>().Single();
        int totalMoney = panel.StudentGraduateInfoList.Sum(g => g.Money), totalFame = panel.StudentGraduateInfoList.Sum(g => g.Fame);
        Assert.Contains("[TotalMoney] 资金+" + totalMoney, shown);
        Assert.Contains("[TotalFame] 名声+" + totalFame, shown);
        Assert.Equal(money + totalMoney, Player.Instance.Money);
        Assert.Equal(fame + totalFame, Player.Instance.Fame);

        shown = play.Do("call GraduatePanel.NewYear", "wait 5", "tap", "tap");
        Assert.Contains("假期结束了，该回到工作状态才行。", shown);
        Assert.Contains("全新的学年开始了，你将迎来一批新学生。", shown);
        // The new year starts over at year 1, day 1.
        Assert.Equal((1, 1), (game.Timer.Year, game.Timer.Day));
        Assert.Equal(6, game.StudentList.Count);
        // None of the graduated students return.
        Assert.Empty(game.StudentList.Intersect(cohort));
        Assert.All(game.StudentList, s => Assert.Equal(0f, s.Get考试知识()));
        Assert.Equal("办公室早晨", GameSceanManager.Instance.CurrentGameScean.PlaceName);

        // Taps through the new year's opening lines.
        for (int i = 0; i < 10; i++) play.Do("tap");
        shown = play.Do("tap 毕业生", "wait 1");
        // The graduated cohort is the first, and fits on one page, so no next-page button.
        Assert.Contains("[Title] 第1届学生", shown);
        Assert.Contains("[PageText] 1/1", shown);
        Assert.Contains($"[StudentGrade] 成绩：{results[5].Grade}", shown);
        Assert.Contains("[TopGrade] 目前最高分：" + results.Max(r => r.Grade), shown);
        Assert.Null(Engine.FindActive("RightButton"));
        play.NoErrors();
    }
}
