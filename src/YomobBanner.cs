/*
 * Places and shows a TGSDK banner. Init scales the configured position and size from a 720 by 1280
 * layout to the real screen, sets the SDK init callback that applies the banner config, runs that
 * callback at once and shows the ad. Hide and destroy both close the banner through the SDK.
 */
using UnityEngine;
using UnityEngine.Events;

public class YomobBanner : Banner_AdClass
{
    private float Ad_Width;
    private float Ad_Height;
    private float Ad_PosX;
    private float Ad_PosY;

    public int PosX;
    public int PosY;

    public int width = 720;
    public int Height = 150;

    float original_width = 720;
    float original_Height = 1280;

    public override void Init()
    {
        base.Init();
        gameObject.SetActive(true);
        // The screen sizes are divided by floats, so the ratios keep fractions. On a 1080 by 1920
        // screen both ratios are 1.5, and the 720 by 150 banner becomes 1080 by 225.
        float width_ratio = Screen.width / original_width;
        float height_ratio = Screen.height / original_Height;

        Ad_Width = width * width_ratio;
        Ad_Height = Height * height_ratio;
        Ad_PosX = PosX * width_ratio;
        Ad_PosY = PosY * height_ratio;

        // The banner config is applied inside TGSDK's init-finished callback, using the sizes
        // computed above. Init runs from the preload-success callback, after the SDK has finished
        // initializing, so the callback is also run at once.
        Together.TGSDK.SDKInitFinishedCallback = (string msg) => {//初始化回调
            Together.TGSDK.TagPayingUser(Together.TGPayingUser.TGMediumPaymentUser, "CNY", 0, 0);//设置付费状态
            // Each status is logged before it is set, so the log shows the value from before this
            // callback.
            Debug.Log("TGSDK GetUserGDPRConsentStatus = " + Together.TGSDK.GetUserGDPRConsentStatus()); //GDPR状态查询
            Together.TGSDK.SetUserGDPRConsentStatus("yes");
            Debug.Log("TGSDK GetIsAgeRestrictedUser = " + Together.TGSDK.GetIsAgeRestrictedUser());//是否COPPA的状态查询
            Together.TGSDK.SetIsAgeRestrictedUser("no");
            Together.TGSDK.SetBannerConfig(AdsId, "TGBannerNormal", Ad_PosX, Ad_PosY, Ad_Width, Ad_Height,30);
        }
        ;
        Together.TGSDK.SDKInitFinishedCallback(string.Empty);
        TestAdsShow();
    }

    public override void TestAdsReady()
    {
        print(Together.TGSDK.CouldShowAd(AdsId));
    }

    public override void TestAdsShow()
    {
        Together.TGSDK.ShowAd(AdsId);
    }

    public override void ShowBannerAd()
    {
        TestAdsShow();
    }

    public override void DestroyBanner()
    {
        Together.TGSDK.CloseBanner(AdsId);
    }

    public override bool GetAdsReady()
    {
        // Readiness asks the SDK whether AdsId can show now, and the answer is stored in IsReady.
        IsReady = Together.TGSDK.CouldShowAd(AdsId);
        return IsReady;
    }

    public override void ShowRewardedAd(UnityAction _Action)
    {
        // The stored action is run only by AdsClass.GetRewarded; the SDK call here just shows the
        // ad.
        Unity_Event.RemoveAllListeners();
        if (_Action != null)
        {
            Unity_Event.AddListener(_Action);
        }
        Together.TGSDK.ShowAd(AdsId);
    }

    public override void HideBanner()
    {
        Together.TGSDK.CloseBanner(AdsId);
    }

    public void ShowTestView()
    {
        Together.TGSDK.ShowTestView(AdsId);
    }
}
