// Stand-in for the Unity engine's MonoBehaviour (UnityEngine): script base class; the EngineLoop calls its Awake/Start/Update/OnDestroy and runs its coroutines.
using System;
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool m_awoken;
        [NonSerialized] internal bool m_started;

        // Runs the routine at once up to its first yield; the EngineLoop resumes it on later
        // frames.
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null)
            {
                throw new NullReferenceException("StartCoroutine: routine is null");
            }
            return EngineLoop.StartCoroutine(this, routine);
        }
    }
}
