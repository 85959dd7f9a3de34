using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>New game, continue, end of the day and the yearly gift.</summary>
public class DayTests
{
    [Fact]
    public void NewGameShowsFirstMorningAndTheSixStudentsAndSaves()
    {
        using var play = new Play();
        string shown = play.Do(Play.Opening);
        Assert.Contains("[ShortDisplay.Text] 第一年    第1天", shown);
        Assert.Contains("[textManager] 今天是正式成为老师的第一天，要打起精神来啊。", shown);
        Assert.Contains("[ShowText] 首先，先来认识一下你接下来的学生吧。", shown);
        Assert.Equal(6, GameManager.Instance.StudentList.Count);
        foreach (StudentInfo student in GameManager.Instance.StudentList)
            Assert.Contains("[StudentNameText] " + student.StudentName, shown);
        // GameInit ran every loader over the shipped settings files.
        GameManager game = GameManager.Instance;
        ClassEventManager classes = ClassEventManager.Instance;
        Assert.NotEmpty(game.QualityList);
        Assert.NotEmpty(game.studentTypeList);
        // One entry per player property type, four in the settings.
        Assert.Equal(4, Player.Instance.playerProperties.Count);
        Assert.NotNull(InventoryManager.Instance.GetGood("白菜种子"));
        Assert.NotEmpty(CharacterManager.Instance.CharacterList);
        Assert.NotEmpty(DialogeManeger.Instance.Writers);
        Assert.NotEmpty(classes.课堂内容List);
        Assert.NotEmpty(classes.AllClassTargetList);
        Assert.NotEmpty(classes.CourseList);
        Assert.NotEmpty(classes.StudentMorningEventList);
        Assert.NotEmpty(classes.OutsideActivityList);
        Assert.NotEmpty(classes.PoemsList);
        Assert.NotEmpty(classes.ChattingEventList);
        Assert.NotEmpty(classes.WorldActivityList);
        Assert.NotEmpty(CardSystem.Instantce.StatList);
        // The introduction counts through to the sixth and last student.
        Assert.Contains("[ShowCurrentNoText] 第6/6名", shown);
        Assert.Contains("[textManager] 感觉都是些好孩子呢。", shown);
        // The introduction panel closes itself after the last student.
        Assert.Null(Object.FindObjectOfType<ShowStudentAtBegginingPanel>());
        Assert.Equal("办公室早晨", GameSceanManager.Instance.CurrentGameScean.PlaceName);
        Assert.True(File.Exists(Path.Combine(play.DataDir, "gamesave.save")));
        // This flag is what lets the title offer Continue.
        Assert.Equal(1, PlayerPrefs.GetInt("有存档1", 0));
        play.NoErrors();
    }

    [Fact]
    public void EndDayWaitsForTheLetterThenTheNightLeadsToDayTwoAndItsSave()
    {
        // A system whose numbers take a decimal comma: the settings' decimals read as written.
        CultureInfo.CurrentCulture = new CultureInfo("fr-FR");
        string dataDir, students;
        using (var play = new Play())
        {
            play.Do(Play.Opening);
            // Cancel closes the panel without ending the day.
            play.Do("call GameManager.ShowDayEndPanel", "call DayEndPanel.Cancel");
            Assert.Null(Object.FindObjectOfType<DayEndPanel>());

            string refused = play.Do("call GameManager.ShowDayEndPanel", "call DayEndPanel.Yes", "tap");
            Assert.Contains("[textManager] 窗台上还有一封未读的信件。先读读信吧。", refused);
            // The unread letter blocks the night, so the day stays 1.
            Assert.Equal(1, GameManager.Instance.Timer.Day);

            // What the day's work would have left of the action points.
            Player.Instance.ActionPoint = 35;
            float knowledge = GameManager.Instance.StudentList.Sum(s => s.studentValue.知识);
            string night = play.Do("call UIPanelManager.ShowTodayLetter", "call GameManager.ShowDayEndPanel", "call DayEndPanel.Yes", "tap", "tap");
            Assert.Contains("[StudentConditionText0] ", night);
            Assert.Contains("[ShortDisplay.Text] 第一年    第2天", night);
            Assert.Equal(2, GameManager.Instance.Timer.Day);
            // The night refills action points to 100 whatever was left.
            Assert.Equal(100, Player.Instance.ActionPoint);
            // Students gain knowledge overnight, so the total must rise.
            Assert.True(GameManager.Instance.StudentList.Sum(s => s.studentValue.知识) > knowledge);
            Assert.Equal("办公室早晨", GameSceanManager.Instance.CurrentGameScean.PlaceName);
            Assert.Null(Object.FindObjectOfType<DayEndPanel>());
            play.NoErrors();
            // KeepData hands the data folder on so a later Play can load this save.
            dataDir = play.KeepData();
            // Names with knowledge, compared after the reload to show the same students came back.
            students = string.Join(",", GameManager.Instance.StudentList.Select(s => s.StudentName + s.studentValue.知识));
        }
        // The morning save: a second run's Continue opens day 2 with the same students.
        using (var again = new Play(dataDir: dataDir))
        {
            string shown = again.Do("call LoadGamePanel.Continue");
            Assert.Contains("[ShortDisplay.Text] 第一年    第2天", shown);
            Assert.Contains("[textManager] 好像梦到自己是手机里的人，好神奇啊。。。", shown);
            Assert.Equal(students, string.Join(",", GameManager.Instance.StudentList.Select(s => s.StudentName + s.studentValue.知识)));
            Assert.Equal(2, GameManager.Instance.Timer.Day);
            again.NoErrors();
        }
    }

    [Fact]
    public void ContinueOpensTheMorningOrTheAfterClassScreenOfTheSave()
    {
        string dataDir;
        using (var first = new Play())
        {
            first.Do("call LoadGamePanel.NewGame", "tap", "tap");
            dataDir = first.KeepData();
        }
        using (var morning = new Play(dataDir: dataDir))
        {
            // The two taps pass the morning's lines after Continue.
            string shown = morning.Do("call LoadGamePanel.Continue", "tap", "tap");
            Assert.Contains("[ShortDisplay.Text] 第一年    第1天", shown);
            Assert.Contains("[textManager] 好像梦到自己是手机里的人，好神奇啊。。。", shown);
            Assert.Equal("办公室早晨", GameSceanManager.Instance.CurrentGameScean.PlaceName);
            // A reloaded first morning has its letter unread again, exactly one.
            Assert.Single(DialogeManeger.Instance.TodayLettersStack);
            // The lesson over: the after-class screen saves.
            morning.Do("call UIPanelManager.CLassOver");
            morning.KeepData();
            morning.NoErrors();
        }
        using (var afterClass = new Play(dataDir: dataDir))
        {
            string shown = afterClass.Do("call LoadGamePanel.Continue");
            Assert.Contains("[textManager] 额，好像一不小心打了个盹，刚刚下课呢，现在应该和同学们做点什么课外活动呢？", shown);
            Assert.NotNull(Object.FindObjectOfType<AfterClass>());
            // The after-class save reopens in the classroom place.
            Assert.Equal("教室早晨", GameSceanManager.Instance.CurrentGameScean.PlaceName);
            afterClass.NoErrors();
        }
    }

    [Fact]
    public void YearlyGiftGivesMoneyItemsAndQualityOnceAndAContinueDoesNotGiveItAgain()
    {
        string dataDir;
        using (var first = new Play())
        {
            first.Do("call LoadGamePanel.NewGame");
            dataDir = first.KeepData();
        }
        using (var play = new Play(dataDir: dataDir))
        {
            // As the gift codes set them.
            PlayerPrefs.SetInt("乡村支教", 1);
            PlayerPrefs.SetInt("三好学生", 1);
            string shown = play.Do("call LoadGamePanel.Continue", "tap", "tap");
            // The gift comes before anything else spends money.
            Assert.Contains("[Money] 1000", shown);
            Assert.Equal(3, InventoryManager.Instance.MyInventoryList.Single(i => i.GoodName == "作业本").Amout);
            Assert.Equal(4, InventoryManager.Instance.MyInventoryList.Single(i => i.GoodName == "活动器材").Amout);
            // Each code moves from 1 to 2 once paid, which is what stops it paying twice.
            Assert.Equal(2, PlayerPrefs.GetInt("乡村支教", 0));
            Assert.Equal(2, PlayerPrefs.GetInt("三好学生", 0));
            Assert.All(GameManager.Instance.StudentList, s => Assert.Contains(s.studentQualitise, q => q.QualityName == "三好学生"));
            play.Do("call EveryearRewardPanel.ClosePanel");
            play.KeepData();
            Assert.Null(Object.FindObjectOfType<EveryearRewardPanel>());
            play.NoErrors();
        }
        // The morning save keeps 今年获得物资了, so a continued first morning does not give this year's gift again.
        using (var again = new Play(dataDir: dataDir))
        {
            again.Do("call LoadGamePanel.Continue", "tap", "tap");
            Assert.Equal(1000, Player.Instance.Money);
            Assert.Equal(3, InventoryManager.Instance.MyInventoryList.Single(i => i.GoodName == "作业本").Amout);
            // Single rather than Contains: the quality must not be added a second time.
            Assert.All(GameManager.Instance.StudentList, s => Assert.Single(s.studentQualitise, q => q.QualityName == "三好学生"));
            Assert.Null(Object.FindObjectOfType<EveryearRewardPanel>());
            again.NoErrors();
        }
    }

    [Fact]
    public void ContinueWithTheSaveFileGoneStartsANewGame()
    {
        // The title offers Continue (有存档1) but the save file is gone.
        string dataDir = Path.Combine(Path.GetTempPath(), "game-test-" + System.Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dataDir);
        // Only the flag is written; no gamesave.save exists in the folder.
        File.WriteAllText(Path.Combine(dataDir, "playerprefs.json"), "{\"有存档1\": 1}");
        using var play = new Play(dataDir: dataDir);
        string shown = play.Do("call LoadGamePanel.Continue");
        Assert.Contains("[textManager] 今天是正式成为老师的第一天，要打起精神来啊。", shown);
        // The fallback new game writes its own save.
        Assert.True(File.Exists(Path.Combine(play.DataDir, "gamesave.save")));
        play.NoErrors();
    }
}
