/*
 * Fills a progress image and a "current/total" text from LocalData, after Start has asked
 * LocalData to set its current, over and total values.
 */
using UnityEngine;
using UnityEngine.UI;

public class Progress : MonoBehaviour {

    public LocalData Local_Data;
    public Image Progress_Img;
    public Text value_txt;


    // Use this for initialization
    void Start () {

        Local_Data = FindObjectOfType<LocalData>();
        Local_Data.SetCurValue();
        Local_Data.SetOverValue();
        Local_Data.SetAllValue();
        Show();
    }

    public void Show()
    {
        Progress_Img.fillAmount = Local_Data.GetProgress();
        value_txt.text = Local_Data.CurValue + "/" + Local_Data.AllValue;
    }
    
}
