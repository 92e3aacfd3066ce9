// Stand-in for the Unity engine's EventTrigger (UnityEngine.EventSystems): keeps entries of event type and callback; a stand-in-only Raise calls them as a pointer event would.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.EventSystems
{
    public enum EventTriggerType
    {
        PointerEnter = 0,
        PointerExit = 1,
        PointerDown = 2,
    }

    public class EventTrigger : MonoBehaviour
    {
        [Serializable]
        public class TriggerEvent : UnityEvent<BaseEventData>
        {
        }

        [Serializable]
        public class Entry
        {
            public EventTriggerType eventID = EventTriggerType.PointerEnter;
            public TriggerEvent callback = new TriggerEvent();
        }

        private List<Entry> m_delegates;

        public List<Entry> triggers
        {
            get
            {
                if (m_delegates == null)
                {
                    m_delegates = new List<Entry>();
                }
                return m_delegates;
            }
            set { m_delegates = value; }
        }

        // Stand-in only: delivers a pointer event to this trigger, calling every entry of that
        // type in order (as the EventSystem does when the pointer acts on the object). Nothing
        // happens while the object or this component is inactive.
        public void Raise(EventTriggerType eventType)
        {
            if (!enabled || gameObject == null || !gameObject.activeInHierarchy)
            {
                return;
            }
            BaseEventData data = new BaseEventData(EventSystem.current);
            foreach (Entry entry in triggers.ToArray())
            {
                if (entry.eventID == eventType)
                {
                    entry.callback.Invoke(data);
                }
            }
        }
    }
}
