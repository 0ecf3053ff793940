/*
 * Picks the first ready app-wall ad from Ads_Arr and later shows it as a rewarded ad, or runs the
 * reward at once when the Remove_Ads preference is set. GetRewardAds must run before
 * ShowRewardedAd, because the chosen ad is kept in Target_Ads between the two calls.
 */
using UnityEngine;
using UnityEngine.Events;

public class AdsAppWallControl : AdsControlClass
{
    public AppWall_AdClass[] Ads_Arr;
    private AppWall_AdClass Target_Ads;

    public bool GetRewardAds()
    {
        // Cleared first so that a failed search leaves no stale ad from an earlier call.
        Target_Ads = null;

        bool M_Bool = false;
        for (int i = 0; i < Ads_Arr.Length; i++)
        {
            if (Ads_Arr[i].GetAdsReady())
            {
                Target_Ads = Ads_Arr[i];
                M_Bool = true;
                break;
            }
        }
        return M_Bool;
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
    }
}
