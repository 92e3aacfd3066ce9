// Stand-in for Steamworks.NET's Callback<T> (Steamworks): registers a handler the stand-in store calls for that kind of event.
using System.Collections.Generic;

namespace Steamworks
{
    public sealed class Callback<T>
    {
        public delegate void DispatchDelegate(T param);

        private static readonly List<Callback<T>> s_registered = new List<Callback<T>>();
        private readonly DispatchDelegate m_func;

        private Callback(DispatchDelegate func)
        {
            m_func = func;
        }

        public static Callback<T> Create(DispatchDelegate func)
        {
            Callback<T> c = new Callback<T>(func);
            s_registered.Add(c);
            return c;
        }

        /// <summary>
        /// Calls every handler at once, in registration order; Steamworks.NET delivers callbacks
        /// only during SteamAPI.RunCallbacks.
        /// </summary>
        internal static void Dispatch(T param)
        {
            foreach (Callback<T> c in s_registered.ToArray())
            {
                c.m_func(param);
            }
        }

        internal static void ResetState()
        {
            s_registered.Clear();
        }
    }
}
