/*
 * Runs a recurring bonus offer. FixedUpdate counts to 60 seconds; if a rewarded video is ready it
 * calls the NPC in and stops counting, and otherwise it starts another 60 seconds. CallNPC wires
 * the NPC button to ShowDialog and sets GetBuffItem as the reward action. ShowVideoAds hands that
 * action to the video ad control. GetBuffItem adds one buff item and refreshes BuffItemControl's
 * display. The NPC's Hide calls Reset, which restarts the countdown.
 */
using UnityEngine;
using UnityEngine.UI;

public class BonusControl : MonoBehaviour
{
    public BonusNPCControl BonusNPC_Control;
   public Button Npc;
    public AdsInterstitialControl AdsInterstitial_Control;
    public AdsVideoControl AdsVideo_Control;

    LocalData Local_Data;
    BoxControl Box_Control;
    BuffItemControl BuffItem_Control;

    public float Timer;
    bool IsLookAds;

    /// <summary>
    /// Reward action handed to the ad controls. SetBonus sets it to GetBuffItem before the NPC
    /// appears.
    /// </summary>
    UnityEngine.Events.UnityAction m_Action;

    public SysDialog Sys_Dialog;

    // Use this for initialization
    void Start()
    {
        AdsInterstitial_Control = FindObjectOfType<AdsInterstitialControl>();
        print("AdsInterstitial_Control:"+(AdsInterstitial_Control != null));
        AdsVideo_Control = FindObjectOfType<AdsVideoControl>();
        print("AdsVideo_Control:" + (AdsVideo_Control != null));


        Local_Data = FindObjectOfType<LocalData>();
        Box_Control = FindObjectOfType<BoxControl>();
        BuffItem_Control = FindObjectOfType<BuffItemControl>();
        Timer = 0;
    }

    void FixedUpdate()
    {
        Timer += Time.deltaTime;
        if (Timer >= 60)
        {
            if (AdsVideo_Control.GetRewardAds())
            {
                CallNPC();
            }
            else
            {
                Timer = 0;
            }
        }
    }

    public void Reset()
    {
        Timer = 0;
        enabled = true;
    }

    public void CallNPC()
    {
        enabled = false;
        SetBonus();
        BonusNPC_Control.Open();
    }

    public void SetBonus()
    {
        IsLookAds = false;
        Npc.interactable = true;
        // Listeners are cleared first so that repeated bonuses don't stack several ShowDialog
        // calls on one click.
        Npc.onClick.RemoveAllListeners();
        Npc.onClick.AddListener(ShowDialog);
        m_Action = GetBuffItem;
    }

    public void ShowDialog()
    {
        bool _IsReady = AdsVideo_Control.GetRewardAds();
        Sys_Dialog.SetDialog("观看影片获得20秒内伤害三倍的药水。", "观看", "不看", ShowVideoAds, CloseDialog, _IsReady);
    }


    // 影片廣告
    public void ShowVideoAds() 
    {
        IsLookAds = true;
        AdsVideo_Control.ShowRewardedAd(m_Action);
        // Closing right after the request sends the NPC away and disables its button, whether or
        // not the ad later completes.
        CloseDialog();

        print("嘗試觀看Video廣告");
    }

    public void NoAdsDialog() {
        Sys_Dialog.ShowNoAdsDialog();
    } 

    public void CloseDialog()
    {
        Sys_Dialog.CloseDialog();
        BonusNPC_Control.Close();
        Npc.interactable = false;
    }



    // 插頁廣告
    public void ShowInterstitialAds() 
    {
        print("嘗試觀看Interstitial廣告");
        IsLookAds = true;
        AdsInterstitial_Control.ShowRewardedAd(m_Action);
        CloseDialog();
    }

    public void GetBuffItem() {
        Npc.interactable = false;
        BonusNPC_Control.Close();

        // One potion per reward. Local_Data holds the count, and ResetBuffItemDisplay shows it.
        int _Value = 1;
        Local_Data.AddBuffItem(_Value);
        Sys_Dialog.SetDialog("获得了" + _Value + "瓶药水", "确定");

        BuffItem_Control.ResetBuffItemDisplay();
    }
}
