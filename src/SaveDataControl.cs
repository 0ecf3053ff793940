/*
 * Stores SaveData records in PlayerPrefs as JSON under keys "SaveData_0", "SaveData_1" and so on.
 * Init counts keys from zero until it reaches one whose value is one character or shorter, then
 * loads that many records in order. AddData puts a new record first. The no-argument SaveData
 * rewrites every key in list order and blanks the key after the last one, which ends the count on
 * the next load.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using System.Linq;

[System.Serializable]
public class SaveData{

    public string Name;
    public int Index;
    public List<int> Type_List = new List<int>();
    public List<int> Skin_List = new List<int>();
    public List<int> Dir_List = new List<int>();

}

public class SaveDataControl : MonoBehaviour {



    public int SaveNum;
    public List<SaveData> SaveData_List = new List<SaveData>();
    public SaveData TestData;



    public void Start()
    {
        Init();        
    }

    public void Init()
    {
        SaveNum = 0;
        GetSaveNum();
        GetData();
    }

    //先取得存檔數量
    public void GetSaveNum()
    {
        string Temp = PlayerPrefs.GetString("SaveData_" + SaveNum);
        if(Temp.Length > 1)
        {
            print("取得存黨紀錄Temp:" + Temp);
            SaveNum++;

            // The recursion stops at 100, so keys beyond SaveData_99 are never counted.
            if(SaveNum < 100)
            {
                GetSaveNum();
            }
        }

    }

    //取得儲存的檔案
    public void GetData()
    {
        for(int i=0; i<SaveNum; i++)
        {
            string Str = PlayerPrefs.GetString("SaveData_" + i);
            SaveData Tempdata = JsonMapper.ToObject<SaveData>(Str);
            SaveData_List.Add(Tempdata);
        }
    }

    //排序
    public void SortData()
    {
        if (SaveData_List.Count == 0)
        {
            return;
        }
        
        SaveData_List.Sort(delegate (SaveData x, SaveData y)
        {
            if (x.Index > y.Index)
                return 1;
            else if (x.Index == y.Index)
                return 0;
            else
                return -1;

        });
    }

    //添加進去
    public void AddData(SaveData _Data)
    {
        for(int i=0; i<SaveData_List.Count; i++)
        {
            SaveData_List[i].Index = i + 1;
        }
        // Existing records get Index 1 to n and the new one gets 0, so sorting puts it first: with
        // two records the list becomes [new, old0, old1].
        _Data.Index = 0;

        SaveData_List.Add(_Data);
        SortData();
        SaveData();
    }

    //刪除
    public void RemoveData(SaveData _Data)
    {
        SaveData_List.Remove(_Data);
        SaveData();
    }

    //儲存
    public void  SaveData(int _Index)
    {
        string Temp = JsonMapper.ToJson(SaveData_List[_Index]);
        PlayerPrefs.SetString("SaveData_" + _Index ,Temp);
        print("新增了了:SaveData_" + _Index);
        TestData = JsonMapper.ToObject<SaveData>(PlayerPrefs.GetString("SaveData_" + _Index));
    }

    //全部儲存
    public void SaveData()
    {
        for(int i=0; i<SaveData_List.Count; i++)
        {
            SaveData_List[i].Index = i;
            string Temp = JsonMapper.ToJson(SaveData_List[i]);
            PlayerPrefs.SetString("SaveData_" + i, Temp);
        }
        print("清除了:SaveData_" + SaveData_List.Count);
        // Blanking the key after the last record ends the scan in GetSaveNum there, so a longer
        // list left behind, for example after RemoveData, is not loaded again.
        PlayerPrefs.SetString("SaveData_" + SaveData_List.Count, "");
    }

}
