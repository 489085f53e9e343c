// Stand-in for Unity's UI (Text, Image, Button, Toggle), its event system's pointer handlers and
// UnityEvent. Changes that can be seen are printed by the renderer stand-in in Engine.cs.
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
    public abstract class UnityEventBase
    {
        internal abstract UnityEventBase Copy();
    }

    public class UnityEvent : UnityEventBase
    {
        List<Action> calls = new List<Action>();
        public void AddListener(Action call) { calls.Add(call); }
        public void Invoke() { foreach (var call in calls.ToArray()) call(); }
        internal override UnityEventBase Copy() { return new UnityEvent { calls = new List<Action>(calls) }; }
    }

    public class UnityEvent<T> : UnityEventBase
    {
        List<Action<T>> calls = new List<Action<T>>();
        public void AddListener(Action<T> call) { calls.Add(call); }
        public void Invoke(T arg) { foreach (var call in calls.ToArray()) call(arg); }
        internal override UnityEventBase Copy() { return new UnityEvent<T> { calls = new List<Action<T>>(calls) }; }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }
    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerClickHandler { void OnPointerClick(PointerEventData eventData); }
}

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        string value = "";

        public string text
        {
            get { return value; }
            set
            {
                if (this.value == value) return;
                // A null is stored as it is here, whereas Unity's Text turns a null text into an
                // empty string.
                this.value = value;
                Engine.Show(gameObject, "\"" + value + "\"", gameObject.activeInHierarchy);
            }
        }
    }

    public class Image : Graphic
    {
        Sprite shown;
        float fill = 1;

        public Sprite sprite
        {
            get { return shown; }
            set
            {
                if (shown == value) return;
                shown = value;
                Engine.Show(gameObject, "[" + (value == null ? "none" : value.name) + "]", gameObject.activeInHierarchy);
            }
        }

        /// <summary>Clamped to 0..1, as Unity does.</summary>
        public float fillAmount
        {
            get { return fill; }
            set { fill = Math.Clamp(value, 0, 1); }
        }
    }

    public class Selectable : MonoBehaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable, IPointerClickHandler
    {
        public Events.UnityEvent onClick = new Events.UnityEvent();

        public void OnPointerClick(PointerEventData eventData)
        {
            // Only interactable is checked here; Unity's Button also ignores the click when it is
            // disabled or inactive, or when the pointer button is not the left one.
            if (interactable) onClick.Invoke();
        }
    }

    public class Toggle : Selectable, IPointerClickHandler
    {
        bool on = true;
        public Events.UnityEvent<bool> onValueChanged = new Events.UnityEvent<bool>();

        /// <summary>A change invokes onValueChanged.</summary>
        public bool isOn
        {
            get { return on; }
            set
            {
                if (on == value) return;
                on = value;
                onValueChanged.Invoke(value);
            }
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            if (interactable) isOn = !isOn;
        }
    }
}
