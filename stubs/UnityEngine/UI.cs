// Stand-in for Unity's UI and event types that the scripts call (Text, Image, Slider, Button,
// ScrollRect, UnityEvent). Written here, not Unity's code.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        List<UnityAction> Calls = new List<UnityAction>();

        public void AddListener(UnityAction call) => Calls.Add(call);
        public void RemoveAllListeners() => Calls.Clear();

        public void Invoke()
        {
            foreach (UnityAction _Call in Calls.ToArray()) _Call();
        }

        /// <summary>For Instantiate: listeners whose target was copied call the copy.</summary>
        internal UnityEvent Copy(Dictionary<object, object> map)
        {
            return new UnityEvent
            {
                Calls = Calls.ConvertAll(c => c.Target != null && map.TryGetValue(c.Target, out object _Copy) ? (UnityAction)Delegate.CreateDelegate(typeof(UnityAction), _Copy, c.Method) : c)
            };
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = string.Empty;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public float fillAmount = 1;
    }

    public class Slider : Behaviour
    {
        public float value;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        public Events.UnityEvent onClick = new Events.UnityEvent();
    }

    public class ScrollRect : Behaviour
    {
        public float verticalNormalizedPosition;
    }
}
