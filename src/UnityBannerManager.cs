/*
 * Drives the static Unity Ads banner. On Start it initializes the SDK, waits frame by frame until
 * the SDK reports initialized, then loads the banner unless ads were removed. Hide and destroy do
 * nothing when no banner has loaded.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Advertisements;

public class UnityBannerManager : Banner_AdClass
{
    #region 宣告
    private bool testMode = false;
    private string gameId = "YOUR_UNITY_GAME_ID";
    #endregion

    #region 內部

    public void Start()
    {
        Init();
    }

    /// <summary>
    /// Advertisement must be initialized before the banner is loaded; initializing is asynchronous, so
    /// the banner is loaded once it has finished.
    /// </summary>
    public override void Init()
    {
        base.Init();
        
        gameId = "YOUR_UNITY_GAME_ID";

        Advertisement.Initialize(gameId, testMode);

        print("初始化");
        StartCoroutine(LoadBannerWhenInitialized());
    }

    IEnumerator LoadBannerWhenInitialized()
    {
        while (!Advertisement.isInitialized) yield return null;
        LoadBannerAd();
    }

    public void LoadBannerAd()
    {
        // Any Remove_Ads value above 0 skips loading; the preference is read once, when
        // initializing finishes.
        if (PlayerPrefs.GetInt("Remove_Ads") > 0) return;
        Advertisement.Banner.Load(AdsId);
    }

    public override void TestAdsReady()
    {
        print("IsReady:" + GetAdsReady());
    }

    public override void TestAdsShow()
    {
        ShowBannerAd();
    }

    public override bool GetAdsReady()
    {
        // Readiness is the SDK's loaded flag, also mirrored onto the TT text for display.
        IsReady = Advertisement.Banner.isLoaded;
        if (TT != null)
        {
            TT.text = IsReady.ToString();
        }

        return IsReady;
    }

    public override void ShowBannerAd()
    {
        Advertisement.Banner.Show();
    }

    public override void ShowRewardedAd(UnityAction _Action)
    {
        // The action is kept in Unity_Event for AdsClass.GetRewarded; this method itself only
        // shows the banner.
        Unity_Event.RemoveAllListeners();
        if (_Action != null)
        {
            Unity_Event.AddListener(_Action);
        }
        ShowBannerAd();
    }

    /// <summary>
    /// Passing true to Hide destroys the banner as well. A banner that never loaded is skipped.
    /// </summary>
    public override void DestroyBanner()
    {
        if (!Advertisement.Banner.isLoaded)
        {
            return;
        }
        Advertisement.Banner.Hide(true);
    }

    public override void HideBanner()
    {
        if (!Advertisement.Banner.isLoaded)
        {
            return;
        }

        // false hides the banner without destroying it, unlike DestroyBanner.
        Advertisement.Banner.Hide(false);
    }

    #endregion
}
