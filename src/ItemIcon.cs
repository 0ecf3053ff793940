using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The won piece's icon, on the object's Image.
/// </summary>
public class ItemIcon : MonoBehaviour
{
    public void Show(Sprite _Img)
    {
        GetComponent<Image>().sprite = _Img;
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
