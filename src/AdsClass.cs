/*
 * Base for each ad unit. It holds the unit's ids and ready flag, and runs the reward listeners in
 * Unity_Event 0.75 seconds after GetRewarded is called.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class AdsClass : MonoBehaviour
{
    #region 宣告

    public string Android_AdId;
    public string Ios_AdId;

    protected string AdsId;
    public bool IsTest;

    public bool IsReady;

    public TextMesh TT;

    public UnityEvent Unity_Event = new UnityEvent();
    #endregion
    #region 內部
    public virtual void Init()
    {
        

        AdsId = Android_AdId;
        

        // The scene needs an object named TT with a TextMesh; otherwise GetComponent is called on
        // null and Init throws.
        TT = GameObject.Find("TT").GetComponent<TextMesh>();

        print("m_AdsId:" + AdsId + "__:" + gameObject.name);
    }

    public virtual bool GetAdsReady()
    {
        return IsReady;
    }

    public virtual void ShowRewardedAd(UnityAction _Action)
    {
    }

    public void GetRewarded()
    {
        StartCoroutine(RunEvent());
        // IsReady drops at once, while the listeners run later on the coroutine.
        IsReady = false;
    }

    public IEnumerator RunEvent()
    {
        yield return new WaitForSeconds(0.75f);
        if (Unity_Event != null)
        {
            Unity_Event.Invoke();
        }
        Unity_Event.RemoveAllListeners();
    }

    public virtual void TestAdsReady()
    {
    }

    public virtual void TestAdsShow()
    {
    }

    #endregion
}
