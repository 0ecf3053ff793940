// Stand-in for the Unity engine's assets and renderers that the scripts call: sprites, atlas, text
// asset, text mesh, animator, and the audio source, which stands in for the speaker by printing what
// it plays. Written here, not Unity's code.
using System;

namespace UnityEngine
{
    /// <summary>A blank placeholder: a name and no pixels.</summary>
    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class TextAsset : Object
    {
        public TextAsset(string text)
        {
            this.text = text;
        }

        public string text { get; }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public class Animator : Behaviour
    {
        /// <summary>The last trigger set, for the screen.</summary>
        public string LastTrigger;

        public void SetTrigger(string name)
        {
            LastTrigger = name;
        }
    }

    public class AudioSource : Behaviour
    {
        public bool mute;
        public float volume = 1;
        public float panStereo;
        public AudioClip clip;

        public void Play() => Sound(clip, 1);
        public void Stop() { }
        public void PlayOneShot(AudioClip clip) => Sound(clip, 1);
        public void PlayOneShot(AudioClip clip, float volumeScale) => Sound(clip, volumeScale);

        void Sound(AudioClip _Clip, float _Scale)
        {
            if (mute || _Clip == null) return;
            Console.WriteLine("♪ " + gameObject.name + ": " + _Clip.name + (_Scale != 1 ? " volume " + _Scale : "") + (panStereo != 0 ? " pan " + panStereo : ""));
        }
    }
}

namespace UnityEngine.U2D
{
    public class SpriteAtlas : Object
    {
        readonly Sprite[] Sprites;

        public SpriteAtlas(params Sprite[] sprites)
        {
            Sprites = sprites;
        }

        public Sprite GetSprite(string name) => Array.Find(Sprites, s => s.name == name);
    }
}
