/*
 * Keeps one persistent manager that loads rewarded video ads through the ad SDK and grants in-game
 * rewards when a video finishes. The action-point, farm and fish ads share one cycle. A Load
 * method builds an ad slot and hands the SDK a RewardVideoAdListener tagged with the ad kind and a
 * reward callback. When the SDK reports the ad loaded, the listener stores it in that kind's field
 * on the singleton. A Show method then plays the stored ad, clears the field and starts loading
 * the next one, or only starts a load if nothing is stored yet.
 */
using ByteDance.Union;
using System.Linq;
using System.Collections;
using UnityEngine;
using UnityEngine.Android;

public class AdManager : MonoBehaviour
{
    #region Instance
    /// <summary>
    /// Set by the first Awake. The nested listeners write loaded ads through it, so it must be set
    /// before any ad finishes loading.
    /// </summary>
    public static AdManager Instance;
    #endregion

    void Awake()
    {
        // A later copy destroys its whole GameObject and returns, so only the first instance keeps
        // running.
        if (Instance != null)
        {
            Destroy(gameObject);
            return;
        }
        else
            Instance = this;
    }

    void Start()
    {
        // Keeps the manager alive across scene loads, so the stored ads and the Instance reference
        // stay valid.
        DontDestroyOnLoad(this);
        // Only the action-point and farm ads are preloaded here. The fish ad is first requested by
        // ShowFishRewardAd, so the first fish request only loads and shows nothing.
        LoadActionPointRewardAd();
        LoadFarmRewardAd();
    }

    #region AdNative

    private AdNative adNative;
    private AdNative AdNative
    {
        get
        {
            // Created on first use and reused by every later Load call.
            if (adNative == null)
            {
                adNative = SDK.CreateAdNative();
            }
            return adNative;
        }
    }
    #endregion

    #region ShowAction
    /// <summary>
    /// Android permission names that askingpermission checks, in this order.
    /// </summary>
    private string[] permissions = new[] { "android.permission.INTERNET", "android.permission.READ_PHONE_STATE", "android.permission.ACCESS_NETWORK_STATE", "android.permission.WRITE_EXTERNAL_STORAGE", "android.permission.ACCESS_WIFI_STATE", "android.permission.ACCESS_COARSE_LOCATION", "android.permission.REQUEST_INSTALL_PACKAGES", "android.permission.GET_TASKS", "android.permission.ACCESS_FINE_LOCATION", "android.permission.WAKE_LOCK" };
    private IEnumerator askingpermissionRoutine()
    {
        // Waits one frame and does nothing else. Each Show coroutine yields on it before checking
        // for a loaded ad.
        yield return null;
    }

    /// <summary>
    /// Runs askingpermission three times, 0.1 seconds apart. Each pass requests again any
    /// permission that is still not authorized.
    /// </summary>
    public IEnumerator NewAskingpermissionRoutine()
    {
        askingpermission();
        yield return new WaitForSeconds(0.1f);

        askingpermission();
        yield return new WaitForSeconds(0.1f);

        askingpermission();
        yield return new WaitForSeconds(0.1f);
    }

    private void askingpermission()
    {
        // Logs every name, then asks the user for each one that is not yet authorized.
        permissions.ToList().ForEach(s =>
        {
            Debug.Log(s);
            if (!Permission.HasUserAuthorizedPermission(s))
            {
                Permission.RequestUserPermission(s);
            }
        });
    }
    #endregion


    #region ActionPointRewardAdRewardAd
    private RewardVideoAd ActionPointRewardAd;
    public void LoadActionPointRewardAd()
    {
        // The slot's reward name and amount go to the SDK. The in-game reward is the callback
        // below, which restores 50 action points.
        AdSlot adSlot = new AdSlot.Builder()
            .SetCodeId("YOUR_ACTION_POINT_AD_CODE_ID")
            .SetSupportDeepLink(true)
            .SetImageAcceptedSize(1080, 1920)
            .SetRewardName("金币")
            .SetRewardAmount(3)
            .SetUserID("user123")
            .SetMediaExtra("media_extra")
            .SetOrientation(AdOrientation.Horizontal)
            .Build();
        // The listener stores the loaded ad in ActionPointRewardAd. The callback runs only from
        // OnVideoComplete.
        AdNative.LoadRewardVideoAd(adSlot, new RewardVideoAdListener(AdType.ActionPoint, () =>
       {
           GameManager.Instance.AdsIsShown(AdsType.获得体力);
           Player.Instance.ActionPointRecover(50);
       }));
    }

    public void ShowActionpointRewardAd()
    {
        // No ad starts while a dialogue is running.
        if (DialogeManeger.Instance.isWorking == true)
        {
            return;
        }
        StartCoroutine(DoShowActionpointRewardAd());
    }

    private IEnumerator DoShowActionpointRewardAd()
    {
        yield return StartCoroutine(askingpermissionRoutine());

        // If nothing has loaded yet, or the last ad was already shown, this starts a load and
        // stops. The player must tap again once the SDK callback has stored the ad.
        if (ActionPointRewardAd == null)
        {
            LoadActionPointRewardAd();
            yield break;
        }

        ActionPointRewardAd.ShowRewardVideoAd();
        // Cleared so the same ad object is never shown twice. The load on the next line refills
        // the field through the listener.
        ActionPointRewardAd = null;
        LoadActionPointRewardAd();
    }
    #endregion

    #region FarmRewardAd
    private RewardVideoAd FarmRewardAd;
    public void LoadFarmRewardAd()
    {
        AdSlot adSlot = new AdSlot.Builder()
            .SetCodeId("YOUR_FARM_AD_CODE_ID")
            .SetSupportDeepLink(true)
            .SetImageAcceptedSize(1080, 1920)
            .SetRewardName("金币")
            .SetRewardAmount(3)
            .SetUserID("user123")
            .SetMediaExtra("media_extra")
            .SetOrientation(AdOrientation.Horizontal)
            .Build();
        AdNative.LoadRewardVideoAd(adSlot, new RewardVideoAdListener(AdType.Farm, () =>
        {
            GameManager.Instance.AdsIsShown(AdsType.获得生长值);
            // Looks up the FarmPanel that is in the scene when the video completes, not when the
            // ad was loaded.
            FindObjectOfType<FarmPanel>().FarmAdsShown();
        }));
    }

    #endregion


    #region GainFishAd
    private RewardVideoAd FishRewardAd;
    public void LoadGainFishAd()
    {
        AdSlot adSlot = new AdSlot.Builder()
            .SetCodeId("YOUR_GAIN_FISH_AD_CODE_ID")
            .SetSupportDeepLink(true)
            .SetImageAcceptedSize(1080, 1920)
            .SetRewardName("金币")
            .SetRewardAmount(3)
            .SetUserID("user123")
            .SetMediaExtra("media_extra")
            .SetOrientation(AdOrientation.Horizontal)
            .Build();
        AdNative.LoadRewardVideoAd(adSlot, new RewardVideoAdListener(AdType.GainFish, () =>
        {
            GameManager.Instance.AdsIsShown(AdsType.直接获得鱼);
            FindObjectOfType<FishingPanel>().GainFishByAds();
        }));
    }

    public void ShowFishRewardAd()
    {
        if (DialogeManeger.Instance.isWorking == true)
        {
            return;
        }
        StartCoroutine(DoShowFishRewardAd());
    }

    private IEnumerator DoShowFishRewardAd()
    {
        yield return StartCoroutine(askingpermissionRoutine());

        if (FishRewardAd == null)
        {
            LoadGainFishAd();
            yield break;
        }

        FishRewardAd.ShowRewardVideoAd();
        FishRewardAd = null;
        LoadGainFishAd();
    }

    #endregion

    /// <summary>
    /// Same flow as the other Show methods, applied to the farm ad.
    /// </summary>
    public void ShowFarmRewardAd()
    {
        if (DialogeManeger.Instance.isWorking == true)
        {
            return;
        }
        StartCoroutine(DoShowFarmRewardAd());
    }

    private IEnumerator DoShowFarmRewardAd()
    {
        yield return StartCoroutine(askingpermissionRoutine());

        if (FarmRewardAd == null)
        {
            LoadFarmRewardAd();
            yield break;
        }

        FarmRewardAd.ShowRewardVideoAd();
        FarmRewardAd = null;
        LoadFarmRewardAd();
    }

    #region Subclass
    /// <summary>
    /// One listener exists per load request. adType picks which AdManager field receives the loaded
    /// ad, and action is the reward handed on to the playback listener.
    /// </summary>
    private class RewardVideoAdListener : IRewardVideoAdListener
    {
        private AdType adType;
        private System.Action action;

        public RewardVideoAdListener(AdType adType, System.Action action)
        {
            this.adType = adType;
            this.action = action;
        }

        /// <summary>
        /// Load failures are only shown as a global message. The field stays null, so the next Show
        /// call requests a new load.
        /// </summary>
        public void OnError(int code, string message)
        {
            UIPanelManager.Instantce.ShowGlobalMessage("OnRewardError: " + message);
        }


        public void OnRewardVideoAdLoad(RewardVideoAd ad)
        {
            //激励视频广告播放监听回调
            ad.SetRewardAdInteractionListener(new RewardAdInteractionListener(action));
            //激励视频广告下载监听回调
            ad.SetDownloadListener(new AppDownloadListener());
            // Writes straight into the singleton's private fields, which the nested class can
            // reach. A type without a case leaves the ad unstored.
            switch (adType)
            {
                case AdType.ActionPoint:
                    AdManager.Instance.ActionPointRewardAd = ad;
                    break;
                case AdType.Farm:
                    AdManager.Instance.FarmRewardAd = ad;
                    break;
                case AdType.GainFish:
                    AdManager.Instance.FishRewardAd = ad;
                    break;
                default:
                    break;
            }

        }
        public void OnExpressRewardVideoAdLoad(ExpressRewardVideoAd ad)
        {
        }
        public void OnRewardVideoCached()
        {
        }

    }

    class RewardAdInteractionListener : IRewardAdInteractionListener
    {
        private System.Action action;
        public RewardAdInteractionListener(System.Action action)
        {
            this.action = action;
        }
        public void OnAdShow()
        {
        }
        public void OnAdVideoBarClick()
        {
        }
        public void OnAdClose()
        {
        }
        /// <summary>
        /// The reward is granted when playback completes, whatever OnRewardVerify later reports.
        /// </summary>
        public void OnVideoComplete()
        {
            action.Invoke();
        }
        public void OnVideoError()
        {
            UIPanelManager.Instantce.ShowGlobalMessage("rewardVideoAd error");
        }
        public void OnRewardVerify(bool rewardVerify, int rewardAmount, string rewardName)
        {
        }
    }

    /// <summary>
    /// Only logs the download and install progress of apps advertised in a video; no game state
    /// changes.
    /// </summary>
    class AppDownloadListener : IAppDownloadListener
    {
        public void OnIdle()
        {
        }
        public void OnDownloadActive(long totalBytes, long currBytes, string fileName, string appName)
        {
            Debug.Log("下载中，点击下载区域暂停");
        }
        public void OnDownloadPaused(long totalBytes, long currBytes, string fileName, string appName)
        {
            Debug.Log("下载暂停，点击下载区域继续");
        }
        public void OnDownloadFailed(long totalBytes, long currBytes, string fileName, string appName)
        {
            Debug.LogError("下载失败，点击下载区域重新下载");
        }
        public void OnDownloadFinished(long totalBytes, string fileName, string appName)
        {
            Debug.Log("下载完成，点击下载区域重新下载");
        }
        public void OnInstalled(string fileName, string appName)
        {
            Debug.Log("安装完成，点击下载区域打开");
        }
    }

    #endregion
}
