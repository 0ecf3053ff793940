using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Pool of damage numbers, as ClickEffectControl pools its effects. The prefab holds the number's Text,
/// its crit mark as an Image and a ClickEffectObj that hides it after a moment.
/// </summary>
public class DemageDisplayControl : MonoBehaviour
{
    public GameObject Display_Prefab;
    public List<ClickEffectObj> Display_List = new List<ClickEffectObj>();

    public void SpawnDeamgeDisplay(int _Damage, bool _IsBuff)
    {
        ClickEffectObj _Obj = Display_List.Find(o => !o.gameObject.active);
        if (_Obj == null)
        {
            _Obj = Instantiate(Display_Prefab).GetComponent<ClickEffectObj>();
            Display_List.Add(_Obj);
        }

        _Obj.GetComponent<Text>().text = _Damage.ToString();
        _Obj.GetComponent<Image>().enabled = _IsBuff;
        _Obj.gameObject.SetActive(true);
    }
}
