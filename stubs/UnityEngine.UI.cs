// Stand-in for Unity's UI, events and event system: the widgets hold their values and call their
// listeners; the start (player/Program.cs) turns typed taps into pointer events and clicks.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            listeners.Add(call);
        }

        public void Invoke()
        {
            foreach (var call in listeners.ToArray())
                call();
        }
    }

    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call)
        {
            listeners.Add(call);
        }

        public void Invoke(T0 arg0)
        {
            foreach (var call in listeners.ToArray())
                call(arg0);
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
    }

    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Text : Component
    {
        public string text;
    }

    public class Image : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Button : Component
    {
        public UnityEvent onClick = new UnityEvent();
    }

    /// <summary>
    /// As Unity's, setting isOn calls the listeners only when the value changes.
    /// </summary>
    public class Toggle : Component
    {
        public UnityEvent<bool> onValueChanged = new UnityEvent<bool>();
        bool on;

        public bool isOn
        {
            get { return on; }
            set
            {
                if (on == value)
                    return;
                on = value;
                onValueChanged.Invoke(value);
            }
        }
    }

    public class Slider : Component
    {
        public UnityEvent<float> onValueChanged = new UnityEvent<float>();
        /// <summary>
        /// maxValue starts at 0 here, unlike Unity's Slider, where it starts at 1, so until it is
        /// set every value clamps to 0. There is also no minValue: the floor is fixed at 0.
        /// </summary>
        public float maxValue;
        float current;

        public float value
        {
            get { return current; }
            set
            {
                value = System.Math.Clamp(value, 0, maxValue);
                if (current == value)
                    return;
                current = value;
                onValueChanged.Invoke(value);
            }
        }
    }
}
