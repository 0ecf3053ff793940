using UnityEngine;

/// <summary>
/// The outfit that the player wears, shown on the layers of the SaveDataObj beside it, one layer a
/// skin type.
/// </summary>
public class PlayerSkinControl : MonoBehaviour
{
    public SaveData Cur_Data = new SaveData();
    SaveDataObj Skin_Obj;

    void Start()
    {
        Skin_Obj = GetComponent<SaveDataObj>();
        // The starting outfit: nothing chosen on any layer.
        for (int i = 0; i < Skin_Obj.Skin_Arr.Length; i++)
        {
            Cur_Data.Type_List.Add(i);
            Cur_Data.Skin_List.Add(-1);
            Cur_Data.Dir_List.Add(1);
        }
        SetCurSkin(Cur_Data);
    }

    public SaveData ChangeToData()
    {
        SaveData _Data = new SaveData();
        _Data.Type_List.AddRange(Cur_Data.Type_List);
        _Data.Skin_List.AddRange(Cur_Data.Skin_List);
        _Data.Dir_List.AddRange(Cur_Data.Dir_List);
        return _Data;
    }

    public void SetCurSkin(SaveData _Data)
    {
        Cur_Data = _Data;
        Skin_Obj.SetData(Cur_Data);
    }
}
