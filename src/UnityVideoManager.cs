/*
 * Wraps one Unity Monetization placement for video ads. GetAdsReady fetches and caches the
 * placement content, and ShowRewardedAd plays it, giving the reward only when the video finishes.
 * GetAdsReady must run before any show call, since both show calls use the cached ad.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Monetization;

public class UnityVideoManager : Video_AdClass
{
    #region 宣告
    private bool testMode = false;
    private string gameId = "YOUR_UNITY_GAME_ID";


    private ShowAdPlacementContent ad = null;
    #endregion

    #region 內部
    private void Start()
    {
        Init();
    }

    public override void Init()
    {
        base.Init();
        
        gameId = "YOUR_UNITY_GAME_ID";

        Monetization.Initialize(gameId, testMode);


    }

    public override bool GetAdsReady()
    {
        // Fetched once; if the cast yields null, the next call tries again.
        if (ad == null)
        {
            ad = Monetization.GetPlacementContent(AdsId) as ShowAdPlacementContent;
        }

        IsReady = Monetization.IsReady(AdsId);
        if (TT != null)
        {
            TT.text = IsReady.ToString();
        }
        return IsReady;
    }

    public override void TestAdsReady()
    {
        IsReady = GetAdsReady();
        if (TT != null)
        {
            TT.text = IsReady.ToString();
        }

        print("IsReady:" + IsReady);

    }

    public override void TestAdsShow()
    {
        print("Show Unity Ads");

        ad.Show();
    }

    public override void ShowRewardedAd(UnityAction _Action)
    {
        // Clearing first keeps a reward from an earlier show from running again.
        Unity_Event.RemoveAllListeners();
        if (_Action != null)
        {
            Unity_Event.AddListener(_Action);
        }

        ShowAdCallbacks options = new ShowAdCallbacks();
        options.finishCallback = HandleShowResult;
        ad.Show(options);


    }

    void HandleShowResult(ShowResult result)
    {
        // Finished runs GetRewarded, whose listeners fire 0.75 seconds later. Skipped or failed
        // only logs, and the stored action stays until the next ShowRewardedAd clears it.
        if (result == ShowResult.Finished)
        {
            GetRewarded();
        }
        else if (result == ShowResult.Skipped)
        {
            Debug.LogWarning("The player skipped the video - DO NOT REWARD!");
        }
        else if (result == ShowResult.Failed)
        {
            Debug.LogError("Video failed to show");
        }
    }
    #endregion
}
