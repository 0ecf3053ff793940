/*
 * Pools click effects. GetEffect reuses an inactive pooled effect if there is one; otherwise it
 * instantiates the prefab and adds it to the pool. It then places and activates the effect.
 */
using System.Collections.Generic;
using UnityEngine;

public class ClickEffectControl : MonoBehaviour {
    public GameObject Effect_Prefab;
    public List<ClickEffectObj> Effect_List = new List<ClickEffectObj>();

    // Use this for initialization
    void Start() {

    }

    // Update is called once per frame
    void Update() {

    }

    public void GetEffect(Vector3 _Pos)
    {
        GameObject _Temp = null;

        // 找非激活的物件
        for (int i = 0; i < Effect_List.Count; i++)
        {
            // The loop doesn't stop at a match, so the last inactive entry is the one taken.
            if (!Effect_List[i].gameObject.active)
            {
                _Temp = Effect_List[i].gameObject;
            }
        }

        // 如果上面找不到非激活的物件那就生成新的
        if (_Temp == null)
        {
            _Temp = Instantiate(Effect_Prefab);
            ClickEffectObj _Obj = _Temp.GetComponent<ClickEffectObj>();
            Effect_List.Add(_Obj);
        }

        _Temp.transform.position = _Pos;
        _Temp.SetActive(true);
    }
}
