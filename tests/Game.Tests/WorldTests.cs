using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Travel, world objects, characters and pickups, from the playground after the first lesson.</summary>
public class WorldTests
{
    /// <summary>A new game's first lesson over, free time, then out of the classroom onto the playground.</summary>
    internal static Play Playground()
    {
        var play = Play.AfterFirstLesson();
        // The tap closes the free-time line. LeavePlaceBtn then leads from the classroom to the
        // playground.
        play.Do("call AfterClass.FreeActivity", "tap", "tap LeavePlaceBtn");
        return play;
    }

    /// <summary>The map from an outside place: the place picked, then 出发.</summary>
    internal static string Travel(Play play, string place) => play.Do("tap LeavePlaceBtn", "tap " + place, "call MapPanel.GoThere", "wait 2");

    /// <summary>A tap on a world object, its lines read, then the option picked.</summary>
    internal static string Talk(Play play, string icon, int option) => play.Do("tap " + icon, "tap", "tap worldOptionDisplaysList" + option, "wait 2");


    static string Place => GameSceanManager.Instance.CurrentGameScean.PlaceName;

    /// <summary>The day's roll as CharacterManager.DetaimineTodayCharacterStat makes it for a request: the Delegate state, whose method posts the note and the request.</summary>
    static void Posts(Play play, string character, string stat)
    {
        Character c = CharacterManager.Instance.GetCharacter(character);
        // First throws when the place lists no state of that name.
        c.CurrentCharacterStat = c.CharacterMainPlace.CharacterStatList.First(s => s.StatName == stat);
        // statMode is text with the method name after the full-width colon. Without that colon the
        // index throws. Invoke with delay 0 runs the method on the next frame.
        CharacterManager.Instance.Invoke(c.CurrentCharacterStat.statMode.Split('：')[1], 0);
        // The short wait lets the invoked method run and post the note and the request.
        play.Do("wait 0.1");
    }

    [Fact]
    public void TravelToEachPlaceOfTheMapCostsActionPointsByDistance()
    {
        using var play = Playground();
        Assert.Equal("操场", Place);
        string shown = play.Do("tap LeavePlaceBtn", "tap 田野");
        Assert.Contains("[CurrentTransportation] 当前交通工具：步行", shown);
        Assert.Contains("[ActionPointRequireText.Text] -7", shown);
        int points = 100;
        // Walking costs 7+14+18+21+18+11 = 89, so 100 falls to 11.
        foreach (var (place, cost) in new[] { ("田野", 7), ("印刷厂", 14), ("湖边", 18), ("山脚", 21), ("集市", 18), ("操场", 11) })
        {
            // The map was already opened on 田野 above, so the first leg only sets out.
            shown = place == "田野" ? play.Do("call MapPanel.GoThere", "wait 2") : Travel(play, place);
            points -= cost;
            Assert.Contains("[PlaceDisplayText] " + place, shown);
            Assert.Contains("[ActionPoint] " + points, shown);
            Assert.Equal(place, Place);
        }
        shown = play.Do("tap 去教室", "wait 1");
        Assert.Contains("[PlaceDisplayText] 教室", shown);
        // The classroom is entered and left for no points: 11 remains.
        shown = play.Do("tap LeavePlaceBtn", "wait 1");
        Assert.Equal("操场", Place);
        Assert.Equal(11, Player.Instance.ActionPoint);
        play.NoErrors();
    }

    [Fact]
    public void ARequestHandedInAndTheBondRaisedAfterTheMarketAndTheBike()
    {
        // A system whose numbers take a decimal comma: the settings' decimals read as written.
        CultureInfo.CurrentCulture = new CultureInfo("fr-FR");
        using var play = Playground();
        Posts(play, "陶老", "要肉");
        // Need is "good：count". Single requires exactly one request today.
        string[] need = CharacterManager.Instance.TodayDelegate.Single().Need.Split('：');
        Travel(play, "集市");
        Talk(play, "肉铺", 0);
        // One purchase per unit asked for, parsed from the request.
        for (int i = 0; i < int.Parse(need[1]); i++) play.Do("tap " + need[0], "call InventoryDisplay.DoInventoryOperationSingleTime");
        play.Do("call InventoryDisplay.CloseAndDestroyInventory", "wait 1");

        string shown = Talk(play, "修车人", 0);
        Assert.Contains("哈哈哈，真是太好了，来来来。从此这部车就归你啦。真是解脱啊。", shown);
        shown = play.Do("tap", "tap ContinueBtn", "tap 修车人", "tap");
        Assert.Contains("[textManager] 那辆车骑着还顺手吧？坏了随时来找我修。", shown);
        Assert.True(InventoryManager.Instance.ContainInventory("老旧自行车"));

        int money = Player.Instance.Money;
        shown = play.Do("tap LeavePlaceBtn", "tap 山脚");
        // The bike lowers the walking cost by 30%. With no bike this leg would cost more.
        Assert.Contains("[CurrentTransportation] 当前交通工具：二手自行车，行动力消耗减少-30%", shown);
        Assert.Contains("[ActionPointRequireText.Text] -13", shown);
        play.Do("call MapPanel.GoThere", "wait 2");
        shown = Talk(play, "陶老要肉", 0) + play.Do("tap", "tap");
        Assert.Contains("[NPCName] 陶老", shown);
        Assert.Contains("这些新鲜的肉真是娇艳欲滴", shown);
        Assert.Contains("名声+15", shown);
        Assert.Contains("好感度增加+8", shown);
        // Handing in the request takes every unit asked for.
        Assert.Equal(0, Play.Amount(need[0]));
        Assert.Equal(15, Player.Instance.Fame);
        Character tao = CharacterManager.Instance.GetCharacter("陶老");
        Assert.Equal(8, tao.GetRelationship);

        // What earlier days' talks and gifts would have left: the bond at its cap, fame enough.
        tao.GainRelationship(22);
        Player.Instance.GainFame(5);
        shown = play.Do("tap 陶老要肉", "tap", "tap ContinueBtn");
        Assert.Contains("[OptionDescitpText] 增进感情", shown);
        shown = play.Do("tap worldOptionDisplaysList0", "tap", "tap ContinueBtn");
        Assert.Contains("这本旧教案跟了我半辈子", shown);
        Assert.Equal(1, tao.CharacterFetters.CurrentLevel);
        Assert.True(InventoryManager.Instance.ContainInventory("旧教案"));
        // Money as it was after the market: the bike and the bond cost nothing.
        Assert.Equal(money, Player.Instance.Money);
        play.NoErrors();
    }

    [Fact]
    public void IconsOfTheOfficePlaygroundAndLakeOpenTheirViews()
    {
        using var play = Playground();
        play.Do("tap 去办公室", "wait 1");
        play.Do("tap 学生档案");
        Assert.NotNull(Object.FindObjectOfType<StudentInfoPanel>());
        play.Do("tap 毕业生");
        Assert.NotNull(Object.FindObjectOfType<GraduateStudentPanel>());
        play.Do("tap 信件");
        Assert.NotNull(Object.FindObjectOfType<LetterPanel>());
        play.Do("tap 猫", "tap", "tap worldOptionDisplaysList0", "tap");
        // Petting the cat sets the day's flag, so the check gives false.
        Assert.False(GameManager.Instance.CheckGlobalTime(GlobalString.撸过猫了, 1));

        play.Do("tap LeavePlaceBtn", "wait 1", "tap 菜地", "wait 1");
        Assert.NotNull(Object.FindObjectOfType<FarmPanel>());
        play.Do("call FarmPanel.LeaveFarm", "wait 2");
        Travel(play, "湖边");
        string shown = play.Do("tap 钓鱼", "tap", "tap CenterOptionList0");
        Assert.Contains("[PanelTitle] 选择鱼饵", shown);
        Assert.Equal(100 - 10 - 15, Player.Instance.ActionPoint);
        play.NoErrors();
    }

    [Fact]
    public void APickupAtTheLakeTakenForActionPoints()
    {
        using var play = Playground();
        Travel(play, "湖边");
        string shown = play.Do("tap 湖边拾取", "tap", "tap");
        // Today's find at the lake is one of its two, drawn by the day's dice.
        var (good, cost) = shown.Contains("[OPtionCOntent] 挖蚯蚓") ? ("蚯蚓", 5) : ("泥鳅", 10);
        Assert.Contains("[ActionConsumText.Text] " + cost, shown);
        shown = play.Do("tap CenterOptionList0", "tap", "tap");
        // Arriving at the lake left 90.
        Assert.Contains("[ActionPoint] " + (90 - cost), shown);
        Assert.Contains($"获得{good}X1", shown);
        Assert.Equal(1, Play.Amount(good));
        Assert.Null(GameObject.Find("湖边拾取"));
        Travel(play, "集市");
        Travel(play, "湖边");
        // Once taken, the pickup stays gone for the day, even after leaving and coming back.
        Assert.Null(GameObject.Find("湖边拾取"));
        play.NoErrors();
    }

    [Fact]
    public void WorldRefusals()
    {
        using var play = Playground();
        Travel(play, "湖边");
        // 4 is below 5, the cheaper of the lake's two finds.
        Player.Instance.ActionPoint = 4;
        string shown = play.Do("tap 湖边拾取", "tap", "tap", "tap CenterOptionList0", "tap");
        Assert.Contains("体力不足啦！", shown);
        Assert.Equal(0, Play.Amount("蚯蚓"));
        shown = Talk(play, "老张钓鱼", 0);
        Assert.Contains("体力不足啦！", shown);
        Assert.Equal(0, CharacterManager.Instance.GetCharacter("老张").GetRelationship);
        shown = Travel(play, "集市");
        Assert.Contains("体力不足啦！", shown);
        // A refused trip leaves the player where they were, with the map still open.
        Assert.Equal("湖边", Place);

        // The map left open by the refused trip must be closed before the next taps.
        play.Do("call MapPanel.CloseAndDestroy", "wait 1");
        Posts(play, "老张", "要鱼饵");
        // The bond at its cap from earlier days, but no fame yet.
        CharacterManager.Instance.GetCharacter("老张").GainRelationship(30);
        Player.Instance.ActionPoint = 100;
        shown = Travel(play, "集市") + Travel(play, "湖边") + play.Do("tap 老张要鱼饵", "tap", "tap ContinueBtn", "tap worldOptionDisplaysList1");
        Assert.Contains("[OptionNeedText] 需要名声大于20", shown);
        Assert.Contains("额，好像身上没有老张想要的东西啊。", shown);
        shown = play.Do("tap", "tap") + Talk(play, "老张要鱼饵", 0);
        Assert.Contains("反正需要名声大于20才能做这件事。", shown);
        Assert.Equal(0, CharacterManager.Instance.GetCharacter("老张").CharacterFetters.CurrentLevel);

        // 300 is below the bike's price.
        Player.Instance.Money = 300;
        play.Do("tap");
        Travel(play, "集市");
        shown = Talk(play, "修车人", 0);
        Assert.Contains("现金不足啦！", shown);
        Assert.False(InventoryManager.Instance.ContainInventory("老旧自行车"));
        play.NoErrors();
    }
}
