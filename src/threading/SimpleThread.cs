/*
 * Runs a given IEnumerator as a Unity coroutine on this component and lets callers poll for its
 * end. MyStart stores the routine, marks the state as started and launches _Start, which waits on
 * it and then sets tryWaitThread.
 */
using System.Collections;
using UnityEngine;

namespace threading
{
    /// <summary>
    /// コルーチン最高～
    /// </summary>
    public class SimpleThread : MonoBehaviour  
    {

        IEnumerator g_Coroutine;
        
        private int m_threadState;

        void Awake()
        {
            m_threadState = 0;
        }
        
        public int	MyStart(IEnumerator coroutine)
        {
            g_Coroutine = coroutine;
            tryWaitThread = false;

            m_threadState = 1;	// start

            StartCoroutine( _Start() );

            return 1;
        }

        IEnumerator _Start()
        {
            // メインスレッドを止めない
            yield return g_Coroutine;
            tryWaitThread = true;
        }

        bool tryWaitThread = false;

        /// <summary>
        /// Returns true before any MyStart; once finished, the first poll clears the routine and
        /// state, so later polls stay true.
        /// </summary>
        public bool IsCompleted()
        {
            if (m_threadState == 0) return true;
            if (tryWaitThread)
            {
                g_Coroutine = null;
                m_threadState = 0;

                return true;
            }
            else return false;
        }

    }
}
