/*
 * Parses the assigned JSON text asset into a list of BoxHPData level and health entries at Start,
 * and locates the LocalData instance.
 */
using System.Collections.Generic;
using UnityEngine;

public class BoxDataControl : MonoBehaviour
{
    public LocalData Local_Data;
    public List<BoxHPData> BoxData_List = new List<BoxHPData>();
    public TextAsset Json_txt;

    // Use this for initialization
    void Start()
    {
        BoxData_List = LitJson.JsonMapper.ToObject<List<BoxHPData>>(Json_txt.text);
        Local_Data = FindObjectOfType<LocalData>();
    }
}
