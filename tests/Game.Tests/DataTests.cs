using Xunit;

/// <summary>The settings data: GameInit runs every loader over the shipped files.</summary>
public class DataTests
{
    [Fact]
    public void NewGameLoadsEverySettingsFile()
    {
        using var play = new Play();
        string shown = play.Do("call LoadGamePanel.NewGame");
        Assert.Contains("[ShortDisplay.Text] 第一年", shown);
        GameManager game = GameManager.Instance;
        ClassEventManager classes = ClassEventManager.Instance;
        Assert.Equal(6, game.StudentList.Count);
        Assert.NotEmpty(game.QualityList);
        Assert.NotEmpty(game.studentTypeList);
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
        play.NoErrors();
    }
}
