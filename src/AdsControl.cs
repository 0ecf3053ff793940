/*
 * Sets the Remove_Ads preference to 1 and then tells each controller in AdsControl_Arr. Resetting
 * only clears the preference and notifies none of them.
 */
using UnityEngine;

public class AdsControl : MonoBehaviour
{
    public AdsControlClass[] AdsControl_Arr;

    public void Start()
    {
    }

    public void IAPRemoveAds()
    {
        PlayerPrefs.SetInt("Remove_Ads", 1);
        for (int i = 0; i < AdsControl_Arr.Length; i++)
        {
            AdsControl_Arr[i].IAPRemoveAds();
        }
    }

    public void ResetIAPAds()
    {
        PlayerPrefs.SetInt("Remove_Ads", 0);
    }
}
