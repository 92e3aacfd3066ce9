// Stand-in for the Unity engine's UnityAction and UnityEvent (UnityEngine.Events): a list of listeners called by Invoke.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction<T0>(T0 arg0);

    [Serializable]
    public abstract class UnityEvent<T0>
    {
        // Listeners added from code are not copied by Instantiate, as in the engine.
        [NonSerialized] private List<UnityAction<T0>> m_listeners = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call)
        {
            Listeners().Add(call);
        }

        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> call in Listeners().ToArray())
            {
                call(arg0);
            }
        }

        private List<UnityAction<T0>> Listeners()
        {
            if (m_listeners == null)
            {
                m_listeners = new List<UnityAction<T0>>();
            }
            return m_listeners;
        }
    }
}
