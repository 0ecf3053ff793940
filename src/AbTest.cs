using UnityEngine;
using UnityEngine.UI;
using LitJson;

public class AbTest : MonoBehaviour {

    private LoadAssetBundle LoadAsset_Bundle;
    // Start is called before the first frame update
    public Sprite Img;
    void Start () {}
    /// <summary>
    /// Stores the sprite for asset-bundle tests.
    /// </summary>
    private void SetImg (Sprite _Img) { Img = _Img; }
}
