// Stand-in for Unity's UI, event and event-system types (Unity is not rebuilt here). Nothing is
// drawn; a host taps a Button or types into an InputField by name (see Host).
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    /// <summary>
    /// Imitates Unity's UI and event types as plain fields, with nothing drawn and no pointer hit
    /// tests; a host fires a Button by invoking its onClick.
    /// </summary>
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        readonly List<UnityAction> m_Calls = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            m_Calls.Add(call);
        }

        public void Invoke()
        {
            foreach (var call in m_Calls.ToArray())
            {
                call();
            }
        }
    }

    /// <summary>
    /// Has no Invoke here, unlike Unity, so EventTrigger callbacks are stored but never run.
    /// </summary>
    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> m_Calls = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call)
        {
            m_Calls.Add(call);
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
        public Material material;
    }

    public class Text : Graphic
    {
        public string text = "";
        public Font font;
    }

    public class Image : Graphic
    {
    }

    public class Button : Behaviour
    {
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent : UnityEvent
        {
        }
    }

    public class Slider : Behaviour
    {
        float m_Value;

        /// <summary>
        /// Clamped to 0..1.
        /// </summary>
        public float value
        {
            get { return m_Value; }
            set { m_Value = Mathf.Clamp01(value); }
        }
    }

    public class InputField : Behaviour
    {
        public string text = "";
    }
}

namespace UnityEngine.EventSystems
{
    public class BaseEventData
    {
    }

    public enum EventTriggerType
    {
        PointerEnter,
        PointerExit,
        PointerDown,
        PointerUp,
        PointerClick,
    }

    public class EventTrigger : MonoBehaviour
    {
        public List<Entry> triggers = new List<Entry>();

        public class Entry
        {
            public EventTriggerType eventID;
            public TriggerEvent callback = new TriggerEvent();
        }

        public class TriggerEvent : UnityEvent<BaseEventData>
        {
        }
    }

    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current { get; private set; }

        void Awake()
        {
            current = this;
        }

        /// <summary>
        /// UI objects have no screen rectangles here, so no pointer is ever over one.
        /// </summary>
        public bool IsPointerOverGameObject() => false;

        public bool IsPointerOverGameObject(int pointerId) => false;
    }
}
