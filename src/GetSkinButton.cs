using UnityEngine;

/// <summary>
/// The button that takes the won piece; its buff mark shows when the piece was won under a potion.
/// </summary>
public class GetSkinButton : MonoBehaviour
{
    public GameObject Buff_Obj;

    public void Show(bool _IsBuff)
    {
        gameObject.SetActive(true);
        Buff_Obj.SetActive(_IsBuff);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
