/*
 * Shows the first ready banner in Ads_Arr, and hides banners on request or when ads are removed.
 */
using UnityEngine;
using UnityEngine.Events;

public class AdsBannerControl : AdsControlClass
{
    public Banner_AdClass[] Ads_Arr;

    private Banner_AdClass Target_Ads;

    public void ShowBanner()
    {
        print("顯示橫幅");
        Banner_AdClass M_Ads = null;
        for (int i = 0; i < Ads_Arr.Length; i++)
        {
            if (Ads_Arr[i].GetAdsReady())
            {
                M_Ads = Ads_Arr[i];
                break;
            }
        }

        // When no banner is ready, nothing is shown and nothing is logged.
        if (M_Ads != null)
        {
            M_Ads.ShowBannerAd();
        }
    }

    public void HideBanner()
    {
        print("隱藏橫幅");
        for (int i = 0; i < Ads_Arr.Length; i++)
        {
            Ads_Arr[i].HideBanner();
        }
    }

    /// <summary>
    /// Hides every banner except the one at _Index: with three banners and _Index 1, banners 0 and
    /// 2 are hidden, and an index outside the array hides them all.
    /// </summary>
    public void HideBanner(int _Index)
    {
        print("隱藏橫幅");
        for (int i = 0; i < Ads_Arr.Length; i++)
        {
            if (_Index != i)
                Ads_Arr[i].HideBanner();
        }
    }

    public override void IAPRemoveAds()
    {
        for (int i = 0; i < Ads_Arr.Length; i++)
        {
            Ads_Arr[i].HideBanner();
        }
    }
}
