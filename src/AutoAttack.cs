/*
 * Grants a timed automatic attack after a rewarded video. ShowDialog offers the video, and
 * ShowVideoAds passes AutoATK as the reward. AutoATK starts a 600-second countdown and enables the
 * component. FixedUpdate then hits the box every 0.5 seconds, and once the timer runs out it
 * disables itself and restores the button.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class AutoAttack : MonoBehaviour
{
    public Button Auto_Btn;
    public GameObject Timer_Obj;
    public Text Timer_txt;

    float Timer;
    float AtkTimer;
    float AtkSpeed =  0.5f;

    public BoxControl Box_Control;
    public SysDialog Sys_Dialog;
    public AdsVideoControl AdsVideo_Control;

    public void Start()
    {
        AdsVideo_Control = FindObjectOfType<AdsVideoControl>();
    }

    public void AutoATK()
    {
        Auto_Btn.interactable = false;
        Timer = 600;
        enabled = true;
        Timer_Obj.SetActive(true);
        Timer_txt.text = Timer.ToString("#.0");
        Sys_Dialog.CloseDialog();
    }

    public void ShowVideoAds()
    {
        AdsVideo_Control.ShowRewardedAd(AutoATK);
        Sys_Dialog.CloseDialog();
    }

    public void ShowDialog()
    {
        bool _IsReady = AdsVideo_Control.GetRewardAds();

        Sys_Dialog.SetDialog("观看影片获得600秒的自动打击。", "看", "不看", ShowVideoAds, CloseDialog, _IsReady); 
    }


    public void CloseDialog()
    {
        Sys_Dialog.CloseDialog();
    }

    public bool IsAtk()
    {
        return Timer > 0;
    }

    void FixedUpdate()
    {
        Timer-= Time.deltaTime;
        Timer_txt.text = Timer.ToString("#.0");
        if (Timer <= 0)
        {
            enabled = false;
            Timer_Obj.SetActive(false);
            Timer_txt.text = "0";
            Auto_Btn.interactable = true; 
        }

        // A hit can still land in the step where the timer expires.
        AtkTimer += Time.deltaTime;
        if (AtkTimer >= AtkSpeed)
        {
            AtkTimer = 0;
            // The integer Range overload excludes its max, so x and y are each -1 or 0. Hit then
            // picks its click sound by y.
            Vector3 _Offset = new Vector3(UnityEngine.Random.Range(-1,1), UnityEngine.Random.Range(-1, 1),0); 
            Box_Control.Hit (_Offset);
        }
    }
}
