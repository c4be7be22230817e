// Stand-in for Unity's UI (UnityEngine.UI, UnityEngine.Events, UnityEngine.EventSystems): the UI
// classes hold their values (texts, sprites, slider values, alpha) and buttons run their listeners;
// nothing is drawn. The start delivers pointer clicks and drags through ExecuteEvents. See README.
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
    /// <summary>
    /// Keeps UI state as plain properties. Events call a snapshot of their listeners on Invoke.
    /// ExecuteEvents hands a pointer event to every handler component on an object, except
    /// behaviours that are disabled or inactive. The ICopyable implementations copy values, and a
    /// button's component-bound listeners, onto a clone.
    /// </summary>
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        private readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            listeners.Add(call);
        }

        public void RemoveListener(UnityAction call)
        {
            listeners.Remove(call);
        }

        public void RemoveAllListeners()
        {
            listeners.Clear();
        }

        public void Invoke()
        {
            foreach (UnityAction listener in listeners.ToArray())
            {
                listener();
            }
        }

        /// <summary>Instantiate copies the listeners that call a component, pointing them at the copy's component.</summary>
        internal void CopyListenersTo(UnityEvent copy, Func<object, object> remap)
        {
            foreach (UnityAction listener in listeners)
            {
                if (listener.Target is Object target)
                {
                    // Unity's Instantiate copies only listeners saved in the inspector, not ones
                    // added through AddListener. This stub carries those over whenever their
                    // target is a UnityEngine.Object.
                    copy.AddListener((UnityAction)Delegate.CreateDelegate(typeof(UnityAction), remap(target), listener.Method));
                }
            }
        }
    }

    public class UnityEvent<T0>
    {
        private readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call)
        {
            listeners.Add(call);
        }

        public void RemoveListener(UnityAction<T0> call)
        {
            listeners.Remove(call);
        }

        public void RemoveAllListeners()
        {
            listeners.Clear();
        }

        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> listener in listeners.ToArray())
            {
                listener(arg0);
            }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler
    {
    }

    public interface IPointerClickHandler : IEventSystemHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }

    public interface IPointerDownHandler : IEventSystemHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler : IEventSystemHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }

    public interface IBeginDragHandler : IEventSystemHandler
    {
        void OnBeginDrag(PointerEventData eventData);
    }

    public interface IDragHandler : IEventSystemHandler
    {
        void OnDrag(PointerEventData eventData);
    }

    public interface IEndDragHandler : IEventSystemHandler
    {
        void OnEndDrag(PointerEventData eventData);
    }

    public class BaseEventData
    {
    }

    public class PointerEventData : BaseEventData
    {
        public Vector2 position { get; set; }

        public Vector2 delta { get; set; }

        public GameObject pointerPress { get; set; }

        public GameObject pointerDrag { get; set; }

        public bool dragging { get; set; }
    }

    public abstract class UIBehaviour : MonoBehaviour
    {
        protected virtual void Awake()
        {
        }

        protected virtual void OnEnable()
        {
        }

        protected virtual void OnDisable()
        {
        }
    }

    /// <summary>Delivers pointer events to the handlers on an object, as Unity's event system would.</summary>
    public static class ExecuteEvents
    {
        public static bool Execute<T>(GameObject target, PointerEventData eventData, Action<T, PointerEventData> handler) where T : IEventSystemHandler
        {
            bool handled = false;
            foreach (T component in target.GetComponents<T>())
            {
                if (component is Behaviour behaviour && !behaviour.isActiveAndEnabled)
                {
                    continue;
                }
                handler(component, eventData);
                handled = true;
            }
            return handled;
        }
    }
}

namespace UnityEngine
{
    public sealed class CanvasGroup : Behaviour, ICopyable
    {
        public float alpha { get; set; } = 1f;

        public bool interactable { get; set; } = true;

        public bool blocksRaycasts { get; set; } = true;

        void ICopyable.CopyTo(object copy, Func<object, object> remap)
        {
            CanvasGroup other = (CanvasGroup)copy;
            other.alpha = alpha;
            other.interactable = interactable;
            other.blocksRaycasts = blocksRaycasts;
        }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Selectable : UIBehaviour
    {
        public bool interactable { get; set; } = true;
    }

    public class Button : Selectable, IPointerClickHandler, ICopyable
    {
        void ICopyable.CopyTo(object copy, Func<object, object> remap)
        {
            onClick.CopyListenersTo(((Button)copy).onClick, remap);
        }

        public class ButtonClickedEvent : UnityEvent
        {
        }

        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            // Only the button's own interactable is checked here. Unity's Selectable is also
            // treated as not interactable under a CanvasGroup whose interactable is false.
            if (isActiveAndEnabled && interactable)
            {
                onClick.Invoke();
            }
        }
    }

    public abstract class Graphic : UIBehaviour
    {
        public virtual Color color { get; set; } = Color.white;

        public RectTransform rectTransform
        {
            get { return (RectTransform)transform; }
        }
    }

    public abstract class MaskableGraphic : Graphic
    {
    }

    public class Text : MaskableGraphic, ICopyable
    {
        public virtual string text { get; set; } = string.Empty;

        public int fontSize { get; set; } = 14;

        void ICopyable.CopyTo(object copy, Func<object, object> remap)
        {
            Text other = (Text)copy;
            other.text = text;
            other.fontSize = fontSize;
            other.color = color;
        }
    }

    public class Image : MaskableGraphic, ICopyable
    {
        public Sprite sprite { get; set; }

        public float fillAmount { get; set; } = 1f;

        void ICopyable.CopyTo(object copy, Func<object, object> remap)
        {
            Image other = (Image)copy;
            other.sprite = sprite;
            other.fillAmount = fillAmount;
            other.color = color;
        }
    }

    public class Slider : Selectable, ICopyable
    {
        private float current;

        public float minValue { get; set; }

        public float maxValue { get; set; } = 1f;

        public virtual float value
        {
            get { return current; }
            set { current = Mathf.Clamp(value, minValue, maxValue); }
        }

        void ICopyable.CopyTo(object copy, Func<object, object> remap)
        {
            Slider other = (Slider)copy;
            other.minValue = minValue;
            other.maxValue = maxValue;
            other.value = value;
        }
    }

    public class InputField : Selectable, ICopyable
    {
        public class OnChangeEvent : UnityEvent<string>
        {
        }

        private string value = string.Empty;

        public OnChangeEvent onValueChanged { get; set; } = new OnChangeEvent();

        public string text
        {
            get { return value; }
            set
            {
                this.value = value ?? string.Empty;
                onValueChanged.Invoke(this.value);
            }
        }

        void ICopyable.CopyTo(object copy, Func<object, object> remap)
        {
            ((InputField)copy).value = value;
        }
    }
}
