/*
 * Thin TGSDK wrapper for one interstitial placement: readiness asks whether AdsId can show, and
 * each show call passes AdsId to the SDK.
 */
using UnityEngine;

public class YomobInterstitial : Interstitial_AdClass
{

    public override void Init()
    {
        base.Init();
    }

    public override void TestAdsReady()
    {
        print(Together.TGSDK.CouldShowAd(AdsId));
    }

    public override void TestAdsShow()
    {
        Together.TGSDK.ShowAd(AdsId);
    }

    public override bool GetAdsReady()
    {
        IsReady = Together.TGSDK.CouldShowAd(AdsId);
        return IsReady;
    }

    public override void ShowRewardedAd(UnityEngine.Events.UnityAction _Action)
    {
        // Replaces any earlier listener, so only this action is kept for GetRewarded.
        Unity_Event.RemoveAllListeners();
        if (_Action != null)
        {
            Unity_Event.AddListener(_Action);
        }
        Together.TGSDK.ShowAd(AdsId);
    }

    public void ShowTestView()
    {
        Together.TGSDK.ShowTestView(AdsId);
    }
}
