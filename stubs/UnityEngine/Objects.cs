// Stand-in for the Unity engine's object model (Object, GameObject, Component, Transform, Behaviour,
// MonoBehaviour, Instantiate, coroutines): just what the game's scripts call. Written here, not Unity's code.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        /// <summary>
        /// The first component of type T on an active object, in creation order.
        /// </summary>
        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject _Obj in Host.Objects.ToArray())
            {
                T _Comp = _Obj.activeInHierarchy ? _Obj.GetComponent<T>() : null;
                if (_Comp != null) return _Comp;
            }
            return null;
        }

        /// <summary>
        /// Copies a GameObject with its children and components; fields, arrays and button listeners that
        /// pointed inside the original point at the copies.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            Dictionary<object, object> _Map = new Dictionary<object, object>();
            // Only a GameObject is copied: a component passed here reaches Copy as null. Unity
            // also clones a component's object and returns the cloned component. The copies' Awake
            // waits for the next Host.Frame, whereas Unity runs it inside Instantiate.
            Copy(original as GameObject, null, _Map);
            foreach (object _Copy in new List<object>(_Map.Values))
            {
                if (_Copy is Component _Comp) Remap(_Comp, _Map);
            }
            return (T)_Map[original];
        }

        static void Copy(GameObject _Src, Transform _Parent, Dictionary<object, object> _Map)
        {
            GameObject _Obj = new GameObject(_Src.name);
            _Obj.SetActive(_Src.activeSelf);
            _Obj.transform.position = _Src.transform.position;
            _Obj.transform.rotation = _Src.transform.rotation;
            _Obj.transform.localScale = _Src.transform.localScale;
            _Obj.transform.SetParent(_Parent);
            _Map[_Src] = _Obj;
            _Map[_Src.transform] = _Obj.transform;
            foreach (Component _Comp in _Src.components)
            {
                if (_Comp is Transform) continue;
                Component _New = (Component)_Comp.MemberwiseClone();
                _New.gameObject = _Obj;
                if (_New is MonoBehaviour _Mono) _Mono.ClearEngineState();
                _Obj.components.Add(_New);
                _Map[_Comp] = _New;
            }
            foreach (Transform _Child in _Src.transform.children.ToArray()) Copy(_Child.gameObject, _Obj.transform, _Map);
        }

        static void Remap(Component _Comp, Dictionary<object, object> _Map)
        {
            for (System.Type _Type = _Comp.GetType(); _Type != typeof(Object); _Type = _Type.BaseType)
            {
                foreach (FieldInfo _Field in _Type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object _Value = _Field.GetValue(_Comp);
                    if (_Value is Object && _Map.TryGetValue(_Value, out object _New)) _Field.SetValue(_Comp, _New);
                    else if (_Value is Object[] _Arr)
                    {
                        Object[] _Copy = (Object[])_Arr.Clone();
                        for (int i = 0; i < _Copy.Length; i++)
                        {
                            if (_Copy[i] != null && _Map.TryGetValue(_Copy[i], out object _Item)) _Copy[i] = (Object)_Item;
                        }
                        _Field.SetValue(_Comp, _Copy);
                    }
                    else if (_Value is UnityEvent _Event) _Field.SetValue(_Comp, _Event.Copy(_Map));
                }
            }
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
            Host.Objects.Add(this);
        }

        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        public bool active { get => activeSelf; set => SetActive(value); }
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Only the flag changes: no OnEnable or OnDisable runs, and a first activation's Awake
        /// waits for the next frame, unlike Unity.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T GetComponent<T>()
        {
            foreach (Component _Comp in components)
            {
                if (_Comp is T _Found) return _Found;
            }
            return default;
        }

        /// <summary>
        /// Awake waits for the next Host.Frame, whereas Unity runs an active object's Awake inside
        /// AddComponent.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T _Comp = new T();
            _Comp.gameObject = this;
            components.Add(_Comp);
            return _Comp;
        }

        /// <summary>
        /// The first active object of that name.
        /// </summary>
        public static GameObject Find(string name)
        {
            return Host.Objects.Find(o => o.name == name && o.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;
        public Vector3 localScale = Vector3.one;
        internal Transform parent;
        internal readonly List<Transform> children = new List<Transform>();

        public void SetParent(Transform p)
        {
            parent?.children.Remove(this);
            parent = p;
            p?.children.Add(this);
        }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            rotation.eulerAngles += new Vector3(xAngle, yAngle, zAngle);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;
        internal List<Coroutine> routines = new List<Coroutine>();

        internal void ClearEngineState()
        {
            awoken = false;
            started = false;
            routines = new List<Coroutine>();
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }

        /// <summary>
        /// Runs the routine to its first yield now; the frames go on with it while the object is active.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine _Routine = new Coroutine(routine);
            if (_Routine.Step()) routines.Add(_Routine);
            return _Routine;
        }
    }

    public sealed class Coroutine
    {
        readonly IEnumerator Routine;
        internal double ResumeAt;

        internal Coroutine(IEnumerator routine)
        {
            Routine = routine;
        }

        internal bool Step()
        {
            if (!Routine.MoveNext()) return false;
            // Only WaitForSeconds delays. Any other yielded value, a nested IEnumerator too,
            // resumes after one frame, where Unity waits for the nested routine to end.
            ResumeAt = Host.Now + (Routine.Current is WaitForSeconds _Wait ? _Wait.seconds : 0);
            return true;
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
