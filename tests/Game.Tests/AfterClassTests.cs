using System.IO;
using System.Linq;
using Global;
using StandIn;
using Xunit;

/// <summary>After class: chat, tutoring, outdoor activity, free time, reached as a lesson ends.</summary>
public class AfterClassTests
{
    /// <summary>A new game's first lesson over: the after-class options, with the tutorial's 3 作业本 and 4 活动器材.</summary>
    static Play AfterClass() => Play.AfterFirstLesson();


    /// <summary>
    /// Every test below starts from here, so the counts it checks are measured from 100 action
    /// points, 3 作业本 and 4 活动器材.
    /// </summary>
    [Fact]
    public void ChatTakesFourTurnsWithOneStudent()
    {
        using var play = AfterClass();
        StudentInfo student = GameManager.Instance.StudentList[0];
        float mood = student.GetCurrentHappiness(), knowledge = student.Get考试知识();
        string shown = play.Do("call AfterClass.SelectChattingTarget", "tap StudentList0", "call AfterClass.ComfirmStudentActiviy", "wait 3");
        Assert.Contains($"[ChattingResultText] 你和{student.StudentName}同学一起来到办公室", shown);
        // Opening the chat costs 10 of the 100 action points; the four rounds that follow take
        // none.
        Assert.Equal(90, Player.Instance.ActionPoint);
        // Four rounds leave one chat remaining, and the button switches to ending the talk.
        for (int i = 0; i < 4; i++) shown += play.Do("call ChattingWithStudentPanel.ContinueChat", "tap ChattingOptionList0", "wait 3");
        Assert.Contains("[ChattingTimeLeftText] 剩余交谈次数：1", shown);
        Assert.Contains("[ContinueChattingBtn] 交谈结束", shown);
        // A round may move mood or exam knowledge, so the check is that at least one of them
        // changed.
        Assert.True(student.GetCurrentHappiness() != mood || student.Get考试知识() != knowledge);
        shown = play.Do("call ChattingWithStudentPanel.ContinueChat", "tap", "tap");
        Assert.Contains($"谈话结束了，希望{student.StudentName}同学能更加信任我。", shown);
        Assert.Equal("办公室", GameSceanManager.Instance.CurrentGameScean.PlaceName);
        play.NoErrors();
    }

    [Fact]
    public void TutoringTwoStudentsSpendsBooksAndActionPointsForKnowledge()
    {
        using var play = AfterClass();
        var students = GameManager.Instance.StudentList;
        string shown = play.Do("call AfterClass.SelectLessonsTarget", "tap StudentList0", "tap StudentList1");
        Assert.Contains("[CurrentSeletStudentNum] -2", shown);
        shown = play.Do("call AfterClass.ComfirmStudentActiviy", "wait 3", "tap", "tap");
        Assert.Contains($"[StudentConditionText0] {students[0].StudentName}同学", shown);
        Assert.Contains("补课结束啦，今天真的讲得口都干了。", shown);
        // Tutoring costs 10 action points whatever the number of students, the same as a chat.
        Assert.Equal(90, Player.Instance.ActionPoint);
        // One book per tutored student: 3 - 2 = 1.
        Assert.Equal(1, Play.Amount("作业本"));
        Assert.True(students[0].Get考试知识() > 0 && students[1].Get考试知识() > 0);
        // Only the picked students gain; the other four stay at zero exam knowledge.
        Assert.All(students.Skip(2), s => Assert.Equal(0f, s.Get考试知识()));
        play.NoErrors();
    }

    [Fact]
    public void OutdoorActivitySpendsMaterialAndActionPointsAndMovesEveryonesMood()
    {
        using var play = AfterClass();
        var students = GameManager.Instance.StudentList;
        var moods = students.Select(s => s.GetCurrentHappiness()).ToList();
        string shown = play.Do("call AfterClass.SelectOutsideActivity");
        Assert.Contains("[ShowInventory] 目前拥有活动器材：4个", shown);
        shown = play.Do("tap 跳大绳", "call OutsideActivityPanel.Comfirm", "wait 3", "tap", "tap");
        Assert.Contains($"[StudentConditionText5] {students[5].StudentName}", shown);
        Assert.Contains("呼~~一把老骨头了还和孩子们课外活动。。可累死我了。", shown);
        // The outing costs 20 action points (100 → 80) and one piece of equipment (4 → 3).
        Assert.Equal(80, Player.Instance.ActionPoint);
        Assert.Equal(3, Play.Amount("活动器材"));
        // One outing moves the mood of the whole class, not a picked few.
        Assert.NotEqual(moods, students.Select(s => s.GetCurrentHappiness()).ToList());
        play.NoErrors();
    }

    [Fact]
    public void FreeTimeEndsTheWorkAndSaves()
    {
        using var play = AfterClass();
        string shown = play.Do("call AfterClass.FreeActivity", "tap");
        Assert.Contains("好啦，同学们都去自由活动了，我也可以去干些自己的事情了。", shown);
        Assert.Equal("教室", GameSceanManager.Instance.CurrentGameScean.PlaceName);
        Assert.Equal(100, Player.Instance.ActionPoint);
        Assert.True(File.Exists(Path.Combine(play.DataDir, "gamesave.save")));
        play.NoErrors();
    }

    [Fact]
    public void AfterClassRefusals()
    {
        using var play = AfterClass();
        string shown = play.Do("call AfterClass.SelectLessonsTarget", "tap StudentList0", "call AfterClass.ComfirmStudentActiviy");
        Assert.Contains("请先选择至少两名学生！", shown);
        // Four students need four books but only 3 are held, so the refusal spends none.
        shown = play.Do("tap StudentList1", "tap StudentList2", "tap StudentList3", "call AfterClass.ComfirmStudentActiviy");
        Assert.Contains("所需物品不足！", shown);
        Assert.Equal(3, Play.Amount("作业本"));
        // 5 points is below the 10 either activity costs.
        Player.Instance.ActionPoint = 5;
        shown = play.Do("call AfterClass.ComfirmStudentActiviy", "call AfterClass.CancleSeletStudent", "wait 1");
        Assert.Contains("体力不足！", shown);

        shown = play.Do("call AfterClass.SelectChattingTarget", "tap StudentList0", "call AfterClass.ComfirmStudentActiviy", "wait 3");
        Assert.Contains("体力不足啦！", shown);
        // A refused chat never opens its panel.
        Assert.Null(Engine.FindActive("ChattingWithStudentPanelPrefabs(Clone)"));
        play.Do("call AfterClass.CancleSeletStudent", "wait 1");

        shown = play.Do("call AfterClass.SelectOutsideActivity", "call OutsideActivityPanel.Comfirm");
        Assert.Contains("请先选择一个活动选项！", shown);
        shown = play.Do("tap 拔河", "call OutsideActivityPanel.Comfirm");
        Assert.Contains("体力不足啦！", shown);
        Player.Instance.ActionPoint = 100;
        // With equipment gone and points restored, the item check is the one that refuses, and it
        // spends no points.
        InventoryManager.Instance.LoseGood("活动器材", 4);
        shown = play.Do("call OutsideActivityPanel.Comfirm");
        Assert.Contains("所需物品不足！", shown);
        Assert.Equal(100, Player.Instance.ActionPoint);

        InventoryManager.Instance.LoseGood("作业本", 3);
        shown = play.Do("call OutsideActivityPanel.Cancle", "call AfterClass.SelectLessonsTarget");
        // With no books, tutoring refuses as soon as it is chosen rather than at confirmation.
        Assert.Contains("给孩子们补课需要消耗作业本啊，可是我好像没有多余的作业本。。", shown);
        play.NoErrors();
    }
}
