// Stand-in for the Yomob (Together) ad SDK: no ad service is reached. Initialize makes it ready,
// PreloadAd loads the ads, ShowAd prints the ad and reports it watched to the end, SetBannerConfig
// prints the banner's place. Written here from its callers, not the SDK's code.
using System;

namespace Together
{
    public static class TGSDK
    {
        public static Action<string> SDKInitFinishedCallback;
        public static Action<string> PreloadAdSuccessCallback;
        public static Action<string> PreloadAdFailedCallback;
        public static Action<string> CPAdLoadedCallback;
        public static Action<string> VideoAdLoadedCallback;
        public static Action<string> AdShowSuccessCallback;
        public static Action<string> AdShowFailedCallback;
        public static Action<string> AdCompleteCallback;
        public static Action<string> AdCloseCallback;
        public static Action<string> AdClickCallback;
        public static Action<string> AdRewardSuccessCallback;
        public static Action<string> AdRewardFailedCallback;
        public static Action<string, string> BannerLoadedCallback;
        public static Action<string, string> BannerClickCallback;
        public static Action<string, string> BannerCloseCallback;
        public static Action<string, string, string> BannerFailedCallback;

        static bool Initialized;
        static bool Loaded;
        static string GDPRConsentStatus = string.Empty;
        static string IsAgeRestrictedUser = string.Empty;
        static TGPayingUser PayingUser;

        /// <summary>A new run: not initialized, no callbacks.</summary>
        internal static void Reset()
        {
            foreach (System.Reflection.FieldInfo _Field in typeof(TGSDK).GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static))
            {
                if (typeof(Delegate).IsAssignableFrom(_Field.FieldType)) _Field.SetValue(null, null);
            }
            Initialized = false;
            Loaded = false;
        }

        public static void Initialize(string appId)
        {
            Initialized = true;
            SDKInitFinishedCallback?.Invoke(appId);
        }

        public static void PreloadAd()
        {
            if (!Initialized)
            {
                PreloadAdFailedCallback?.Invoke("not initialized");
                return;
            }
            Loaded = true;
            PreloadAdSuccessCallback?.Invoke(string.Empty);
            VideoAdLoadedCallback?.Invoke(string.Empty);
        }

        public static bool CouldShowAd(string sceneId) => Loaded;

        public static void ShowAd(string sceneId)
        {
            if (!Loaded)
            {
                AdShowFailedCallback?.Invoke(sceneId);
                return;
            }
            Console.WriteLine("[Yomob] ad shown: " + sceneId);
            AdShowSuccessCallback?.Invoke(sceneId);
            AdCompleteCallback?.Invoke(sceneId);
            AdRewardSuccessCallback?.Invoke(sceneId);
            AdCloseCallback?.Invoke(sceneId);
        }

        public static void CloseBanner(string sceneId) => Console.WriteLine("[Yomob] banner closed: " + sceneId);
        public static void ShowTestView(string sceneId) => Console.WriteLine("[Yomob] test view: " + sceneId);

        public static void TagPayingUser(TGPayingUser user, string currency, float currentAmount, float totalAmount) => PayingUser = user;
        public static string GetUserGDPRConsentStatus() => GDPRConsentStatus;
        public static void SetUserGDPRConsentStatus(string status) => GDPRConsentStatus = status;
        public static string GetIsAgeRestrictedUser() => IsAgeRestrictedUser;
        public static void SetIsAgeRestrictedUser(string status) => IsAgeRestrictedUser = status;

        public static void SetBannerConfig(string sceneId, string type, float x, float y, float width, float height, int interval)
        {
            Console.WriteLine("[Yomob] banner config: " + sceneId + " " + type + " " + x + "," + y + " " + width + "x" + height + " " + interval);
        }
    }
}
