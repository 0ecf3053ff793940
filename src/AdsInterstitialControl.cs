/*
 * Chooses a ready interstitial ad and shows it either plainly or with a reward action.
 * GetRewardAds sets Target_Ads, so it must run before either show call. With the Remove_Ads
 * preference set, GetRewardAds reports true without choosing an ad, and ShowRewardedAd runs the
 * action directly.
 */
using UnityEngine;
using UnityEngine.Events;

public class AdsInterstitialControl : AdsControlClass
{
    public Interstitial_AdClass[] Ads_Arr;
    private Interstitial_AdClass Target_Ads;

    public bool GetRewardAds()
    {
        Target_Ads = null;

        bool M_Bool = false;

        if (PlayerPrefs.GetInt("Remove_Ads") == 0)
        {
            for (int i = 0; i < Ads_Arr.Length; i++)
            {
                if (Ads_Arr[i].GetAdsReady())
                {
                    Target_Ads = Ads_Arr[i];
                    M_Bool = true;
                    break;
                }
            }
        }
        else
        {
            // Returns true with no ad chosen, so callers go on and the show methods take their
            // removed-ads branch.
            M_Bool = true;
        }

        return M_Bool;
    }

    public void ShowInterstitial()
    {
        if (PlayerPrefs.GetInt("Remove_Ads") == 0)
        {
            if (Target_Ads == null)
            {
                Debug.LogError("無廣告卻嘗試調用");
            }
            else
            {
                // Shows through TestAdsShow, so no reward action is stored on the ad.
                Target_Ads.TestAdsShow();
            }
        }
    }

    public void ShowRewardedAd(UnityAction _Action)
    {
        if (PlayerPrefs.GetInt("Remove_Ads") == 0)
        {
            if (Target_Ads == null)
            {
                Debug.LogError("無廣告卻嘗試調用");
            }
            else
            {
                print("Target_Ads:" + Target_Ads.gameObject.name);
                Target_Ads.ShowRewardedAd(_Action);
            }
        }
        else
        {
            print("已經移除廣告，直接執行獎勵");
            if (_Action != null)
            {
                // A temporary UnityEvent invokes the action once and is then emptied.
                UnityEvent M_Event = new UnityEvent();
                M_Event.AddListener(_Action);
                M_Event.Invoke();
                M_Event.RemoveAllListeners();
            }
        }
    }

    public override void IAPRemoveAds()
    {
    }
}
