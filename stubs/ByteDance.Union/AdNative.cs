// Stand-in for the Pangle / ByteDance ad SDK (ByteDance.Union: rewarded video ads): called members
// only, as AdManager uses them. An ad service, not rebuilt: no ad is ever had here, so every load
// answers the listener's OnError and no reward is ever granted.
namespace ByteDance.Union
{
    public enum AdOrientation { Horizontal }

    /// <summary>The slot's settings, taken and not kept: no ad is ever fetched for them.</summary>
    public sealed class AdSlot
    {
        public sealed class Builder
        {
            public Builder SetCodeId(string codeId) => this;
            public Builder SetSupportDeepLink(bool support) => this;
            public Builder SetImageAcceptedSize(int width, int height) => this;
            public Builder SetRewardName(string name) => this;
            public Builder SetRewardAmount(int amount) => this;
            public Builder SetUserID(string userId) => this;
            public Builder SetMediaExtra(string extra) => this;
            public Builder SetOrientation(AdOrientation orientation) => this;
            public AdSlot Build() => new AdSlot();
        }
    }

    // The callbacks the game implements; the stand-in only ever calls OnError and OnVideoError.
    public interface IRewardVideoAdListener
    {
        void OnError(int code, string message);
        void OnRewardVideoAdLoad(RewardVideoAd ad);
        void OnExpressRewardVideoAdLoad(ExpressRewardVideoAd ad);
        void OnRewardVideoCached();
    }

    public interface IRewardAdInteractionListener
    {
        void OnAdShow();
        void OnAdVideoBarClick();
        void OnAdClose();
        void OnVideoComplete();
        void OnVideoError();
        void OnRewardVerify(bool rewardVerify, int rewardAmount, string rewardName);
    }

    public interface IAppDownloadListener
    {
        void OnIdle();
        void OnDownloadActive(long totalBytes, long currBytes, string fileName, string appName);
        void OnDownloadPaused(long totalBytes, long currBytes, string fileName, string appName);
        void OnDownloadFailed(long totalBytes, long currBytes, string fileName, string appName);
        void OnDownloadFinished(long totalBytes, string fileName, string appName);
        void OnInstalled(string fileName, string appName);
    }

    /// <summary>A loaded rewarded video. None is ever loaded here; showing one plays nothing.</summary>
    public class RewardVideoAd
    {
        IRewardAdInteractionListener interactionListener;
        internal RewardVideoAd() { }
        public void SetRewardAdInteractionListener(IRewardAdInteractionListener listener) => interactionListener = listener;
        public void SetDownloadListener(IAppDownloadListener listener) { }
        public void ShowRewardVideoAd() => interactionListener?.OnVideoError();
    }

    public class ExpressRewardVideoAd
    {
        internal ExpressRewardVideoAd() { }
    }

    public class AdNative
    {
        const int NoAdCode = -1;
        internal AdNative() { }

        public void LoadRewardVideoAd(AdSlot adSlot, IRewardVideoAdListener listener) =>
            listener.OnError(NoAdCode, "no ad to show");
    }

    public static class SDK
    {
        public static AdNative CreateAdNative() => new AdNative();
    }
}
