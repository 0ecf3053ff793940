using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The skin art, set in the scene; the index in All_SkinData_List is the skin type.
/// </summary>
public class ImageLibrary : MonoBehaviour
{
    public List<SkinData> All_SkinData_List = new List<SkinData>();

    // Shown by types 11 and 12 when nothing is chosen.
    public Sprite underwear;
    public Sprite panties;

    public Sprite GetSkinIcon(int _Type, int _Index)
    {
        return All_SkinData_List[_Type].Icon_List[_Index];
    }

    public Sprite GetSkinImg(int _Type, int _Index)
    {
        return All_SkinData_List[_Type].Img_List[_Index];
    }
}
