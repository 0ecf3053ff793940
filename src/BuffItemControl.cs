/*
 * Manages buff potions, whose count lives in LocalData. OpenBuff uses one potion, starts a
 * 20-second countdown, turns on the box's damage buff and disables the button. FixedUpdate counts
 * down. CloseBuff then ends the buff, disables this component and re-enables the button if potions
 * remain.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuffItemControl : MonoBehaviour
{
    LocalData Local_Data;
    BoxControl Box_Control;

    public Button BuffItme_Btn;
    public GameObject BuffTimer_Obj;
    public Text ItemNum_txt;
    public Text BuffTimer_Txt;
    float BuffTimer;
    public SysDialog Sys_Dialog;


    // Use this for initialization
    void Start()
    {
        Local_Data = FindObjectOfType<LocalData>();
        Box_Control = FindObjectOfType<BoxControl>();
        ResetBuffItemDisplay();
    }


    public bool IsBuff()
    {
        return BuffTimer > 0;
    }

    public void FixedUpdate()
    {
        BuffTimer -= Time.deltaTime;
        BuffTimer_Txt.text = BuffTimer.ToString("#.0");
        // The component starts enabled with the timer at 0, so the first step calls CloseBuff.
        // That clears the box buff and disables the component until OpenBuff runs.
        if (BuffTimer <= 0)
        {
            CloseBuff();
        }
    }

    public void ShowDialog()
    {
        Sys_Dialog.SetDialog("10秒内，伤害5倍提升。",  "用", "不用", OpenBuff);
    }

    public void ResetBuffItemDisplay()
    {
        ItemNum_txt.text = Local_Data.Buff_Item.ToString();
        if (Local_Data.Buff_Item <= 0)
        {
            BuffItme_Btn.interactable = false;
        }if (Local_Data.Buff_Item > 0)
        {
            BuffItme_Btn.interactable = true;
        }
    }


    public void OpenBuff()
    {
        BuffTimer = 20;
        BuffTimer_Obj.SetActive(true);
        BuffTimer_Txt.text = BuffTimer.ToString("#.0");
        enabled = true;
        Box_Control.SetBuff(true);

        Local_Data.UseBuffItem();
        ItemNum_txt.text = Local_Data.Buff_Item.ToString();
        // The button stays off for the length of the buff. CloseBuff decides whether to turn it
        // back on.
        BuffItme_Btn.interactable = false;
    }

    public void CloseBuff()
    {
        BuffTimer_Txt.text = "0";
        BuffTimer_Obj.SetActive(false);
        enabled = false;
        Box_Control.SetBuff(false);

        if (Local_Data.Buff_Item <= 0)
        {
            BuffItme_Btn.interactable = false;
        }
        else
        {
            BuffItme_Btn.interactable = true;
        }
    }

    public void AddBuffItem(int _Value)
    {
        Local_Data.AddBuffItem(_Value);
        ItemNum_txt.text = Local_Data.Buff_Item.ToString();
        if (Local_Data.Buff_Item <= 0)
        {
            BuffItme_Btn.interactable = false;
        }
        else
        {
            BuffItme_Btn.interactable = true;
        }
    }
}
