/*
 * Runs the box the player taps open. Each tap or auto hit takes 1 HP, or 3 while the buff is on,
 * and HP is saved to PlayerPrefs after every hit so it survives restarts. When HP reaches 0 or
 * below, Open draws a random skin from LocalData and blocks further hits until Close reloads full
 * HP. When LocalData's Type_List is empty, every skin is collected and the box stays in an end
 * state where taps only play an animation and a sound. BuffItemControl switches the damage buff
 * through SetBuff.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class BoxControl : MonoBehaviour {
    public LocalData Local_Data;
    public BoxDataControl BoxData_Control;
    public ImageLibrary Image_Library;

    public int Lv = 1;
    public int MaxHP = 50;
    public int CurHP = 50;

    /// <summary>
    /// IsOpen blocks Hit, for both taps and AutoAttack. IsDie marks the end state once everything
    /// is collected.
    /// </summary>
    bool IsOpen;
    bool IsDie;

    public Animator Anim;
    public GetSkinButton GetSkin_Button;
    public ItemIcon Item_Icon;

    public Text HP_txt;
    public Slider HP_Slider;
    public ClickEffectControl ClickEffect_Control;
    public DemageDisplayControl DemageDisplay_Control;

    public SysDialog Sys_Dialog;
    TempSkinLibraryControl TempSkinLibrary_Control;

    AudioControl SE;

    public GameObject OpenEffect;
    public GameObject OverLockMask;

    bool IsBuff;
    /// <summary>
    /// Cycles 0, 1, 2 and picks the clip suffix, such as "open1" or "over2". Open and the end-state
    /// taps share this counter.
    /// </summary>
    int Die_Index;

    int Damage;

    Progress m_Progress;
    // Use this for initialization
    void Start () {
        Local_Data = FindObjectOfType<LocalData>();
        Image_Library = FindObjectOfType<ImageLibrary>();
        SE = FindObjectOfType<AudioControl>();
        BoxData_Control = FindObjectOfType<BoxDataControl>();
        m_Progress = FindObjectOfType<Progress>();
        DemageDisplay_Control = FindObjectOfType<DemageDisplayControl>();

        TempSkinLibrary_Control = FindObjectOfType<TempSkinLibraryControl>();

        if (Local_Data.Type_List.Count == 0)
        {
            // 解鎖完成
            IsOpen = true;
            IsDie = true;
            Anim.SetTrigger("Die");
            HP_Slider.gameObject.SetActive(false);
            OverLockMask.SetActive(true);
        }
        else
        {
            IsDie = false;
            GetCurHP();
        }
        Die_Index = 0;
        IsBuff = false;
    }

    // Update is called once per frame
    void Update () {
        // 通常
        if (IsOpen)
        {
            // 點擊結束畫面
            if (IsDie)
            {
                if (Input.GetMouseButtonDown(0))
                {
                    Anim.SetTrigger("Die_Hit");
                    SE.PlayAudio("over"+Die_Index);
                    Die_Index++;
                    Die_Index = Die_Index >= 3 ? 0 : Die_Index;
                }
            }
        }
        else
        {
            if (Input.GetMouseButtonDown(0))
            {
                // Only x and y come from the tap. z is fixed at -0.25 for both the effect and the
                // hit position.
                Vector3 _Pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                Vector3 _Offset = new Vector3(_Pos.x, _Pos.y, -0.25f);
                ClickEffect_Control.GetEffect(_Offset);
                Hit(_Offset);
            }
        }
    }

    public void Hit(Vector3 _Pos) {
        // 如果已經打完了就不能打了
        if (IsOpen) { return; }


        // 如果沒打死就造成傷害
        Damage = 1;
        if (IsBuff) { Damage = 3; }

        if (Damage > 3) {
            Application.Quit();
            return;
        }

        CurHP -= Damage;
        DemageDisplay_Control.SpawnDeamgeDisplay(Damage, IsBuff);
        // For example, 49 HP shows "49/50" and sets the slider to 0.98.
        HP_txt.text = string.Empty + CurHP + "/" + MaxHP;
        HP_Slider.value = (float)CurHP / (float)MaxHP;

        Anim.SetTrigger("Hit");
        if (IsBuff) {
            SE.PlayAudio("Crit");
        } else {
            // Taps above y = -0.6 use one click sound, and taps below use the other.
            if (_Pos.y > -0.6f) {
                SE.PlayAudio("點擊1");
            } else {
                SE.PlayAudio("點擊2");
            }
        }
        // With the buff, HP can drop below 0, such as 2 - 3 = -1. That value is saved, and
        // GetCurHP later refills it.
        PlayerPrefs.SetInt("CurHP", CurHP);
        if(CurHP <= 0) { Open(); }
    }

    public void GetCurHP() { // 取得當前HP值
        MaxHP = 50;
        // A missing key reads 0, which falls through to the refill, so a new game starts at 50/50.
        CurHP = PlayerPrefs.GetInt("CurHP");
        if(CurHP <= 0) { CurHP = MaxHP; }

        HP_Slider.value = (float)CurHP / (float)MaxHP;
        HP_Slider.gameObject.SetActive(true);
        HP_txt.text = string.Empty + CurHP + "/" + MaxHP;
    }

    public void Open() {
        if (Local_Data.Type_List.Count == 0)
        {
            // 解鎖完成
            Anim.SetTrigger("Die");
            HP_Slider.gameObject.SetActive(false);
            Sys_Dialog.SetDialog("當前服裝已經收集完畢，請期待下次改版", "OK");
            OverLockMask.SetActive(true);
            IsOpen = true;
            IsDie = true;
        }else
        {
            // 解鎖沒有完成
            GetSkin();
            
            IsOpen = true;
            Anim.SetTrigger("Open");
            // Passes the buff state to the skin button at the moment the box opens.
            GetSkin_Button.Show(IsBuff);
            HP_Slider.gameObject.SetActive(false);
            OpenEffect.SetActive(true);

            SE.PlayAudio("open"+Die_Index);
            Die_Index++;
            Die_Index = Die_Index >= 3 ? 0 : Die_Index;
        }
    }

    public void Close() {
        if (Local_Data.Type_List.Count == 0)
        {
            // 解鎖完成
            Anim.SetTrigger("Die");
            HP_Slider.gameObject.SetActive(false);
            Sys_Dialog.SetDialog("當前服裝已經收集完畢，請期待下次改版", "OK");
        }else
        {
            // 解鎖沒有完成
            IsOpen = false;
            Anim.SetTrigger("Idle");
            // HP that was saved at 0 or below is refilled here, so the next round starts at full.
            GetCurHP();
        }

        GetSkin_Button.Hide();
        Item_Icon.Hide();
        OpenEffect.SetActive(false);
    }
    public void GetSkin()
    {
        string _str = Local_Data.RandomGetSkin();
        // Expects "type_index", so "2_5" gives type 2 and index 5. int.Parse throws on a
        // non-numeric part.
        string[] _Ary = _str.Split('_');
        int _Type = int.Parse(_Ary[0]);
        int _Index = int.Parse(_Ary[1]);
        Sprite _spr = Image_Library.GetSkinIcon(_Type, _Index);
        SetItem_Icon(_spr);
        TempSkinLibrary_Control.AddTempSkin(_spr);
        // Only this overload counts toward progress. The two-argument overload adds the skin icon
        // without drawing or counting.
        Local_Data.CurValue += 1;
        m_Progress.Show();
    }

    public void GetSkin(int _Type, int _Index)
    {
        Sprite _spr = Image_Library.GetSkinIcon(_Type, _Index);
        SetItem_Icon(_spr);
        TempSkinLibrary_Control.AddTempSkin(_spr);
    }

    public void SetItem_Icon (Sprite _Img){
        Item_Icon.Show(_Img);
    }

    public void SetBuff(bool boo)
    {
        IsBuff = boo;
    }
}
