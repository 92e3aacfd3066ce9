// Stand-in for the Rewired input library's ReInput (Rewired): gives players; stand-in-only calls press and release actions, set axes, mouse position and key bindings, taking effect at the next frame.
using UnityEngine;

namespace Rewired
{
    public static class ReInput
    {
        public sealed class PlayerHelper
        {
            internal PlayerHelper()
            {
            }

            // Every player id reads the same stand-in input.
            public Player GetPlayer(int playerId)
            {
                return InputState.GetPlayer(playerId);
            }
        }

        private static readonly PlayerHelper s_players = new PlayerHelper();

        public static PlayerHelper players
        {
            get { return s_players; }
        }

        // Stand-in only: holds the action down from the next frame on (GetButtonDown is true for
        // that one frame). The source says which device it comes from: Keyboard, Mouse or
        // Joystick (that device then reports GetAnyButton).
        public static void Press(string actionName, ControllerType source = ControllerType.Keyboard)
        {
            InputState.Press(actionName, source);
        }

        // Stand-in only: lets go of the action from the next frame on (GetButtonUp is true for
        // that one frame).
        public static void Release(string actionName)
        {
            InputState.Release(actionName);
        }

        // Stand-in only: the action's axis value from the next frame on (0 clears it).
        public static void SetAxis(string actionName, float value)
        {
            InputState.SetAxis(actionName, value);
        }

        // Stand-in only: the mouse screen position from the next frame on.
        public static void SetMousePosition(Vector2 position)
        {
            InputState.SetMousePosition(position);
        }

        // Stand-in only: binds a key to an action in player 0's keyboard map (category
        // "Default", layout "Default"). Several keys may be bound to one action.
        public static void SetKeyBinding(string actionName, KeyCode key)
        {
            InputState.KeyboardMap.Add(new ActionElementMap(actionName, key));
        }

        internal static void ResetState()
        {
            InputState.ResetState();
        }
    }
}
