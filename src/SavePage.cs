/*
 * Lists the saves from SaveDataControl as pooled SaveDataObj entries. It can add the current skin
 * as a new save, remove saves, and apply one back to the player. Each change rebuilds the list by
 * hiding every entry and reusing the entries in order. Adding a save also scrolls to the top and,
 * after half a second, shows an interstitial if one is ready.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class SavePage : MonoBehaviour
{
    public GameObject SaveData_Prefab = null;
    public Transform Group;
    public ScrollRect Scroll_Rect;

    public List<SaveDataObj> SaveDateObj_List = new List<SaveDataObj>();

    public SaveDataControl SaveData_Control;
    public PlayerSkinControl PlayerSkin_Control;
    public SysDialog Sys_Dialog;
    private AudioControl SE;

    private AdsInterstitialControl AdsInterstitial_Control;


    public void Start()
    {
        Init();
    }

    public void Init()
    {
        SE = FindObjectOfType<AudioControl>();
        SaveData_Control = FindObjectOfType<SaveDataControl>();
        PlayerSkin_Control = FindObjectOfType<PlayerSkinControl>();
        AdsInterstitial_Control = FindObjectOfType<AdsInterstitialControl>();

        DisplayData(false);
    }
    public void Update()
    {
    }

    public void DisplayData(bool _IsAdd)
    {
        //關閉所有元件
        for (int i = 0; i < SaveDateObj_List.Count; i++)
        {
            // Hiding every entry first lets GetSaveDataObj hand them back in list order, so
            // SaveData_List[i] lands on SaveDateObj_List[i].
            SaveDateObj_List[i].gameObject.SetActive(false);
        }

        //在開啟需要的
        for (int i = 0; i < SaveData_Control.SaveData_List.Count; i++)
        {
            SaveDataObj M_SaveDateObj = GetSaveDataObj();
            M_SaveDateObj.SetData(SaveData_Control.SaveData_List[i]);
            M_SaveDateObj.gameObject.SetActive(true);
        }

        if (_IsAdd)
        {
            // By that ordering, entry 0 shows SaveData_List[0], and AddEffect runs after SetData
            // so its enable is not undone.
            SaveDateObj_List[0].AddEffect();
            // 1 is the top of a vertical ScrollRect.
            Scroll_Rect.verticalNormalizedPosition = 1.0f;
        }
    }

    public void ApplySkin(SaveData m_Data)
    {
        PlayerSkin_Control.SetCurSkin(m_Data);
        SE.PlayAudio("更衣");
    }

    public SysDialog GetSys_Dialog()
    {
        return Sys_Dialog;
    }

    public void AddData()
    {
        SaveData M_Data = PlayerSkin_Control.ChangeToData();

        string M_Str = string.Empty;
        for (int i = 0; i < M_Data.Skin_List.Count; i++)
        {
            // Builds a log string such as _3_-1_0 from the skin indices.
            M_Str += "_" + M_Data.Skin_List[i];
        }
        print("新增了:" + M_Str);
        SaveData_Control.AddData(M_Data);
        DisplayData(true);
        SE.PlayAudio("更衣");

        StartCoroutine(DelayShowAdsInterstitial());
    }

    IEnumerator DelayShowAdsInterstitial()
    {
        // Set both before and after the wait, so the list is still at the top when the ad check
        // ends.
        Scroll_Rect.verticalNormalizedPosition = 1.0f;
        yield return new WaitForSeconds(0.5f);
        //顯示廣告
        if (AdsInterstitial_Control.GetRewardAds())
        {
            AdsInterstitial_Control.ShowInterstitial();
        }
        Scroll_Rect.verticalNormalizedPosition = 1.0f;
    }

    public void RemoveData(SaveData _Data)
    {
        SE.PlayAudio("按鈕音");
        SaveData_Control.RemoveData(_Data);
        DisplayData(false);
    }

    public SaveDataObj GetSaveDataObj()
    {
        SaveDataObj M_SaveDateObj = null;
        for (int i = 0; i < SaveDateObj_List.Count; i++)
        {
            // An inactive entry is free to reuse. If none is inactive, a new entry is made from
            // the prefab, parented under Group with unit scale, and added to the pool.
            if (!SaveDateObj_List[i].gameObject.active)
            {
                M_SaveDateObj = SaveDateObj_List[i];
                break;
            }
        }

        if (M_SaveDateObj == null)
        {
            GameObject M_Obj = Instantiate(SaveData_Prefab);
            M_Obj.transform.SetParent(Group);
            M_Obj.transform.localScale = Vector3.one;
            M_SaveDateObj = M_Obj.GetComponent<SaveDataObj>();
            M_SaveDateObj.Init(this);
            SaveDateObj_List.Add(M_SaveDateObj);
            
        }

        return M_SaveDateObj;
    }
}
