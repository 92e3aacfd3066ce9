// Stand-in for the Unity engine's Input (UnityEngine): mouse buttons and wheel, driven by stand-in-only setters that take effect at the next frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        private static readonly HashSet<int> s_requested = new HashSet<int>();
        private static readonly HashSet<int> s_held = new HashSet<int>();
        private static readonly HashSet<int> s_down = new HashSet<int>();
        private static Vector2 s_requestedScroll;
        private static Vector2 s_scroll;

        static Input()
        {
            EngineLoop.AddFrameStartHook(Tick);
        }

        // True during the one frame after the button went down.
        public static bool GetMouseButtonDown(int button)
        {
            return s_down.Contains(button);
        }

        // Wheel movement of the current frame.
        public static Vector2 mouseScrollDelta
        {
            get { return s_scroll; }
        }

        // Stand-in only: holds (true) or lets go (false) a mouse button from the next frame on.
        public static void SetMouseButton(int button, bool held)
        {
            if (held)
            {
                s_requested.Add(button);
            }
            else
            {
                s_requested.Remove(button);
            }
        }

        // Stand-in only: wheel movement reported during the next frame only.
        public static void SetMouseScrollDelta(Vector2 delta)
        {
            s_requestedScroll = delta;
        }

        private static void Tick()
        {
            s_down.Clear();
            foreach (int button in s_requested)
            {
                if (!s_held.Contains(button))
                {
                    s_down.Add(button);
                }
            }
            s_held.Clear();
            s_held.UnionWith(s_requested);
            s_scroll = s_requestedScroll;
            s_requestedScroll = Vector2.zero;
        }

        internal static void ResetState()
        {
            s_requested.Clear();
            s_held.Clear();
            s_down.Clear();
            s_requestedScroll = Vector2.zero;
            s_scroll = Vector2.zero;
        }
    }
}
