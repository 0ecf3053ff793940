/*
 * Chooses a ready video ad from Ads_Arr and shows it, with or without a reward action. Selection
 * and showing share Target_Ads, so GetRewardAds or TestGetRewardAds must run first, and each
 * clears the choice before searching. When the Remove_Ads preference is set, selection reports
 * success and ShowRewardedAd runs the action at once instead of showing an ad.
 */
using UnityEngine;
using UnityEngine.Events;

public class AdsVideoControl : AdsControlClass
{
    public Video_AdClass[] Ads_Arr;
    private Video_AdClass Target_Ads;

    /// <summary>
    /// Runs the same search as GetRewardAds but prints the result instead of returning it.
    /// </summary>
    public void TestGetRewardAds()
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
            M_Bool = true;
        }

        // The printed flag is true when an ad was picked or when ads are removed.
        print("tempBool:" + M_Bool);
    }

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
            M_Bool = true;
        }

        return M_Bool;
    }

    public void TestShowVideo()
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
                // Passes a null action, so the subclasses shown here add no reward listener for
                // this show.
                Target_Ads.ShowRewardedAd(null);
            }
        }
        else
        {
            print("已經移除廣告，直接執行獎勵");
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
                UnityEvent M_Event = new UnityEvent();
                M_Event.AddListener(_Action);
                M_Event.Invoke();
                M_Event.RemoveAllListeners();
            }

        }
    }

    public override void IAPRemoveAds()
    {
        // Only sets the preference, which AdsControl has already set before calling this.
        PlayerPrefs.SetInt("Remove_Ads", 1);
    }
}
