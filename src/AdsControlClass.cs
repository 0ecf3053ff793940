/*
 * Base for ad controllers, which AdsControl notifies when ads are removed.
 */
using UnityEngine;

public class AdsControlClass : MonoBehaviour
{
    public virtual void IAPRemoveAds()
    {
    }
}
