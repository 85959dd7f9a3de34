using System.Linq;
using Xunit;
using static WorldTests;

/// <summary>The school's farm, from the playground after the first lesson.</summary>
public class FarmTests
{
    /// <summary>
    /// Ending the day through the panel, with the taps that clear the night's lines.
    /// </summary>
    static readonly string[] Night = { "call GameManager.ShowDayEndPanel", "call DayEndPanel.Yes", "wait 3", "tap", "tap" };

    /// <summary>
    /// Single throws if the plot is empty or listed twice.
    /// </summary>
    static int Health(int plot) => FarmManager.Instance.farmVegetables.Single(v => v.PosNum == plot).CurrentHealth;

    [Fact]
    public void SeedSownAndWateredGrowsOverTheDaysAndIsHarvested()
    {
        using var play = Playground();
        string shown = play.Do("tap 菜地", "tap", "tap", "tap", "tap", "tap", "tap");
        Assert.Contains("[ShowText] 这里是学校的菜地，从此就属于你啦！", shown);
        Assert.Contains("(获得白菜种子X5)", shown);
        Assert.False(UnityEngine.Object.FindObjectOfType<FarmPanel>().Line3.activeSelf); // until the 菜地 repair
        int points = Player.Instance.ActionPoint;

        shown = play.Do("call FarmPanel.BegginToSeed", "tap", "call SelectOneTypeGoodPanel.ComfirmThis");
        Assert.Contains("[GoodName] 白菜种子", shown);
        Assert.Contains("先选择物品！", shown);
        shown = play.Do("tap ShowGoodPrefabs(Clone)", "call SelectOneTypeGoodPanel.ComfirmThis", "tap FarmVegetableDisplayList0");
        Assert.Contains("[Content] 点击空位种植，体力消耗3点", shown);
        // 5 seeds given, one sown: 4 left.
        Assert.Contains("[GoodAmount] 4", shown);
        // Sowing costs 3 action points.
        Assert.Contains("[ActionPoint] " + (points - 3), shown);
        Assert.Contains("(种植经验+2)", play.Do("call FarmOperatePanel.CloseThis", "tap"));
        shown = play.Do("tap", "call FarmPanel.BegginToWatering", "tap", "tap FarmVegetableDisplayList0", "call FarmOperatePanel.CloseThis", "tap");
        // Watering costs another 3, so 6 in all.
        Assert.Contains("[ActionPoint] " + (points - 6), shown);
        Assert.Contains("(种植经验+1)", shown);
        Assert.Contains("现在还不太会施肥啊", play.Do("tap", "call FarmPanel.BegginToFertilizer"));
        Assert.Equal(4, Play.Amount("白菜种子"));

        // Watered on the first night (5 + 8, a third of 30 at most), then 5 a night until ripe.
        play.Do("tap", "call FarmPanel.LeaveFarm", "tap 去办公室", "tap 信件", "tap envelope", "call LetterPanel.CloesLetterPanel", "tap", "tap");
        int[] growth = new int[5];
        for (int day = 0; day < 5; day++)
        {
            play.Do(Night);
            // Plot 0's health is read after each night.
            growth[day] = Health(0);
        }
        Assert.Equal(new[] { 10, 15, 20, 25, 30 }, growth);

        play.Do("call UIPanelManager.FreeActivity", "tap", "tap LeavePlaceBtn", "tap 菜地");
        Assert.Contains("这白菜已经完全熟透了", play.Do("tap FarmVegetableDisplayList0", "tap"));
        points = Player.Instance.ActionPoint;
        shown = play.Do("call FarmPanel.SelectWipeOutOrHavest", "tap", "tap CenterOptionList0", "tap", "tap FarmVegetableDisplayList0");
        // Harvesting costs 3 action points, like sowing.
        Assert.Contains("[ActionPoint] " + (points - 3), shown);
        Assert.Contains("(种植经验+3)", play.Do("call FarmOperatePanel.CloseThis", "tap"));
        // A harvest yields one or two cabbages.
        Assert.InRange(Play.Amount("白菜"), 1, 2);
        // A harvested plot leaves the list.
        Assert.Empty(FarmManager.Instance.farmVegetables);
        play.Do("tap", "call FarmPanel.LeaveFarm");
        // Leaving the farm returns to the playground.
        Assert.Equal("操场", GameSceanManager.Instance.CurrentGameScean.PlaceName);
        play.NoErrors();
    }
}
