using System;
using UnityEngine;

/// <summary>
/// One tutorial step: its text ('^' for a line break), and for an action step the object shown until
/// its click calls TutorialDialog.Next.
/// </summary>
[Serializable]
public class TutorialData
{
    public string Info_str;
    public bool Is_Action;
    public GameObject Obj;
}
