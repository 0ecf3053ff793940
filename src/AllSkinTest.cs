/*
 * Test helper that grants skins: GetSkinTest stores one Type/Index skin in LocalData and shows it
 * through BoxControl, while GetAllSkin stores every skin listed in ImageLibrary.
 */
using UnityEngine;
using UnityEngine.UI;

public class AllSkinTest : MonoBehaviour
{
    private LocalData LocalData;
    private BoxControl Box_Control;
    private ImageLibrary Image_Library;
    public int Type;
    public int Index;
    private int Num;
    void Start()
    {
        LocalData = FindObjectOfType<LocalData>();
        Box_Control = FindObjectOfType<BoxControl>();
        Image_Library = FindObjectOfType<ImageLibrary>();
        // Disabling stops Unity callbacks only; the public methods still run when called.
        enabled = false;
    }
    public void GetSkinTest()
    {
        print("Get");
        LocalData.AddSkin(Type, Index);
        Box_Control.GetSkin(Type, Index);
    }
    public void GetAllSkin()
    {
        for (int i = 0; i < Image_Library.All_SkinData_List.Count; i++)
        {
            // List position i serves as skin type; nothing is passed to BoxControl here.
            for (int j = Image_Library.All_SkinData_List[i].Over_Library.Count, k = 0; k < j; k++) LocalData.AddSkin(i, Image_Library.All_SkinData_List[i].Over_Library[k]);
        }
        print("取得所有衣服");
    }
}
