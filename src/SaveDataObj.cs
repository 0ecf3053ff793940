/*
 * Shows one saved outfit's skin images and forwards remove and apply requests to SavePage through
 * a confirm dialog. AddEffect starts a bouncing scale animation that Update runs until it settles,
 * after which the component disables itself. SetData also disables it, so a refreshed entry stays
 * still unless AddEffect follows.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class SaveDataObj : MonoBehaviour
{
    private SaveData m_Data;
    public Image[] Skin_Arr;
    public ImageLibrary Image_Library;
    public SavePage Save_Page;
    public Sprite Cube;
    public Transform Group;

    private float timer = 0.0f;
    private float Speed = 0.0f;
    private float targetValue = 0.0f;
    private float TempValue = 0.0f;
    private float SpeedValue = 0.7f;

    public void Remove()
    {
        Save_Page.GetSys_Dialog().SetDialog("是否删除该存档?", "是", "否", DoRemove);
    }

    public void DoRemove()
    {
        gameObject.SetActive(false);
        Save_Page.RemoveData(m_Data);
    }

    public void Update()
    {
        timer += Time.deltaTime; //週期遞增
        // timer keeps growing and is never reset between legs, so Speed climbs faster each frame
        // and each later leg finishes sooner.
        Speed += timer * SpeedValue;
        // Vector3.Lerp clamps Speed to 1, so a Speed past 1 lands exactly on targetValue.
        Group.transform.localScale = Vector3.Lerp(Vector3.one * TempValue, Vector3.one * targetValue, Speed);
        if (Speed >= 1.0f)
        {
            Speed = 0.0f;
            TempValue = targetValue;
            // Each new target is mirrored about 1 and shrunk by 1.65. Starting at 1.25, the
            // targets run 0.848, 1.092, 0.944 and then 1.034, which is within 0.05 of 1 and ends
            // the animation.
            targetValue = 1.0f + (1.0f - targetValue) / 1.65f;
            if (Mathf.Abs(1.0f - targetValue) < 0.05f)
            {
                Group.transform.localScale = Vector3.one;
                enabled = false;
            }
        }
    }

    public void Init(SavePage _SavePage)
    {
        Save_Page = _SavePage;
    }

    public void AddEffect()
    {
        gameObject.SetActive(true);
        enabled = true;
        // Scale starts at zero, but the first Update frame lerps from 1 toward 1.25, so the entry
        // jumps to about full size at once.
        Group.transform.localScale = Vector3.zero;
        TempValue = 1.0f;
        targetValue = 1.25f;
        timer = 0.0f;
        Speed = 0.0f;
    }

    public void SetData(SaveData _Data)
    {
        Image_Library = FindObjectOfType<ImageLibrary>();

        m_Data = _Data;

        for (int i = 0; i < _Data.Skin_List.Count; i++)
        {
            SetSkin(i, m_Data.Skin_List[i]);
        }

        enabled = false;
    }

    public void ApplySkin()
    {
        Save_Page.GetSys_Dialog().SetDialog("要套用该样式吗？", "是", "否", DoApplySkin);
    }

    public void DoApplySkin()
    {
        Save_Page.ApplySkin(m_Data);
        Save_Page.gameObject.SetActive(false);
    }

    public void SetSkin(int _TypeIndex, int _Index)
    {
        if (_Index > -1)
        {
            Skin_Arr[_TypeIndex].sprite = Image_Library.GetSkinImg(m_Data.Type_List[_TypeIndex], _Index);

            // The x scale comes from Dir_List, so a negative entry mirrors the image.
            Skin_Arr[_TypeIndex].transform.localScale = new Vector3(m_Data.Dir_List[_TypeIndex], 1, 1);
            Skin_Arr[_TypeIndex].enabled = true;
            Skin_Arr[_TypeIndex].gameObject.SetActive(true);
        }
        else
        {
            // Without a chosen skin, types 14, 11, 12 and 17 still show a default image (skin 0,
            // the library's underwear or panties sprite, or Cube); any other type hides the slot.
            if (m_Data.Type_List[_TypeIndex] == 14)
            {
                Skin_Arr[_TypeIndex].sprite = Image_Library.GetSkinImg(m_Data.Type_List[_TypeIndex], 0);
                Skin_Arr[_TypeIndex].enabled = true;
                Skin_Arr[_TypeIndex].gameObject.SetActive(true);
            }
            else if (m_Data.Type_List[_TypeIndex] == 11)
            {
                Skin_Arr[_TypeIndex].sprite = Image_Library.underwear;
                Skin_Arr[_TypeIndex].enabled = true;
                Skin_Arr[_TypeIndex].gameObject.SetActive(true);
            }
            else if (m_Data.Type_List[_TypeIndex] == 12)
            {
                Skin_Arr[_TypeIndex].sprite = Image_Library.panties;
                Skin_Arr[_TypeIndex].enabled = true;
                Skin_Arr[_TypeIndex].gameObject.SetActive(true);
            }
            else if (m_Data.Type_List[_TypeIndex] == 17)
            {
                Skin_Arr[_TypeIndex].sprite = Cube;
                Skin_Arr[_TypeIndex].enabled = true;
                Skin_Arr[_TypeIndex].gameObject.SetActive(true);
            }
            else
            {
                Skin_Arr[_TypeIndex].gameObject.SetActive(false);
            }
        }
    }
}
