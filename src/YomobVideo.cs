/*
 * Routes one ad slot, AdsId, through TGSDK for readiness checks, showing and the test view. Init
 * also activates this object.
 */
using UnityEngine;

public class YomobVideo : Video_AdClass
{
    public override void Init()
    {
        base.Init();
        gameObject.SetActive(true);
    }

    #region 檢查廣告是否開啟、偵錯、播放按鈕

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
        // Clearing first leaves only this call's action on Unity_Event, and a null action leaves
        // the event empty.
        Unity_Event.RemoveAllListeners();
        if (_Action != null)
        {
            Unity_Event.AddListener(_Action);
        }
        Together.TGSDK.ShowAd(AdsId);
    }

    #endregion 檢查廣告是否開啟、偵錯、播放按鈕


    public void ShowTestView() // 影片廣告是否可以播放確認
    {
        Together.TGSDK.ShowTestView(AdsId);
    }
}
