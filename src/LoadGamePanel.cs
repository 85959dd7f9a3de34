/*
 * Runs the title screen. The start variant switches off the Unity Analytics flags, loads or
 * creates the statistics save, checks the app install and the remote version, plays two intro
 * fades, then opens the policy and activation panels or fades in the menu. The restart variant
 * only loads statistics and fades the menu in. The menu shows Continue when GameManager reports a
 * save and New Game otherwise. Both buttons set GameManager's begin type, fade the music and the
 * screen, then load the game scene asynchronously.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using System.Text;
using System.IO;
using Umeng;
using com.m3839.unity.anti_addiction;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;

public class LoadGamePanel : MonoBehaviour
{
    /// <summary>
    /// StartPanel selects the full launch sequence in Start; any other value takes the short
    /// restart path.
    /// </summary>
    public LoadGameType ThisLoadGameType;

    public UIAnimation NewGameBegginBtn;
    public UIAnimation GameContinueBtn;
    public UIAnimation GameDataBtn;
    public UIAnimation Logo;
    public UIAnimation GiftBtn;
    public UIAnimation ShowRecommandBtn;
    public UIAnimation KuaibaoOpening;
    public UIAnimation MyOpening;

    public ExchangePanel exchangePanel;

    public AudioSource audioSource;
    public AudioSource Sound;
    public UIAnimation BlackCover;
    public GameDataPanel dataPanel;
    public GameObject unlockPanel;
    public UpdatePanel updatePanel;
    public CheckApkInstallPanel checkApkInstallPanel;
    public GameRecommandPanel gameRecommandPanel;
    public InformationProtectPanel protectPanel;

    /// <summary>
    /// Loaded or created by LoadGameStatistic on both Start paths, and later passed to the data
    /// panel by ShowGameDataPanel.
    /// </summary>
    private GameStatisticSaver gameStatisticSaver;

    private void Start()
    {
        if (ThisLoadGameType == LoadGameType.StartPanel)
        {
            UnityEngine.Analytics.Analytics.enabled = false;
            UnityEngine.Analytics.Analytics.deviceStatsEnabled = false;
            UnityEngine.Analytics.Analytics.initializeOnStartup = false;
            UnityEngine.Analytics.Analytics.limitUserTracking = false;
            UnityEngine.Analytics.PerformanceReporting.enabled = false;
            LoadGameStatistic();
            // This check starts now, and ShowKuaibaoOpening later starts a second run of it and
            // waits for that run to finish.
            StartCoroutine(CheckVersionAndCheckApkInstall());
            // The black cover starts visible so that the intros and panels fade from black.
            // ShowLoadGamePanelAni or InitInfoProtectPanel fades it out later.
            BlackCover.gameObject.SetActive(true);
            Application.targetFrameRate = 60;
            StartCoroutine(ShowKuaibaoOpening());
            InitYoumeng();
        }
        else
        {
            LoadGameStatistic();
            StartCoroutine(ShowRestartPanel());
        }
    }

    private IEnumerator ShowRestartPanel()
    {
        // Each fade is yielded, so the logo and the buttons appear one after another, 0.5 s apart.
        audioSource.Play();
        yield return StartCoroutine(Logo.FadeIn(0.5f));
        if (GameManager.Check有存档())
        {
            yield return StartCoroutine(GameContinueBtn.FadeIn(0.5f));
        }
        else
        {
            yield return StartCoroutine(NewGameBegginBtn.FadeIn(0.5f));
        }
        yield return StartCoroutine(GameDataBtn.FadeIn(0.5f));
        yield return StartCoroutine(ShowRecommandBtn.FadeIn(0.5f));
        yield return StartCoroutine(GiftBtn.FadeIn(0.5f));
    }

    private IEnumerator ShowKuaibaoOpening()
    {
        yield return StartCoroutine(KuaibaoOpening.FadeInAndOut(0.5f, 0.75f));
        yield return StartCoroutine(MyOpening.FadeInAndOut(0.5f, 0.75f));
        // The menu flow begins only after both intro fades and the version check finish. That
        // check may already have opened the install or update panel.
        yield return StartCoroutine(CheckVersionAndCheckApkInstall());
        try
        {
            audioSource.Play();
            InitInfoProtectPanel();


        }
        catch
        {
            // If playing the music or setting up the panels throws, the menu is shown at once
            // without any fades.
            ShowLoadGamePanelImi();
        }
    }

    private void InitInfoProtectPanel()
    {
        // Both PlayerPrefs flags default to 0 when never saved. On a first launch, both the policy
        // panel and the activation panel open and only the cover fades out. The animated menu
        // plays only when both flags are 1.
        int InfoProtected = PlayerPrefs.GetInt("接受信息保护政策", 0);
        if (InfoProtected == 0)
        {
            protectPanel.gameObject.SetActive(true);
        }
        int Unlocked = PlayerPrefs.GetInt("激活游戏", 0);
        if (Unlocked == 0)
        {
            unlockPanel.SetActive(true);
            unlockPanel.GetComponent<UnlockPanel>().SetUnlockPanel();
        }
        if (Unlocked == 1 && InfoProtected == 1)
        {
            StartCoroutine(ShowLoadGamePanelAni());
        }
        else
        {
            StartCoroutine(BlackCover.FadeOut(0.5f));
        }
    }

    private void InitUnlockPanel()
    {
        // Opens the activation panel when activation is not recorded; otherwise goes straight to
        // the animated menu.
        if (PlayerPrefs.GetInt("激活游戏", 0) == 0)
        {
            StartCoroutine(ShowIniUnlockPanel());
        }
        else
        {
            StartCoroutine(ShowLoadGamePanelAni());
        }
    }

    public void UnlockSucess()
    {
        StartCoroutine(DoUnlockSucess());
    }

    private IEnumerator DoUnlockSucess()
    {
        // Starts the anti-addiction SDK and fades the menu in, but leaves the black cover alone.
        // InitInfoProtectPanel or ShowIniUnlockPanel has already faded the cover out while
        // activation was pending.
        ShowKuaibaoAnti();
        yield return StartCoroutine(Logo.FadeIn(0.5f));
        if (GameManager.Check有存档())
        {
            yield return StartCoroutine(GameContinueBtn.FadeIn(0.5f));
        }
        else
        {
            yield return StartCoroutine(NewGameBegginBtn.FadeIn(0.5f));
        }
        yield return StartCoroutine(GameDataBtn.FadeIn(0.5f));
        yield return StartCoroutine(ShowRecommandBtn.FadeIn(0.5f));
        yield return StartCoroutine(GiftBtn.FadeIn(0.5f));
    }

    private void InitYoumeng()
    {
        // Two analytics sessions are started on the same channel, each with a different app key.
        Umeng.Analytics.StartWithAppKeyAndChannelId("YOUR_UMENG_ENTER_GAME_APPKEY", "Android");
        Umeng.Analytics.StartWithAppKeyAndChannelId("YOUR_UMENG_UNLOCK_GAME_APPKEY", "Android");
    }

    private void ShowKuaibaoAnti()
    {
        // 游戏防沉迷配置
        HykbFcmSDKConfig config = new HykbFcmSDKConfig.Builder().SetNormalPlayTime(1.5f)
                    .SetHolidayPlayTime(1.5f)
                    .SetNightStartTime(22)
                    .SetNightEndTime(8)
                    .SetDefaultPassword("YOUR_DEFAULT_PASSWORD")
                    .SetContact("support@game.example")
                    .Build();

        // The SDK is set to 1.5 hours of play on normal days and holidays, with a night window
        // from 22 to 8. An init result of account ban quits the application, and every other code
        // is ignored.
        HykbFcmSDK.GetInstance().InitSDK(config, (code, msg) =>
        {
            switch (code)
            {
                case Code.CODE_INIT_ACCOUNT_BAN:
                    Application.Quit();
                    break;
                case Code.CODE_INIT_ANTI_ADDICTION:
                    break;
                default:
                    break;
            }
        });
    }

    private IEnumerator ShowIniUnlockPanel()
    {
        unlockPanel.SetActive(true);
        unlockPanel.GetComponent<UnlockPanel>().SetUnlockPanel();
        yield return StartCoroutine(BlackCover.FadeOut(0.5f));
    }

    private void ShowLoadGamePanelImi()
    {
        BlackCover.gameObject.SetActive(false);
        Logo.gameObject.SetActive(true);
        if (GameManager.Check有存档())
        {
            GameContinueBtn.gameObject.SetActive(true);
        }
        else
        {
            NewGameBegginBtn.gameObject.SetActive(true);
        }
        GameDataBtn.gameObject.SetActive(true);
        ShowRecommandBtn.gameObject.SetActive(true);
        GiftBtn.gameObject.SetActive(true);
    }

    public IEnumerator ShowLoadGamePanelAni()
    {
        ShowKuaibaoAnti();
        // The cover fades before the logo, so this path suits the case where the cover is still up
        // after the intros.
        yield return StartCoroutine(BlackCover.FadeOut(0.5f));
        yield return StartCoroutine(Logo.FadeIn(0.5f));
        if (GameManager.Check有存档())
        {
            yield return StartCoroutine(GameContinueBtn.FadeIn(0.5f));
        }
        else
        {
            yield return StartCoroutine(NewGameBegginBtn.FadeIn(0.5f));
        }
        yield return StartCoroutine(GameDataBtn.FadeIn(0.5f));
        yield return StartCoroutine(ShowRecommandBtn.FadeIn(0.5f));
        yield return StartCoroutine(GiftBtn.FadeIn(0.5f));
    }

    public void ShowExchangePanel()
    {
        exchangePanel.ShowThis();
    }



    public void NewGame()
    {
        PlayComfirmSound();
        // Held in GameManager's static field, so the value survives the scene change that Load
        // starts.
        GameManager.CurrenGameBegginType = GameBegginType.NewGame;
        StartCoroutine(Load());
    }

    public void Continue()
    {
        PlayComfirmSound();
        GameManager.CurrenGameBegginType = GameBegginType.LoadGame;
        StartCoroutine(Load());
    }

    IEnumerator MusicFadeOut()
    {
        // Volume drops by the frame time on each frame, so a source at full volume reaches 0 in
        // about one second. It is then clamped to 0 and the coroutine stops.
        while (audioSource.volume >= 0.0f)
        {
            audioSource.volume -= Time.deltaTime;
            if (audioSource.volume <= 0.0f)
            {
                audioSource.volume = 0.0f;
                yield break;
            }
            yield return null;
        }
    }

    IEnumerator Load()
    {
        StartCoroutine(MusicFadeOut());
        // The music fade runs alongside this one; the fade to black is awaited before loading
        // begins.
        yield return StartCoroutine(BlackCover.GetComponent<UIAnimation>().FadeIn(0.5f));

        int nDisPlayProgress = 0;
        float progress = 0;
        AsyncOperation async = SceneManager.LoadSceneAsync("01-GameScene");
        // Activation is held back until allowSceneActivation is set below. While activation is
        // held, Unity's async progress stops at 0.9, which is why the loop waits for 0.9 rather
        // than 1.
        async.allowSceneActivation = false;
        while (async.progress < 0.9f)
        {
            progress = (int)(async.progress * 100);
            // The counter rises by one per frame towards the current percentage, so reaching 100
            // takes at least 100 frames even if loading is instant.
            while (nDisPlayProgress < progress)
            {
                ++nDisPlayProgress;
                yield return new WaitForEndOfFrame();
            }
            yield return null;
        }
        progress = 100;
        while (nDisPlayProgress < progress)
        {
            ++nDisPlayProgress;
            yield return new WaitForEndOfFrame();
        }
        async.allowSceneActivation = true;
    }

    public void LoadGameStatistic()
    {
        // 加载游戏统计数据

        if (File.Exists(Application.persistentDataPath + "/gamestatisticsave.save"))
        {
            // An existing save is deserialized with BinaryFormatter, and the cast throws if the
            // file does not hold a GameStatisticSaver.
            BinaryFormatter bf = new BinaryFormatter();
            FileStream fileStream = File.Open(Application.persistentDataPath + "/gamestatisticsave.save", FileMode.Open);
            gameStatisticSaver = (GameStatisticSaver)bf.Deserialize(fileStream);
            fileStream.Close();
        }
        else
        {
            // With no save yet, a fresh GameStatisticSaver is written at once, so the next launch
            // finds the file.
            gameStatisticSaver = new GameStatisticSaver();
            BinaryFormatter bf = new BinaryFormatter();
            FileStream fileStream = File.Create(Application.persistentDataPath + "/gamestatisticsave.save");
            bf.Serialize(fileStream, gameStatisticSaver);
            fileStream.Close();
        }
    }

    public void PlayComfirmSound()
    {
        // The clip is loaded from Resources on every click and played at volume 0.4.
        AudioClip key = Resources.Load<AudioClip>("Sounds/按钮2");
        Sound.volume = 0.4f;
        Sound.PlayOneShot(key);
    }

    public void ShowGameDataPanel()
    {
        PlayComfirmSound();
        this.dataPanel.SetGameDataPanel(this.gameStatisticSaver);
    }

    public void CloseGameDataPanel()
    {
        PlayComfirmSound();
        this.dataPanel.FadeOut();
    }

    private string UserMd5(string str)
    {
        StringBuilder hex = new StringBuilder();
        MD5 md5 = MD5.Create();//实例化一个md5对像
                               // 加密后是一个字节类型的数组，这里要注意编码UTF8/Unicode等的选择　
        byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(str));

        for (int i = 0; i < hash.Length; i++)
        {
            // Each hash byte becomes two hex digits, giving a 32-character MD5 string that is
            // lowercased at the end.
            hex.Append(hash[i].ToString("X2"));

        }

        return hex.ToString().ToLower();
    }

    private IEnumerator CheckVersionAndCheckApkInstall()
    {
        AppCheck.CheckApkInstallResult result = AppCheck.CheckApkInstall.checkIsInstall("YOUR_GAME_ID");
        // If the install check returns an unexpected status or a not-installed error, its panel is
        // shown and the version request is skipped.
        if (result.status == AppCheck.Status.UnExpected || result.status == AppCheck.Status.NotInstallError)
        {
            checkApkInstallPanel.SetCheckApkPanel(result);
            yield break;
        }

        DateTime dt = DateTime.Now;
        dt = dt.ToUniversalTime();
        // ts is whole seconds: the UTC tick count minus a fixed tick offset, divided by 10,000,000
        // ticks per second.
        string ts = ((dt.Ticks - 621355968000000000) / 10000000).ToString();
        var formData = new WWWForm();
        formData.AddField("gameid", "YOUR_GAME_ID");
        formData.AddField("ac", "readgameversion");
        formData.AddField("ts", ts);
        // The token is the MD5 of a fixed string, the timestamp and a trailing "|", so it changes
        // every second.
        formData.AddField("token", UserMd5("YOUR_TOKEN_SECRET" + ts + "|"));
        var webRequest = UnityWebRequest.Post("https://huodong3.3839.com/hykb/gave/api/ApiGameActionV2.php", formData);
        var down = new DownloadHandlerBuffer();

        webRequest.downloadHandler = down;
        // The request gives up after 10 seconds. On an HTTP or network error the error is only
        // logged and no update panel is shown.
        webRequest.timeout = 10;

        yield return webRequest.SendWebRequest();

        if (webRequest.isHttpError || webRequest.isNetworkError)
        {
            Debug.Log(webRequest.error);
        }
        else
        {
            Debug.Log(webRequest.downloadHandler.text);
            // update type  0 无  1 强更 2 弱更
            // 提取更新类型，更新版本号，更新链接，更新内容                       
            string[] pairs = webRequest.downloadHandler.text.Replace("{", "").Replace("}", "").Replace('\"', '&').Replace("&", "").Split(',');

            string forceUpdate = "";
            string lastClientVersion = "";
            string dowloadUrl = "";
            string tipsText = "";
            for (int i = 0; i < pairs.Length; i++)
            {
                string[] strItem = pairs[i].Split(':');
                if (strItem[0] == "force_update")
                {
                    forceUpdate = strItem[1];
                }
                if (strItem[0] == "last_client_version")
                {
                    lastClientVersion = strItem[1];
                }
                if (strItem[0] == "downlaod_url")
                {
                    dowloadUrl = strItem[1];
                }
                if (strItem[0] == "tiptxt")
                {
                    tipsText = ExchangePanel.Unicode2String(strItem[1]);
                }
            }
            Debug.Log("forceUpdate" + forceUpdate);
            // Codes 1 and 2 both open the update panel with their kind and tip text, but only when
            // the client is older than last_client_version. Code 0, or a missing key, does
            // nothing.
            if (forceUpdate == "1")
            {
                // 强更  
                if (!CompareVersion(lastClientVersion))
                {
                    updatePanel.SetUpdatePanel(UpdateType.强更, tipsText);
                }


            }
            else if (forceUpdate == "2")
            {
                // 弱更
                if (!CompareVersion(lastClientVersion))
                {
                    updatePanel.SetUpdatePanel(UpdateType.弱更, tipsText);

                }
            }
        }

    }

    public void ShowRecommaderGame()
    {
        gameRecommandPanel.ShowThis();
    }

    private bool CompareVersion(string lastClientVersion)
    {
        try
        {
            // An empty or unparsable version counts as up to date, so no update panel is shown.
            // For a server value of "1.2.0" against a client of "1.1.5", the client is older and
            // the method returns false.
            if (lastClientVersion == "")
            {
                return true;
            }
            Version targerVersion = new Version(lastClientVersion);
            Version currentVersion = new Version(Application.version);
            if (currentVersion < targerVersion)
            {
                // 强制更新，禁止进入游戏
                return false;
            }
            return true;
        }
        catch (System.Exception)
        {
            return true;
        }

    }
}
