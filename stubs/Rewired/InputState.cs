// Stand-in only (no Rewired counterpart): the state behind the Rewired stand-in; the EngineLoop turns requested presses into per-frame held/down/up state at each frame start.
using System.Collections.Generic;
using UnityEngine;

namespace Rewired
{
    internal static class InputState
    {
        private static readonly Dictionary<int, Player> s_players = new Dictionary<int, Player>();
        private static readonly Dictionary<string, ControllerType> s_requested = new Dictionary<string, ControllerType>();
        private static readonly Dictionary<string, float> s_requestedAxes = new Dictionary<string, float>();
        private static Dictionary<string, ControllerType> s_held = new Dictionary<string, ControllerType>();
        private static Dictionary<string, ControllerType> s_heldBefore = new Dictionary<string, ControllerType>();
        private static Dictionary<string, float> s_axes = new Dictionary<string, float>();
        private static Dictionary<string, float> s_axesBefore = new Dictionary<string, float>();
        private static Vector2 s_requestedMouse;
        internal static Vector2 s_mouse;
        internal static Vector2 s_mousePrev;
        internal static readonly ControllerMap KeyboardMap = new ControllerMap();

        static InputState()
        {
            EngineLoop.AddFrameStartHook(Tick);
        }

        internal static Player GetPlayer(int id)
        {
            Player p;
            if (!s_players.TryGetValue(id, out p))
            {
                p = new Player();
                s_players[id] = p;
            }
            return p;
        }

        internal static void Press(string action, ControllerType source)
        {
            s_requested[action] = source;
        }

        internal static void Release(string action)
        {
            s_requested.Remove(action);
        }

        internal static void SetAxis(string action, float value)
        {
            if (value == 0f)
            {
                s_requestedAxes.Remove(action);
            }
            else
            {
                s_requestedAxes[action] = value;
            }
        }

        internal static void SetMousePosition(Vector2 position)
        {
            s_requestedMouse = position;
        }

        internal static bool IsHeld(string action)
        {
            return s_held.ContainsKey(action);
        }

        internal static bool WasHeld(string action)
        {
            return s_heldBefore.ContainsKey(action);
        }

        internal static float Axis(string action)
        {
            float value;
            if (s_axes.TryGetValue(action, out value))
            {
                return value;
            }
            return IsHeld(action) ? 1f : 0f;
        }

        internal static float AxisBefore(string action)
        {
            float value;
            return s_axesBefore.TryGetValue(action, out value) ? value : 0f;
        }

        internal static bool AnyHeldFrom(ControllerType source)
        {
            return s_held.ContainsValue(source);
        }

        /// <summary>
        /// Runs at each frame start: the current dictionaries become the 'before' state and fresh
        /// copies of the requests replace them, so button down and up edges last exactly one frame;
        /// a Press followed by a Release between two frame starts is never seen.
        /// </summary>
        private static void Tick()
        {
            s_heldBefore = s_held;
            s_axesBefore = s_axes;
            s_held = new Dictionary<string, ControllerType>(s_requested);
            s_axes = new Dictionary<string, float>(s_requestedAxes);
            s_mousePrev = s_mouse;
            s_mouse = s_requestedMouse;
        }

        internal static void ResetState()
        {
            s_players.Clear();
            s_requested.Clear();
            s_requestedAxes.Clear();
            s_held = new Dictionary<string, ControllerType>();
            s_heldBefore = new Dictionary<string, ControllerType>();
            s_axes = new Dictionary<string, float>();
            s_axesBefore = new Dictionary<string, float>();
            s_requestedMouse = Vector2.zero;
            s_mouse = Vector2.zero;
            s_mousePrev = Vector2.zero;
            KeyboardMap.Clear();
        }
    }
}
