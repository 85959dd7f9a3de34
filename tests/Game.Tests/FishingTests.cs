using Xunit;
using static WorldTests;

/// <summary>Fishing at the lake, with bait bought at the grocery.</summary>
public class FishingTests
{
    /// <summary>The lake's 钓鱼 option paid, the bait chosen, the cast (a tap on the strength bar, after it ran that long) and the bite read.</summary>
    static string Cast(Play play, float bar) =>
        play.Do("tap 钓鱼", "tap", "tap CenterOptionList0", "tap ShowGoodPrefabs(Clone)", "call SelectOneTypeGoodPanel.ComfirmThis", "tap", "wait " + bar, "tap", "tap", "tap");

    /// <summary>The hook let go after waiting for the fish; it sinks to the fish and comes up again.</summary>
    static string Hook(Play play, int wait) => play.Do("wait " + wait, "tap", "wait 140");

    [Fact]
    public void TripsEndWithAFishThenWithRubbishWhoseAdGrantsNothingThenTooTiredToFish()
    {
        using var play = Playground();
        Travel(play, "集市");
        Talk(play, "杂货店", 0);
        // Two buys, one bait for each of the two casts below.
        play.Do("tap 普通鱼饵", "call InventoryDisplay.DoInventoryOperationSingleTime", "call InventoryDisplay.DoInventoryOperationSingleTime",
            "call InventoryDisplay.CloseAndDestroyInventory", "wait 1");
        Travel(play, "湖边");
        int points = Player.Instance.ActionPoint;

        string shown = Cast(play, 0);
        // Each cast costs 15 action points; the second brings the total to 30.
        Assert.Contains("[ActionPoint] " + (points - 15), shown);
        Assert.Contains("[PanelTitle] 选择鱼饵", shown);
        Assert.Contains("[ShowResultText] 一般般！", shown);
        Assert.Contains("好像有鱼儿上钩啦！", shown);
        // Letting go after 150 lands a fish; after 60 it brings up rubbish.
        shown = Hook(play, 150);
        Assert.Contains("[ShowResultText] 哇！成功！", shown);
        Assert.Contains("[Title] 恭喜！", shown);
        Assert.Contains("[FishNameText] " + FishingManager.Instance.GetCurrentFishName(), shown);
        string fish = FishingManager.Instance.CurrentFish;
        // The weight is the part of the fish's id after '：'.
        Assert.Contains("[FishWeightText] 重" + fish.Split('：')[1] + "Kg", shown);
        Assert.Contains(InventoryManager.Instance.MyInventoryList, i => i.GoodName == fish);
        shown = play.Do("call ShowFishPanel.Continue", "tap");
        Assert.Matches(@"\[textManager\] .*" + FishingManager.Instance.GetCurrentFishName(), shown);
        Assert.Matches(@"\(钓鱼经验\+\d+\)", shown);

        play.Do("tap");
        Assert.Contains("[ShowResultText] 不给力！", Cast(play, 0.5f));
        shown = Hook(play, 60);
        Assert.Contains("[Title] 额。。。", shown);
        Assert.Contains("[FishNameText] 一堆垃圾", shown);
        // The ad fails, so watching it grants nothing.
        Assert.Contains("OnRewardError", play.Do("call ShowFishPanel.ShowGainFishAds"));
        Assert.Matches(@"\[textManager\] .*垃圾", play.Do("call ShowFishPanel.Continue"));
        // Both baits were used up by the two casts.
        Assert.Equal(0, Play.Amount("普通鱼饵"));
        Assert.Equal(points - 30, Player.Instance.ActionPoint);

        play.Do("tap");
        Travel(play, "集市");
        Travel(play, "湖边");
        points = Player.Instance.ActionPoint;
        // The trips leave fewer than the 15 points a cast needs.
        Assert.InRange(points, 0, 14);
        Assert.Contains("体力不足啦！", play.Do("tap 钓鱼", "tap", "tap CenterOptionList0"));
        // The refusal spends nothing and opens no bait choice.
        Assert.Equal(points, Player.Instance.ActionPoint);
        Assert.Null(UnityEngine.Object.FindObjectOfType<SelectOneTypeGoodPanel>());
        play.NoErrors();
    }
}
