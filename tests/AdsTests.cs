/*
 * Drives the bonus and ad flow through the scene's buttons and timers and checks the console for
 * ad-provider and music lines. Start runs the first frame; a beforeFirstFrame callback that
 * deactivates an SDK manager stops its Awake and Start from ever running. Printed returns
 * everything logged since its last call and then clears it, so a bare Printed() call discards
 * earlier output.
 */
using UnityEngine;
using Xunit;

public class AdsTests : GameTest
{
    /// <summary>
    /// The timer must not appear before 0.76 s of frames. After one more second of auto hits the
    /// box must have lost 2 of its 50 HP. The Auto button stays disabled until the 600 s run ends.
    /// </summary>
    [Fact]
    public void AWatchedVideoGivesTenMinutesOfAutoHits()
    {
        Start();
        Scene.Press("Auto");
        Assert.Equal("观看影片获得600秒的自动打击。", TextOf("Info"));
        Scene.Press("Yes");
        Assert.Contains("[Yomob] ad shown: yomob_video", Printed());
        Assert.False(Live("AutoTimer"));
        Scene.Wait(0.76f);
        Assert.True(Live("AutoTimer"));
        Assert.False(CanPress("Auto"));
        Scene.Wait(1);
        Assert.Equal("48/50", TextOf("HP"));
        Scene.Wait(600);
        Assert.False(Live("AutoTimer"));
        Assert.True(CanPress("Auto"));
    }

    /// <summary>
    /// With both video providers inactive, the Yes button is disabled, and no bonus character comes
    /// even after 70 s. The no-ads dialog has no No button, and its Yes closes it.
    /// </summary>
    [Fact]
    public void WithNoVideoReadyNothingCanBeWatched()
    {
        Start(beforeFirstFrame: NoVideo);
        Scene.Press("Auto");
        Assert.False(CanPress("Yes"));
        Scene.Press("No");
        Assert.False(Live("Dialog"));
        Scene.Wait(70);
        Assert.False(Live("Npc"));

        Scene.Get<BonusControl>().NoAdsDialog();
        Assert.False(Live("No"));
        Scene.Press("Yes");
        Assert.False(Live("Dialog"));
    }

    /// <summary>
    /// The character must not be live at 59.5 s but must be live by 61 s. It leaves 4.5 s after the
    /// potion is given and is back within 60.5 s of leaving, but not within 59 s.
    /// </summary>
    [Fact]
    public void TheBonusCharacterComesAfterAMinuteAndWatchingGivesAPotion()
    {
        Start();
        Scene.Wait(59.5f);
        Assert.False(Live("Npc"));
        Scene.Wait(1.5f);
        Assert.True(Live("Npc"));
        Assert.Contains("♪ BGM: 黏黏球", Printed());
        Scene.Press("Npc");
        Scene.Press("Yes");
        Scene.Wait(1);
        Assert.Equal("1", TextOf("PotionCount"));
        Assert.Equal("获得了1瓶药水", TextOf("Info"));
        Scene.Wait(4.5f);
        Assert.False(Live("Npc"));
        Assert.Contains("♪ BGM: 收成頁的音樂", Printed());
        Scene.Wait(59);
        Assert.False(Live("Npc"));
        Scene.Wait(1.5f);
        Assert.True(Live("Npc"));
    }

    [Fact]
    public void DecliningSendsTheBonusCharacterAway()
    {
        Start();
        Scene.Wait(61);
        Scene.Press("Npc");
        Scene.Press("No");
        Assert.False(Live("Dialog"));
        Scene.Wait(4.5f);
        Assert.False(Live("Npc"));
        Assert.Equal("0", TextOf("PotionCount"));
    }

    /// <summary>
    /// An interstitial gives the same potion as the video. The potion count changes only after a
    /// second of frames.
    /// </summary>
    [Fact]
    public void TheBonusThroughAnInterstitialGivesItsPotion()
    {
        Start();
        Scene.Wait(61);
        Assert.True(Scene.Get<AdsInterstitialControl>().GetRewardAds());
        Scene.Get<BonusControl>().ShowInterstitialAds();
        Assert.Contains("[Yomob] ad shown: yomob_interstitial", Printed());
        Scene.Wait(1);
        Assert.Equal("1", TextOf("PotionCount"));
    }

    /// <summary>
    /// Only Unity Monetization is left. The first show, before GetRewardAds is asked, logs the
    /// no-ad message. Once GetRewardAds reports true, the video shows, but the callback runs only
    /// after 0.76 s of frames.
    /// </summary>
    [Fact]
    public void TheRewardedVideoComesFromTheFirstReadyProvider()
    {
        Start(beforeFirstFrame: s => s.Find("YomobManager").SetActive(false));
        AdsVideoControl video = Scene.Get<AdsVideoControl>();
        bool rewarded = false;
        video.ShowRewardedAd(() => rewarded = true);
        Assert.Contains("無廣告卻嘗試調用", Printed());

        Assert.True(video.GetRewardAds());
        video.ShowRewardedAd(() => rewarded = true);
        Assert.Contains("[Unity Monetization] ad shown: rewardedVideo", Printed());
        Assert.False(rewarded);
        Scene.Wait(0.76f);
        Assert.True(rewarded);
    }

    [Fact]
    public void TheAdTestCallsReportAndShow()
    {
        Start();
        // Clears the start-up output, so only the test calls' lines are checked.
        Printed();
        AdsVideoControl video = Scene.Get<AdsVideoControl>();
        video.TestGetRewardAds();
        video.TestShowVideo();
        Scene.Get<YomobVideo>().TestAdsReady();
        Scene.Get<YomobVideo>().ShowTestView();
        Scene.Get<UnityVideoManager>().TestAdsReady();
        Scene.Get<UnityVideoManager>().TestAdsShow();
        Scene.Get<UnityBannerManager>().TestAdsReady();
        string printed = Printed();
        foreach (string line in new[] { "tempBool:True", "Target_Ads:YomobVideo", "[Yomob] ad shown: yomob_video", "[Yomob] test view: yomob_video", "IsReady:True", "Show Unity Ads", "[Unity Monetization] ad shown: rewardedVideo" })
        {
            Assert.Contains(line, printed);
        }
    }

    [Fact]
    public void BannersShowTheFirstReadyAndHideAllOrAllButOne()
    {
        Start();
        AdsBannerControl banner = Scene.Get<AdsBannerControl>();
        Assert.Contains("[Yomob] banner config: yomob_banner TGBannerNormal 0,0 720x150 30", Printed());
        banner.ShowBanner();
        Assert.Contains("[Yomob] ad shown: yomob_banner", Printed());
        banner.HideBanner(0);
        string printed = Printed();
        Assert.DoesNotContain("[Yomob] banner closed", printed);
        Assert.Contains("[Unity Ads] banner hidden: banner", printed);
        banner.HideBanner();
        // The Yomob close line must come before the Unity hide line.
        Assert.Matches("banner closed: yomob_banner\n(.|\n)*banner hidden: banner", Printed());
    }

    /// <summary>
    /// With Remove_Ads at 1, the Auto timer starts at Yes with no delay, the app wall calls back at
    /// once, and saving shows no ad. After the reset, the callback is not called and the no-ad
    /// message is logged.
    /// </summary>
    [Fact]
    public void RemovingAdsHidesBannersAndGivesRewardsAtOnce()
    {
        Start();
        Printed();
        AdsControl ads = Scene.Get<AdsControl>();
        ads.IAPRemoveAds();
        Assert.Equal(1, PlayerPrefs.GetInt("Remove_Ads"));
        Assert.Matches("banner closed: yomob_banner\n(.|\n)*banner hidden: banner", Printed());

        Scene.Press("Auto");
        Scene.Press("Yes");
        Assert.True(Live("AutoTimer"));
        AdsAppWallControl wall = Scene.Get<AdsAppWallControl>();
        Assert.False(wall.GetRewardAds());
        bool walled = false;
        wall.ShowRewardedAd(() => walled = true);
        Assert.True(walled);
        Scene.Press("OpenSave");
        Scene.Press("Save");
        Scene.Wait(1);
        Assert.DoesNotContain("ad shown", Printed());

        ads.ResetIAPAds();
        Assert.Equal(0, PlayerPrefs.GetInt("Remove_Ads"));
        walled = false;
        wall.ShowRewardedAd(() => walled = true);
        Assert.False(walled);
        Assert.Contains("無廣告卻嘗試調用", Printed());
    }
}
