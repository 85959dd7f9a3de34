// Stand-in for the anti-addiction SDK (com.m3839.unity.anti_addiction: HykbFcmSDK,
// HykbFcmSDKConfig.Builder, Code): called members only. Not rebuilt: InitSDK answers at once with a
// normal start (no ban, no play-time limit).
using System;

namespace com.m3839.unity.anti_addiction
{
    public static class Code
    {
        public const int CODE_INIT_SUCCESS = 0;
        public const int CODE_INIT_ANTI_ADDICTION = 1;
        public const int CODE_INIT_ACCOUNT_BAN = 2;
    }

    public sealed class HykbFcmSDKConfig
    {
        HykbFcmSDKConfig() { }

        /// <summary>Takes the play-time settings, which the stand-in does not enforce.</summary>
        public sealed class Builder
        {
            public Builder SetNormalPlayTime(float hours) => this;
            public Builder SetHolidayPlayTime(float hours) => this;
            public Builder SetNightStartTime(int hour) => this;
            public Builder SetNightEndTime(int hour) => this;
            public Builder SetDefaultPassword(string password) => this;
            public Builder SetContact(string contact) => this;
            public HykbFcmSDKConfig Build() => new HykbFcmSDKConfig();
        }
    }

    public sealed class HykbFcmSDK
    {
        static readonly HykbFcmSDK instance = new HykbFcmSDK();
        HykbFcmSDK() { }
        public static HykbFcmSDK GetInstance() => instance;

        public void InitSDK(HykbFcmSDKConfig config, Action<int, string> callback) =>
            callback?.Invoke(Code.CODE_INIT_SUCCESS, "init success");
    }
}
