using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The icons of the pieces won since the game started.
/// </summary>
public class TempSkinLibraryControl : MonoBehaviour
{
    public List<Sprite> TempSkin_List = new List<Sprite>();

    public void AddTempSkin(Sprite _Img)
    {
        TempSkin_List.Add(_Img);
    }
}
