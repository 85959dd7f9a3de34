using System.Linq;
using StandIn;
using UnityEngine;
using Xunit;
using static WorldTests;

/// <summary>Repairing the school, the settings panel and the ads.</summary>
public class SettingsTests
{
    /// <summary>
    /// Single throws unless exactly one entry of the type exists, so each repair type must appear
    /// once in the list.
    /// </summary>
    static RepairInfo Repair(RepairType type) => GameManager.Instance.repairInfoList.Single(r => r.repairType == type);

    [Fact]
    public void RepairAfterWorkIsPaidForUntilTheMoneyRunsOutEachEntryItsOwn()
    {
        // Disposing the Play ends the run. Everything below shares one game from the new game
        // onward.
        using var play = new Play();
        play.Do("call LoadGamePanel.NewGame", "wait 3");
        // Each tap moves on one dialogue line. Too few taps leave a line open, and the later taps
        // land on it.
        for (int i = 0; i < 10; i++) play.Do("tap");
        // Before the day's work, the repair button only gives this reminder and charges nothing.
        Assert.Contains("现在先去上课，工作结束后再回来搞这些。", play.Do("tap 修缮"));
        play.Do("tap", "call UIPanelManager.CLassOver");
        for (int i = 0; i < 10; i++) play.Do("tap");
        play.Do("call AfterClass.FreeActivity", "tap", "tap LeavePlaceBtn", "tap 去办公室");

        // A new game starts with 500. The 500 entry is affordable and the 1400 one is not.
        string shown = play.Do("tap 修缮");
        Assert.Contains("[MoneyConsumText] -1400", shown);
        Assert.Contains("[MoneyConsumText] -500", shown);
        // Paying 500 out of 500 leaves exactly 0, and the work still goes through.
        shown = play.Do("tap repairDisplayList2", "tap", "tap");
        Assert.Contains("[Money] 0", shown);
        Assert.Contains("[OnlyShowText] 一段时间后", shown);
        Assert.Contains("请了一些老师傅来翻修学校操场", shown);
        Assert.Contains("你升级了操场，获得奖励：\n同学每日心情+1", shown);
        // Level 2 is what grants the playground's reward. The buff below is its +1.
        Assert.Equal(2, Repair(RepairType.操场).CurrentLevel);
        Assert.Equal(1, Player.Instance.buffValue.同学每日心情增加);

        shown = play.Do("tap ContinueBtn", "tap 修缮");
        Assert.Contains("[MoneyConsumText] -1200", shown);
        // With 0 money the 1200 entry is refused, and the level and the money stay as they were.
        Assert.Contains("额，好像没有那么多资金呢。", play.Do("tap repairDisplayList0"));
        Assert.Equal(1, Repair(RepairType.菜地).CurrentLevel);
        Assert.Equal(0, Player.Instance.Money);

        // With money from the settings' button, the vegetable plot and the classroom, each by its own entry.
        play.Do("tap", "call RepairSchoolPanel.CloseThis", "call UIPanelManager.ShowSettingPanel");
        // One call lifts 500 to 1000, so eight calls from 0 give 4000. That covers both entries
        // bought below.
        for (int i = 0; i < 8; i++) play.Do("call SettingPanel.Add钱");
        play.Do("tap 修缮", "tap repairDisplayList0", "tap", "tap", "tap ContinueBtn");
        Assert.Equal(2, Repair(RepairType.菜地).CurrentLevel);
        Assert.Contains("解锁第一排菜地", Player.Instance.buffValue.开启功能记录);
        play.Do("tap 修缮", "tap repairDisplayList1", "tap", "tap");
        Assert.Equal(2, Repair(RepairType.教室).CurrentLevel);
        Assert.Equal(1, Player.Instance.buffValue.教学知识获取);
        // The farm's third row is open to sow; the fourth stays locked.
        play.Do("tap ContinueBtn", "tap 信件", "tap envelope", "call LetterPanel.CloesLetterPanel", "tap", "tap");
        play.Do("tap LeavePlaceBtn", "tap 菜地", "tap", "tap", "tap", "tap", "tap", "tap");
        FarmPanel farm = Object.FindObjectOfType<FarmPanel>();
        // Raising the plot opens row three. Row four keeps its lock and stays hidden.
        Assert.True(farm.Line3.activeSelf && farm.Line4Lock.activeSelf && !farm.Line4.activeSelf);
        play.Do("call FarmPanel.BegginToSeed", "tap", "tap ShowGoodPrefabs(Clone)", "call SelectOneTypeGoodPanel.ComfirmThis", "tap FarmVegetableDisplayList6");
        // Checked by position, not by list index, so other plants do not move the check.
        Assert.Contains(FarmManager.Instance.farmVegetables, v => v.PosNum == 6);
        play.NoErrors();
    }

    [Fact]
    public void SoundStaysOffAcrossARestartOfTheProgramAndRestartingReturnsToTheTitle()
    {
        string dataDir;
        using (var play = new Play())
        {
            // The data directory outlives the first Play, so the second one reopens the same
            // prefs.
            dataDir = play.KeepData();
            play.Do("call LoadGamePanel.NewGame", "wait 3", "call UIPanelManager.ShowSettingPanel");
            Assert.True(Object.FindObjectOfType<SettingPanel>().toggle.isOn);
            // The toggle is flipped first, because SetSoundMute acts on its new state. Then 0 is
            // stored for off.
            play.Do("tap toggle", "call SettingPanel.SetSoundMute");
            Assert.Equal(0, PlayerPrefs.GetInt("音效"));
            Assert.True(SoundManager.Instance.Sound_Source.mute);

            string shown = play.Do("call SettingPanel.Add教学", "call SettingPanel.Add种田", "call SettingPanel.Add钓鱼", "call SettingPanel.Add厨艺",
                "call SettingPanel.Add钱", "call SettingPanel.Add名", "call SettingPanel.Add体力");
            // One call of Add钱 takes the starting 500 to 1000.
            Assert.Contains("[Money] 1000", shown);
            Assert.All(Player.Instance.playerProperties, p => Assert.Equal(2, p.CurrentLevel));
            Assert.Equal(30, Player.Instance.Fame);
            Assert.Equal(100, Player.Instance.ActionPoint);

            // The restart takes two confirmations. RestartRight asks again, and only RestartLeft
            // goes through.
            shown = play.Do("call SettingPanel.SetRestartGame");
            Assert.Contains("[RestartContent] 重开游戏会丢失目前的所有进度，确定嘛？", shown);
            Assert.Contains("[RestartContent] 真的确定？", play.Do("tap RestartRight"));
            play.Do("tap RestartLeft", "wait 3");
            Assert.Equal("02-Main", Engine.CurrentScene);
            // The restart removes the save, so the title offers a new game instead of continue.
            Assert.False(GameManager.Check有存档());
            Assert.True(Object.FindObjectOfType<LoadGamePanel>().NewGameBegginBtn.gameObject.activeInHierarchy);
            play.NoErrors();
        }
        // The mute setting is kept in prefs, not in the save, so it outlasts the restart that
        // removed the save.
        using (var again = new Play(dataDir: dataDir))
        {
            again.Do("call LoadGamePanel.NewGame", "wait 3");
            Assert.True(SoundManager.Instance.Sound_Source.mute);
            again.Do("call UIPanelManager.ShowSettingPanel");
            // The toggle opens showing the stored state, off here.
            Assert.False(Object.FindObjectOfType<SettingPanel>().toggle.isOn);
            again.Do("tap toggle", "call SettingPanel.SetSoundMute");
            Assert.Equal(1, PlayerPrefs.GetInt("音效"));
            Assert.False(SoundManager.Instance.Sound_Source.mute);
            again.NoErrors();
        }
    }

    [Fact]
    public void AdsAskedForFindNoAdGrantNothingAndTheirButtonsComeBackEachDay()
    {
        using var play = Playground();
        Assert.True(GameManager.Instance.ActionPointAdsBtn.activeInHierarchy);
        int points = Player.Instance.ActionPoint;
        // No ad is ever available here, so the reward error shows and action points stay
        // unchanged.
        Assert.Contains("[MessageTextPrefabs(Clone)] OnRewardError: no ad to show", play.Do("call AdsButton.ClickAdsBtn"));
        Assert.Equal(points, Player.Instance.ActionPoint);

        play.Do("tap 菜地", "tap", "tap", "tap", "tap", "tap", "tap", "call FarmPanel.BegginToSeed", "tap", "tap ShowGoodPrefabs(Clone)",
            "call SelectOneTypeGoodPanel.ComfirmThis", "tap FarmVegetableDisplayList0", "call FarmOperatePanel.CloseThis", "tap", "tap");
        Assert.True(Object.FindObjectOfType<FarmPanel>().FarmAdsBtn.activeInHierarchy);
        Assert.Contains("OnRewardError: no ad to show", play.Do("call FarmPanel.ShowFarmAds"));
        // The plant gains no health: the fast grow is only given by a watched ad.
        Assert.Equal(0, FarmManager.Instance.farmVegetables[0].CurrentHealth);
        // The failed ad leaves the offer standing.
        Assert.True(GameManager.Instance.isFastGrowAdsAppear);

        play.Do("call FarmPanel.LeaveFarm", "tap 去办公室", "tap 信件", "tap envelope", "call LetterPanel.CloesLetterPanel", "tap", "tap",
            "call GameManager.ShowDayEndPanel", "call DayEndPanel.Yes", "wait 3", "tap", "tap");
        Assert.Equal(2, GameManager.Instance.Timer.Day);
        // On the new day the button stays hidden until free time begins.
        Assert.False(GameManager.Instance.ActionPointAdsBtn.activeInHierarchy);
        play.Do("call UIPanelManager.FreeActivity", "tap");
        Assert.True(GameManager.Instance.ActionPointAdsBtn.activeInHierarchy);
        Assert.True(GameManager.Instance.isActionPointAdsAppear);
        play.NoErrors();
    }
}
