// Stand-in for the Unity engine's Component and Behaviour (UnityEngine): parts attached to a GameObject; Behaviour adds the enabled switch.
using System;

namespace UnityEngine
{
    public class Component : Object
    {
        [NonSerialized] internal GameObject m_gameObject;

        public GameObject gameObject
        {
            get { return m_gameObject; }
        }

        public Transform transform
        {
            get { return m_gameObject != null ? m_gameObject.transform : null; }
        }

        public T GetComponent<T>()
        {
            if (m_gameObject == null)
            {
                throw new NullReferenceException("GetComponent on a component that has no GameObject");
            }
            return m_gameObject.GetComponent<T>();
        }

        // A component's name is its GameObject's name.
        internal override string GetNameInternal()
        {
            return m_gameObject != null ? m_gameObject.name : base.GetNameInternal();
        }

        internal override void SetNameInternal(string value)
        {
            if (m_gameObject != null)
            {
                m_gameObject.name = value;
            }
            else
            {
                base.SetNameInternal(value);
            }
        }

        // UI components make their GameObject use a RectTransform.
        internal virtual bool NeedsRectTransform
        {
            get { return false; }
        }

        // Engine-side setup run when the component is added to a scene object (before Awake).
        internal virtual void OnEngineAdded()
        {
        }
    }

    public class Behaviour : Component
    {
        private bool m_enabled = true;

        public bool enabled
        {
            get { return m_enabled; }
            set { m_enabled = value; }
        }
    }
}
