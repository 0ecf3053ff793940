/*
 * Banner ad type that adds show, hide and destroy hooks; these do nothing until a subclass
 * overrides them.
 */
using UnityEngine;
using UnityEngine.Events;

public class Banner_AdClass : AdsClass
{
    #region 宣告

    #endregion

    #region 內部
    public virtual void ShowBannerAd()
    {
    }

    public virtual void DestroyBanner()
    {
    }

    public virtual void HideBanner()
    {
    }
    #endregion
}
