/*
 * Video ad type with no members beyond those inherited from AdsClass.
 */
using UnityEngine;
using UnityEngine.Events;

public class Video_AdClass : AdsClass
{
    #region 宣告
    #endregion

    #region 內部
    #endregion
}
