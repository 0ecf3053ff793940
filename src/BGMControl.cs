/*
 * Plays background music with a cross-fade. SetBGM fetches the named clip, cached from Resources
 * under "Audio/BGM/", sets FadeStatus to 1 and enables the component. Update then fades out, swaps
 * the clip, fades back in and disables itself. FadeStatus is 0 when idle, 1 while fading out and 2
 * while fading in. The mute setting is kept in PlayerPrefs under "BGM_Stuats", where 0 means music
 * on.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

// BGM控制腳本
public class BGMControl : MonoBehaviour {
    AudioSource Audio_Source;
    public int Status;

    List<AudioClip> BGM_Library = new List<AudioClip>();
    AudioClip TempClip;

    int FadeStatus;

    void Start () {
        Audio_Source = GetComponent<AudioSource>();
        FadeStatus = 0;

        GetBGMstuats();
    }

    void Update () {
        if (FadeStatus == 1) {
            // At 1.75 per second, a full-volume track fades out in about 0.57 seconds.
            Audio_Source.volume -= Time.deltaTime * 1.75f;
            if (Audio_Source.volume < 0.01f) {
                Audio_Source.Stop();
                Audio_Source.clip = TempClip;
                Audio_Source.Play();
                FadeStatus = 2;
            }
        } else if (FadeStatus == 2) {
            Audio_Source.volume += Time.deltaTime * 1.75f;
            // AudioSource clamps volume to 1, so this fade-in ends once the volume passes 0.99.
            if (Audio_Source.volume > 0.99f) {
                FadeStatus = 0;
                enabled = false;
            }
        }
    }

    public void GetBGMstuats () {
        // The key must stay spelled as written. A different key would read 0 and turn music on for
        // existing saves.
        Status = PlayerPrefs.GetInt("BGM_Stuats");
        FindObjectOfType<BGMControl>().MuteSetting(Status == 0);
    }

    public void MuteSetting (bool _bool) {
        Audio_Source.mute = !_bool;
        Status = _bool ? 0 : 1;
        PlayerPrefs.SetInt ("BGM_Stuats" , Status);
    }

    public void SetBGM (string _str) {
        FadeStatus = 1;
        TempClip = GetClip(_str);

        enabled = true;
    }

    public void ResetBGM () {
        // Scenes other than these two keep the current track.
        if (SceneManager.GetActiveScene().name == "Work") {
            SetBGM("BGM_05");
        } else if (SceneManager.GetActiveScene().name == "Main") {
            SetBGM("BGM_02");
        }
    }
    
    AudioClip GetClip (string _str) {
        AudioClip Temp = null;
        if (BGM_Library.Count > 0) {
            for (int i = 0; i < BGM_Library.Count; i++) {
                if (BGM_Library[i].name == _str) {
                    Temp = BGM_Library[i];
                    break;
                }
            }
        }

        if (Temp == null) {
            Temp = Resources.Load<AudioClip>("Audio/BGM/" + _str);
            if (Temp != null) {
                BGM_Library.Add (Temp);
            }
        }

        if (Temp == null) {
            Debug.LogError ("找不到背景音樂：" + _str);
        }

        return Temp;
    }
}
