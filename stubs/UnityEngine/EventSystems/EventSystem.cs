// Stand-in for the Unity engine's EventSystem and BaseEventData (UnityEngine.EventSystems): the scene's UI event hub (EventSystem.current); pointer events reach EventTriggers only through EventTrigger.Raise.
namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        private static EventSystem s_current;

        // The first EventSystem woken in the scene, while it lives.
        public static EventSystem current
        {
            get { return s_current != null ? s_current : null; }
        }

        internal override void OnEngineAdded()
        {
            if (s_current == null)
            {
                s_current = this;
            }
        }

        internal static void ResetState()
        {
            s_current = null;
        }
    }

    public class BaseEventData
    {
        private readonly EventSystem m_eventSystem;

        public BaseEventData(EventSystem eventSystem)
        {
            m_eventSystem = eventSystem;
        }
    }
}
