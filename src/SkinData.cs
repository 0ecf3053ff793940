using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One skin type's art: its pieces' indexes, and for each index its icon and its image as worn.
/// </summary>
[Serializable]
public class SkinData
{
    public List<int> Over_Library = new List<int>();
    public List<Sprite> Icon_List = new List<Sprite>();
    public List<Sprite> Img_List = new List<Sprite>();
}
