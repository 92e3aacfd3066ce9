// Stand-in for the Rewired input library's Player (Rewired): buttons and axes by action name, and the player's controllers and maps.
using System.Collections.Generic;

namespace Rewired
{
    public class Player
    {
        public sealed class ControllerHelper
        {
            public sealed class MapHelper
            {
                internal MapHelper()
                {
                }

                // Only the keyboard map of category "Default", layout "Default" exists; other
                // requests find no map (null).
                public ControllerMap GetMap(ControllerType controllerType, int controllerId, string categoryName, string layoutName)
                {
                    if (controllerType == ControllerType.Keyboard && controllerId == 0 && categoryName == "Default" && layoutName == "Default")
                    {
                        return InputState.KeyboardMap;
                    }
                    return null;
                }
            }

            private readonly Keyboard m_keyboard = new Keyboard();
            private readonly Mouse m_mouse = new Mouse();
            private readonly List<Joystick> m_joysticks = new List<Joystick> { new Joystick() };
            private readonly MapHelper m_maps = new MapHelper();

            internal ControllerHelper()
            {
            }

            public Keyboard Keyboard
            {
                get { return m_keyboard; }
            }

            public Mouse Mouse
            {
                get { return m_mouse; }
            }

            // One joystick is always attached; it reports buttons pressed with source Joystick.
            public IList<Joystick> Joysticks
            {
                get { return m_joysticks.AsReadOnly(); }
            }

            public MapHelper maps
            {
                get { return m_maps; }
            }
        }

        private readonly ControllerHelper m_controllers = new ControllerHelper();

        internal Player()
        {
        }

        public ControllerHelper controllers
        {
            get { return m_controllers; }
        }

        // True while the action is held.
        public bool GetButton(string actionName)
        {
            return InputState.IsHeld(actionName);
        }

        // True during the first frame the action is held.
        public bool GetButtonDown(string actionName)
        {
            return InputState.IsHeld(actionName) && !InputState.WasHeld(actionName);
        }

        // True during the first frame after the action was let go.
        public bool GetButtonUp(string actionName)
        {
            return !InputState.IsHeld(actionName) && InputState.WasHeld(actionName);
        }

        // True during the first frame the action's axis is below zero.
        public bool GetNegativeButtonDown(string actionName)
        {
            return InputState.Axis(actionName) < 0f && InputState.AxisBefore(actionName) >= 0f;
        }

        // The axis value set for the action; 1 while it is held as a button; else 0.
        public float GetAxis(string actionName)
        {
            return InputState.Axis(actionName);
        }
    }
}
