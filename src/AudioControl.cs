/*
 * Plays sound effects by name through one AudioSource, loading each clip from Resources on first
 * use and caching it in a list. The on/off setting lives in PlayerPrefs under "SE_Status", where 0
 * means sound on. Start reads that value and applies it through MuteSetting, which also writes it
 * back.
 */
using System.Collections.Generic;
using UnityEngine;

// SE控制腳本
public class AudioControl : MonoBehaviour {
    AudioSource Audio_Source;
    List<AudioClip> Audio_Library = new List<AudioClip>();
    public int Status;

    void Start () {
        Audio_Source = GetComponent<AudioSource>();

        GetSEstuats();
    }

    public void GetSEstuats () {
        // A missing key reads as 0, so sound starts on.
        Status = PlayerPrefs.GetInt("SE_Status");
        FindObjectOfType<AudioControl>().MuteSetting(Status == 0);
    }

    public void PlayAudio (string _str) {
        if (GetClip(_str) == null) {return;}
        // Centred so that a pan set by the three-argument overload does not carry into later
        // calls.
        Audio_Source.panStereo = 0;
        Audio_Source.PlayOneShot(GetClip(_str));
    }

    public void PlayAudio (string _str , float _value) {
        if (GetClip (_str) == null) {return;}
        Audio_Source.panStereo = 0;
        Audio_Source.PlayOneShot (GetClip (_str) , _value);
    }

    public void PlayAudio (string _str , float _value , float _Dir) {
        if (GetClip (_str) == null) {return;}
        Audio_Source.panStereo = _Dir;
        Audio_Source.PlayOneShot (GetClip (_str) , _value);
    }

    public void MuteSetting(bool _bool) {
        Audio_Source.mute = !_bool;
        Status = _bool ? 0 : 1;
        PlayerPrefs.SetInt ("SE_Status" , Status);
    }
    
    AudioClip GetClip (string _str) {
        AudioClip Temp = null;
        if (Audio_Library.Count > 0) {
            for (int i = 0; i < Audio_Library.Count; i++) {
                if (Audio_Library[i].name == _str) {
                    Temp = Audio_Library[i];
                    break;
                }
            }
        }

        // Failed loads are not cached, so each call with an unknown name retries the load and logs
        // again.
        if (Temp == null) {
            Temp = Resources.Load<AudioClip>("Audio/SE/" + _str);
            if (Temp != null) {
                Audio_Library.Add (Temp);
            }
        }

        if (Temp == null) {
            Debug.LogError ("找不到音效：" + _str);
        }

        return Temp;
    }
}
