// Stand-in for the Unity player that hosts the scripts: the scene's objects and the frame loop
// (Awake, Start, FixedUpdate, Update, coroutines). Not part of Unity's API: the start drives it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        public const float FrameTime = 0.02f;

        public static readonly List<GameObject> Objects = new List<GameObject>();
        public static string SceneName = string.Empty;
        /// <summary>Set by Application.Quit: the run ends.</summary>
        public static bool Quit;
        internal static double Now;

        static readonly Dictionary<(Type, string), MethodInfo> Methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>
        /// Starts the game anew, as a new run of the program: no objects, game time 0, PlayerPrefs read
        /// again from their file, the ad SDKs not yet initialized.
        /// </summary>
        public static void NewScene(string name)
        {
            Objects.Clear();
            SceneName = name;
            Quit = false;
            Now = 0;
            PlayerPrefs.Reload();
            Together.TGSDK.Reset();
            Advertisements.Advertisement.Reset();
            Monetization.Monetization.Reset();
        }

        /// <summary>
        /// One frame with the mouse button pressed at the screen point.
        /// </summary>
        public static void Tap(float x, float y)
        {
            Input.mousePosition = new Vector3(x, y, 0);
            Input.Down = true;
            try { Frame(); } finally { Input.Down = false; }
        }

        public static void Frame()
        {
            MonoBehaviour[] _Monos = Objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();
            foreach (MonoBehaviour _Mono in _Monos)
            {
                if (_Mono.awoken || !_Mono.gameObject.activeInHierarchy) continue;
                _Mono.awoken = true;
                Call(_Mono, "Awake");
            }
            foreach (MonoBehaviour _Mono in _Monos)
            {
                if (_Mono.started || !Live(_Mono)) continue;
                _Mono.started = true;
                Call(_Mono, "Start");
            }
            foreach (string _Method in new[] { "FixedUpdate", "Update" })
            {
                foreach (MonoBehaviour _Mono in _Monos)
                {
                    if (_Mono.started && Live(_Mono)) Call(_Mono, _Method);
                }
            }
            Now += FrameTime;
            foreach (MonoBehaviour _Mono in _Monos)
            {
                foreach (Coroutine _Routine in _Mono.routines.ToArray())
                {
                    if (!_Mono.gameObject.activeInHierarchy || _Routine.ResumeAt > Now + 1e-6) continue;
                    if (!_Routine.Step()) _Mono.routines.Remove(_Routine);
                }
            }
        }

        static bool Live(MonoBehaviour _Mono)
        {
            return _Mono.enabled && _Mono.gameObject.activeInHierarchy;
        }

        /// <summary>
        /// Calls the script's method of that name, private ones too; an exception is logged and the frame
        /// goes on, as in Unity.
        /// </summary>
        static void Call(MonoBehaviour _Mono, string _Name)
        {
            (Type, string) _Key = (_Mono.GetType(), _Name);
            if (!Methods.TryGetValue(_Key, out MethodInfo _Info))
            {
                for (Type _Type = _Key.Item1; _Info == null && _Type != typeof(MonoBehaviour); _Type = _Type.BaseType)
                {
                    _Info = _Type.GetMethod(_Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                }
                Methods[_Key] = _Info;
            }
            try
            {
                _Info?.Invoke(_Mono, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
        }
    }
}
