using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The morning: roll-call, letters, notice board, student info.</summary>
public class MorningTests
{
    /// <summary>The letter on the window sill: the envelope, the letter, closed, its reward.</summary>
    static readonly string[] ReadLetter = { "tap 信件", "tap envelope", "call LetterPanel.CloesLetterPanel", "tap", "tap" };

    /// <summary>The day ended and the night tapped through to the next morning.</summary>
    static readonly string[] Night = { "call GameManager.ShowDayEndPanel", "call DayEndPanel.Yes", "tap", "tap" };

    /// <summary>A letter asking for an answer: read, answered with its first option, sent.</summary>
    static readonly string[] Reply =
    {
        "tap 信件", "tap envelope", "call LetterDisplay.ShowReturnLetter", "tap 一切都好", "call LetterPanel.SendLetter", "tap",
    };

    /// <summary>A text as the letters write it, one character a line.</summary>
    static string Vertical(string text) => string.Join("\n", text.Select(c => c.ToString()));

    /// <summary>The third morning: the first day's letter, the second day's one answered, the answer waiting.</summary>
    static Play ToThirdMorning()
    {
        var play = new Play();
        play.Do(Play.Opening);
        play.Do(ReadLetter);
        play.Do(Night);
        play.Do(Reply);
        play.Do(Night);
        return play;
    }

    [Fact]
    public void RollCallGoesThroughTheStudentsThenOffersTheDaysClass()
    {
        using (var first = new Play())
        {
            first.Do(Play.Opening);
            first.Do(ReadLetter);
            string shown = first.Do("tap LeavePlaceBtn", "tap MiddleBtn", "tap MiddleBtn", "tap MiddleBtn", "tap MiddleBtn", "tap MiddleBtn");
            foreach (StudentInfo student in GameManager.Instance.StudentList)
                Assert.Contains($"[Content1] {student.StudentName}同学早早就来到了教室。", shown);
            Assert.Contains("[ShowNowDayText] 第一学年  第1天", shown);
            Assert.Contains("[textManager] 同学们都到齐了，今天是开学第一天，我要加油给孩子们留下一个好印象啊。", first.Do("tap MiddleBtn"));
            first.NoErrors();
        }

        using var play = ToThirdMorning();
        play.Do(ReadLetter);
        // The last student came late too: the roll-call goes to the end of the list.
        List<StudentMorningEventAndStudent> morning = ClassEventManager.Instance.StudentEventAndStudentList;
        morning.Last().LateEvent = ClassEventManager.Instance.GetStudentMorningEvent("是否迟到", Global.EventType.坏);
        List<StudentInfo> bad = morning.Where(e => e.GetWeatherBadEventtype()).Select(e => e.Student).ToList();
        Dictionary<StudentInfo, float> moods = morning.ToDictionary(e => e.Student, e => e.Student.studentValue.GetHappiness());
        Assert.True(bad.Count > 1);

        string called = play.Do("tap LeavePlaceBtn");
        Assert.Contains("[LeftBtn] 批评", called);
        Assert.Contains("[RightBtn] 算了", called);
        Assert.Contains("[ShowNowDayText] 第一学年  第3天", called);
        // Too few action points for 批评 (what a day's work would have left): refused, nothing changes.
        Player.Instance.ActionPoint = 2;
        Assert.Contains("体力不足啦！", play.Do("tap LeftBtn"));
        Assert.Equal(0, bad[0].批评影响日期剩余);
        Player.Instance.ActionPoint = 100;

        Assert.Contains($"[Content3] {bad[0].StudentName}同学心情-3，接下来的2天，这位同学会更高几率表现得很规矩。", play.Do("tap LeftBtn"));
        Assert.Equal(97, Player.Instance.ActionPoint);
        Assert.Equal(2, bad[0].批评影响日期剩余);
        Assert.True(bad[0].studentValue.GetHappiness() < moods[bad[0]]);
        // 算了 for the others, the last of the list among them.
        string letGo = play.Do("tap MiddleBtn");
        for (int i = 1; i < bad.Count; i++) letGo += play.Do("tap RightBtn", "tap MiddleBtn");
        foreach (StudentInfo student in bad.Skip(1))
        {
            Assert.Contains($"[Content3] {student.StudentName}同学心情+3，接下来2天，这位同学有更高几率犯错。", letGo);
            Assert.Equal(2, student.侥幸心理日期剩余);
            Assert.True(student.studentValue.GetHappiness() > moods[student]);
        }
        Assert.Contains("[textManager] 同学们到齐了，今天上课之前得选一下接下来的课程。", letGo);
        play.NoErrors();
    }

    [Fact]
    public void LettersGiveTheirRewardAndAReplyIsAnsweredOnALaterDay()
    {
        using var play = new Play();
        play.Do(Play.Opening);
        string first = play.Do(ReadLetter);
        Assert.Contains("[SenderText] 永远滴基金会（寄）", first);
        Assert.Contains("[PlayerNameText] 老师（收）", first);
        Assert.Contains("[LineText] " + Vertical("老师"), first);
        Assert.Contains("[LineText] " + Vertical("欢迎你来到这所乡村小学，孩子们已经盼了你很久。"), first);
        Assert.Contains("[textManager] (获得活动器材X4,获得作业本X5)", first);
        Assert.Equal(5, InventoryManager.Instance.MyInventoryList.Single(i => i.GoodName == "作业本").Amout);
        Assert.Equal(4, InventoryManager.Instance.MyInventoryList.Single(i => i.GoodName == "活动器材").Amout);

        // Day 2: a letter asking for an answer.
        play.Do(Night);
        string reply = play.Do(Reply);
        Assert.Contains("[SenderText] 支教前辈（寄）", reply);
        Assert.Contains("[text] 一切都好", reply);
        Assert.Contains("[text] 想请教经验", reply);
        Assert.Contains("[LineText] " + Vertical("孩子们都很可爱，我过得很充实。"), reply);
        Assert.Contains("[textManager] 呼~回信写好啦，希望对方能尽快收到。", reply);
        Assert.True(DialogeManeger.Instance.letterCommander.HasLetterOuside);

        // Day 3: the answer to that option, with its reward.
        play.Do(Night);
        Assert.Single(DialogeManeger.Instance.TodayLettersStack);
        int books = Play.Amount("作业本");
        string answer = play.Do(ReadLetter);
        Assert.Contains("[LineText] " + Vertical("看到你过得充实，我就放心了。"), answer);
        Assert.Contains("[textManager] (获得作业本X3)", answer);
        Assert.Equal(books + 3, Play.Amount("作业本"));
        Assert.False(DialogeManeger.Instance.letterCommander.HasLetterOuside);
        play.NoErrors();
    }

    [Fact]
    public void NoticeBoardPagesThroughTodaysNotes()
    {
        using var play = ToThirdMorning();
        List<Node> notes = DialogeManeger.Instance.TodayNoteList;
        Assert.Equal(2, notes.Count);
        string board = play.Do("tap 公告栏");
        Assert.Contains("[Sender] " + notes[0].Sender, board);
        Assert.Contains("[DelegateCountText] (委托：1/2)", board);
        NotePanel panel = Object.FindObjectOfType<NotePanel>();
        Assert.True(panel.NextOneBtn.activeSelf);
        Assert.False(panel.LastOnBtn.activeSelf);
        string next = play.Do("call NotePanel.NextNote");
        Assert.Contains("[Sender] " + notes[1].Sender, next);
        Assert.Contains("[DelegateCountText] (委托：2/2)", next);
        Assert.False(panel.NextOneBtn.activeSelf);
        Assert.Contains("[Sender] " + notes[0].Sender, play.Do("call NotePanel.LastNote"));
        play.Do("call NotePanel.CloseThis");
        Assert.Null(Object.FindObjectOfType<NotePanel>());
        play.NoErrors();
    }

    [Fact]
    public void StudentInfoShowsEveryStudentAndTheirDetail()
    {
        using var play = new Play();
        play.Do(Play.Opening);
        string list = play.Do("tap 学生档案");
        foreach (StudentInfo student in GameManager.Instance.StudentList)
            Assert.Contains("[StudentNameDisplay] " + student.StudentName, list);
        Assert.Contains("[KnowlegeText] 知识：0.0", list);
        // The first student's detail from their row of the info panel, the last's from the last seat of the morning classroom.
        string first = GameManager.Instance.StudentList[0].StudentName, last = GameManager.Instance.StudentList.Last().StudentName;
        string detail = play.Do("tap " + first);
        play.Do("call StudentInfoPanel.CloseThis");
        play.Do(ReadLetter);
        play.Do("tap LeavePlaceBtn");
        string seat = play.Do("call MorningStudentDisplay.ClickThis");
        foreach ((string name, string shown) in new[] { (first, detail), (last, seat) })
        {
            Assert.Contains("[StudentNameText] " + name, shown);
            Assert.Contains("[StudentKnowlegeText] 知识：0.0", shown);
            Assert.Contains("[StudentSelfStudy] 自学能力：", shown);
            Assert.Contains("[QualityNameText] ", shown);
            Assert.Contains("[ValueText] 心情：", shown);
        }
        play.NoErrors();
    }

    [Fact]
    public void AnUnreadLetterKeepsThePlayerInTheOfficeAndNothingToReadHidesItsIcon()
    {
        using var play = new Play();
        play.Do(Play.Opening);
        Assert.Contains("[textManager] 窗台上还有一封未读的信件。先读读信吧。", play.Do("tap LeavePlaceBtn", "tap"));
        Assert.Equal("办公室早晨", GameSceanManager.Instance.CurrentGameScean.PlaceName);
        // No notes on the first day: the board's icon is hidden; once read, so is the letter's.
        Assert.Empty(DialogeManeger.Instance.TodayNoteList);
        Assert.Null(StandIn.Engine.FindActive("公告栏"));
        Assert.NotNull(StandIn.Engine.FindActive("信件"));
        play.Do(ReadLetter);
        Assert.Null(StandIn.Engine.FindActive("信件"));
        play.NoErrors();
    }
}
