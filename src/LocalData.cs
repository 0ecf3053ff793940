using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The collection and the potions, saved in PlayerPrefs. A piece is saved as "Skin_type_index" = 1.
/// </summary>
public class LocalData : MonoBehaviour
{
    ImageLibrary Image_Library;

    /// <summary>
    /// The types that still have a piece to collect; empty means all is collected.
    /// </summary>
    public List<int> Type_List = new List<int>();

    public int CurValue;
    public int AllValue;
    public int Buff_Item;

    // Loads before every Start, so BoxControl already sees the saved Type_List.
    void Awake()
    {
        Image_Library = FindObjectOfType<ImageLibrary>();
        Buff_Item = PlayerPrefs.GetInt("Buff_Item");
        SetOverValue();
    }

    bool HasSkin(int _Type, int _Index)
    {
        return PlayerPrefs.GetInt("Skin_" + _Type + "_" + _Index) == 1;
    }

    bool IsOver(int _Type)
    {
        return Image_Library.All_SkinData_List[_Type].Over_Library.TrueForAll(i => HasSkin(_Type, i));
    }

    public void AddSkin(int _Type, int _Index)
    {
        PlayerPrefs.SetInt("Skin_" + _Type + "_" + _Index, 1);
        if (IsOver(_Type))
        {
            Type_List.Remove(_Type);
        }
    }

    /// <summary>
    /// Collects a random piece not yet collected and returns it as "type_index".
    /// </summary>
    public string RandomGetSkin()
    {
        int _Type = Type_List[Random.Range(0, Type_List.Count)];
        List<int> _Index_List = Image_Library.All_SkinData_List[_Type].Over_Library.FindAll(i => !HasSkin(_Type, i));
        int _Index = _Index_List[Random.Range(0, _Index_List.Count)];
        AddSkin(_Type, _Index);
        return _Type + "_" + _Index;
    }

    public void SetCurValue()
    {
        CurValue = 0;
        for (int i = 0; i < Image_Library.All_SkinData_List.Count; i++)
        {
            CurValue += Image_Library.All_SkinData_List[i].Over_Library.FindAll(j => HasSkin(i, j)).Count;
        }
    }

    public void SetAllValue()
    {
        AllValue = 0;
        for (int i = 0; i < Image_Library.All_SkinData_List.Count; i++)
        {
            AllValue += Image_Library.All_SkinData_List[i].Over_Library.Count;
        }
    }

    public void SetOverValue()
    {
        Type_List.Clear();
        for (int i = 0; i < Image_Library.All_SkinData_List.Count; i++)
        {
            if (!IsOver(i)) { Type_List.Add(i); }
        }
    }

    public float GetProgress()
    {
        return (float)CurValue / (float)AllValue;
    }

    public void AddBuffItem(int _Value)
    {
        Buff_Item += _Value;
        PlayerPrefs.SetInt("Buff_Item", Buff_Item);
    }

    public void UseBuffItem()
    {
        Buff_Item--;
        PlayerPrefs.SetInt("Buff_Item", Buff_Item);
    }
}
