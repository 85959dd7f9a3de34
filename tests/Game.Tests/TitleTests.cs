using System.IO;
using StandIn;
using UnityEngine;
using Xunit;

/// <summary>The title scene, run from the start as a player would.</summary>
public class TitleTests
{
    static LoadGamePanel Title => Object.FindObjectOfType<LoadGamePanel>();
    static bool Shown(Component c) => c.gameObject.activeInHierarchy;
    /// <summary>
    /// Exactly one of continue and new game shows: continue only when a save exists.
    /// </summary>
    static bool ButtonsShown(bool continueGame) =>
        Shown(Title.Logo) && Shown(Title.GameDataBtn) && Shown(Title.ShowRecommandBtn) && Shown(Title.GiftBtn)
        && Shown(Title.GameContinueBtn) == continueGame && Shown(Title.NewGameBegginBtn) == !continueGame;
    /// <summary>
    /// What both the activation key and the gift code get when no network is reachable.
    /// </summary>
    const string Refused = "[Message] 兑换失败！失败原因为:找不到网络";

    [Fact]
    public void OpeningShowsTitleButtonsContinueWithASaveAndTheRestartForm()
    {
        string dir;
        using (var play = new Play())
        {
            Assert.Contains("[Content] 系统异常", play.Output); // the install check: not Android
            Assert.True(ButtonsShown(continueGame: false));
            Assert.Contains("[NewGameBegginBtn.Text] 开始游戏", play.Output);
            // Analytics started (InitYoumeng) and the anti-addiction sign-in (ShowKuaibaoAnti) answered no ban: the game runs on.
            play.Do("wait 2");
            // Quit stays false because the sign-in found no ban. A ban would end the game here.
            Assert.False(Engine.Quit);
            Assert.False(Shown(Title.BlackCover) || Shown(Title.KuaibaoOpening) || Shown(Title.MyOpening) || Shown(Title.protectPanel));
            play.Do("call LoadGamePanel.NewGame");
            Assert.Equal("01-GameScene", Engine.CurrentScene);
            // Kept before disposal, so the next Play finds the save written by the new game.
            dir = play.KeepData();
        }
        using (var play = new Play(dataDir: dir))
        {
            Assert.True(ButtonsShown(continueGame: true));
            Assert.Contains("[GameContinueBtn.Text] 继续游戏", play.Output);
            // Restarting from the game goes back to the title with the restart form. The save is
            // given up.
            play.Do("call LoadGamePanel.Continue", "call GameManager.RestartGame");
            Assert.Equal("02-Main", Engine.CurrentScene);
            Assert.Equal(LoadGameType.RestartPanel, Title.ThisLoadGameType);
            Assert.True(ButtonsShown(continueGame: false)); // the restart gave up the save
            Assert.False(Shown(Title.checkApkInstallPanel));
            play.NoErrors();
        }
    }

    [Fact]
    public void PrivacyAcceptStoresConsentAndAsksPermissionsRejectQuits()
    {
        // A locked start opens with the privacy panel, before the activation panel.
        using (var play = new Play(unlocked: false))
        {
            Assert.True(Shown(Title.protectPanel));
            // Accepting asks for the permissions, the network among them.
            Assert.Contains("android.permission.INTERNET", play.Do("call InformationProtectPanel.Accept"));
            Assert.Equal(1, PlayerPrefs.GetInt("接受信息保护政策"));
            Assert.False(Shown(Title.protectPanel));
            // What stays is the activation panel: the licence check is what brings the title up.
            Assert.True(Title.unlockPanel.activeInHierarchy);
            Assert.False(Shown(Title.NewGameBegginBtn));
            play.NoErrors();
        }
        using (var play = new Play(unlocked: false))
        {
            play.Do("call InformationProtectPanel.Reject");
            Assert.True(Engine.Quit);
            // GetInt gives 0 for a missing key as well, so this only shows consent was not stored
            // as 1.
            Assert.Equal(0, PlayerPrefs.GetInt("接受信息保护政策"));
        }
    }

    [Fact]
    public void ActivationKeyIsRefusedAndTheTitleStaysLocked()
    {
        using var play = new Play(unlocked: false);
        Assert.Contains(Refused, play.Do("type KB2024ABCD", "tap ComfirmButton"));
        // An empty key still goes out and fails on the connection.
        Assert.Contains("Cannot connect to destination host", play.Do("type ", "tap ComfirmButton")); // an empty key
        // The panel still shows the earlier refusal, not the empty key's connection error.
        Assert.Equal("兑换失败！失败原因为:找不到网络", Title.unlockPanel.GetComponent<UnlockPanel>().Message.text);
        Assert.Equal(0, PlayerPrefs.GetInt("激活游戏"));
        Assert.True(Title.unlockPanel.activeInHierarchy);
        Assert.False(Shown(Title.NewGameBegginBtn));
        // While the activation panel covers the title, calls on the parts beneath it are turned
        // away.
        Assert.Contains("the activation panel covers UIAnimation", play.Do("call UIAnimation.FadeOut 0.1"));
        Assert.Contains("the activation panel covers LoadGamePanel", play.Do("call LoadGamePanel.NewGame"));
        // The blocked new game leaves the title scene as it is.
        Assert.Equal("00-Title", StandIn.Engine.CurrentScene);
        play.NoErrors();
    }

    [Fact]
    public void GiftCodeIsRefusedOnTheTitleAndInGame()
    {
        using var play = new Play();
        Assert.Contains(Refused, play.Do("call LoadGamePanel.ShowExchangePanel", "type XCZJ2024", "call ExchangePanel.GetKuaibaoExchange"));
        play.Do("call ExchangePanel.CloseThis");
        Assert.False(Shown(Title.exchangePanel));
        play.Do("call LoadGamePanel.NewGame", "call UIPanelManager.ShowSettingPanel", "call SettingPanel.OpenExchangePanel");
        Assert.Contains(Refused, play.Do("type XCZJ2024", "call ExchangePanel.GetKuaibaoExchangeInGame"));
        // Neither gift's reward was stored.
        Assert.Equal(0, PlayerPrefs.GetInt("乡村支教") + PlayerPrefs.GetInt("三好学生"));
        // The new game's starting 500 is untouched by the refused code.
        Assert.Equal(500, Player.Instance.Money);
        play.NoErrors();
    }

    [Fact]
    public void GameDataShowsTheStatisticsFileAndCountsAPlayedDay()
    {
        using var play = new Play();
        // The file exists on a first start, because it is created when missing.
        Assert.True(File.Exists(Path.Combine(play.DataDir, "gamestatisticsave.save"))); // made when missing
        string shown = play.Do("call LoadGamePanel.ShowGameDataPanel");
        Assert.Contains("[totalDay] 游戏进行总天数：0天", shown);
        Assert.Contains("[中考最高分] 中考最高分：0", shown);
        play.Do("call LoadGamePanel.CloseGameDataPanel");
        Assert.False(Shown(Title.dataPanel));
        // The first morning's save counts the day; the restart form reads the file again.
        play.Do("call LoadGamePanel.NewGame", "call GameManager.RestartGame");
        // From 0 to 1 after the first morning's save.
        Assert.Contains("[totalDay] 游戏进行总天数：1天", play.Do("call LoadGamePanel.ShowGameDataPanel"));
        play.NoErrors();
    }

    [Fact]
    public void LinkButtonsOpenTheirAddresses()
    {
        using var play = new Play();
        // The recommended game opens its download page.
        Assert.Contains("OpenURL https://www.3839.com/a/YOUR_RECOMMENDED_GAME_ID.htm",
            play.Do("call LoadGamePanel.ShowRecommaderGame", "call GameRecommandPanel.GotoDowmload"));
        play.Do("call GameRecommandPanel.CloseThis");
        // The install check's not-Android answer carries no link.
        Assert.Equal("OpenURL", play.Do("call CheckApkInstallPanel.GotoDownload").Trim());
        // Only the version server's answer opens the update panel; no network brings one here.
        Title.updatePanel.SetUpdatePanel(UpdateType.弱更, "发现新版本");
        Assert.Contains("OpenURL https://www.3839.com/a/YOUR_GAME_PAGE_ID.htm", play.Do("call UpdatePanel.GotoUpdate"));
        play.Do("call UpdatePanel.CloseThis");
        Assert.False(Shown(Title.updatePanel) || Shown(Title.gameRecommandPanel));
        play.NoErrors();
    }

    [Fact]
    public void EntryMenuButtonsAskForScenesNotInTheBuild()
    {
        // The scene starts from the menu scene. Its buttons name demo scenes that are not in the
        // build.
        using var play = new Play(scene: "Entry");
        Assert.Contains("Scene 'AnalyticsEntry' couldn't be loaded", play.Do("tap AnalyticsEntry"));
        Assert.Contains("Scene 'PushDemo' couldn't be loaded", play.Do("tap Push"));
        Assert.Contains("Scene 'SocialDemo' couldn't be loaded", play.Do("tap Social"));
        // The failed loads leave the scene where it was.
        Assert.Equal("Entry", Engine.CurrentScene);
        Assert.NotNull(Object.FindObjectOfType<Entry>());
        play.NoErrors();
    }
}
