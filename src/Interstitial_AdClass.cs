/*
 * Interstitial ad type with no members beyond those inherited from AdsClass.
 */
using UnityEngine;
using UnityEngine.Events;

public class Interstitial_AdClass : AdsClass
{
    #region 宣告

    #endregion

    #region 內部

    #endregion
}
