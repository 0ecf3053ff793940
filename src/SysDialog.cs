using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// The one message box: an info text and a yes and a no button. Each SetDialog replaces the buttons'
/// earlier actions.
/// </summary>
public class SysDialog : MonoBehaviour
{
    public Text Info_txt;
    public Button Yes_Btn;
    public Text Yes_txt;
    public Button No_Btn;
    public Text No_txt;

    /// <summary>
    /// One button, which closes the dialog.
    /// </summary>
    public void SetDialog(string _Info, string _Ok)
    {
        SetDialog(_Info, _Ok, string.Empty, CloseDialog, CloseDialog, true);
        No_Btn.gameObject.SetActive(false);
    }

    /// <summary>
    /// Yes runs the action, then closes; no only closes.
    /// </summary>
    public void SetDialog(string _Info, string _Yes, string _No, UnityAction _YesAction)
    {
        SetDialog(_Info, _Yes, _No, () => { _YesAction(); CloseDialog(); }, CloseDialog, true);
    }

    /// <summary>
    /// The callers close the dialog themselves; yes can be pressed only when _IsReady.
    /// </summary>
    public void SetDialog(string _Info, string _Yes, string _No, UnityAction _YesAction, UnityAction _NoAction, bool _IsReady)
    {
        gameObject.SetActive(true);
        Info_txt.text = _Info;
        SetButton(Yes_Btn, Yes_txt, _Yes, _YesAction);
        SetButton(No_Btn, No_txt, _No, _NoAction);
        Yes_Btn.interactable = _IsReady;
    }

    void SetButton(Button _Btn, Text _Txt, string _Str, UnityAction _Action)
    {
        _Btn.gameObject.SetActive(true);
        _Txt.text = _Str;
        _Btn.onClick.RemoveAllListeners();
        _Btn.onClick.AddListener(_Action);
    }

    public void CloseDialog()
    {
        gameObject.SetActive(false);
    }

    public void ShowNoAdsDialog()
    {
        SetDialog("目前没有可以观看的影片，请稍后再试。", "确定");
    }
}
