// Stand-in for the Rewired input library's controllers and maps (Rewired): ControllerType, Keyboard, Mouse, Joystick, ControllerMap and ActionElementMap.
using System.Collections.Generic;
using UnityEngine;

namespace Rewired
{
    public enum ControllerType
    {
        Keyboard = 0,
        Mouse = 1,
        Joystick = 2,
    }

    public abstract class Controller
    {
        internal abstract ControllerType Type { get; }

        // True while any action pressed from this device is held.
        public bool GetAnyButton()
        {
            return InputState.AnyHeldFrom(Type);
        }
    }

    public sealed class Keyboard : Controller
    {
        internal Keyboard()
        {
        }

        internal override ControllerType Type
        {
            get { return ControllerType.Keyboard; }
        }
    }

    public sealed class Mouse : Controller
    {
        internal Mouse()
        {
        }

        internal override ControllerType Type
        {
            get { return ControllerType.Mouse; }
        }

        /// <summary>
        /// Returns the position last given to ReInput.SetMousePosition, as of the latest frame
        /// start, not the system cursor that Rewired reads.
        /// </summary>
        public Vector2 screenPosition
        {
            get { return InputState.s_mouse; }
        }

        // The position during the previous frame.
        public Vector2 screenPositionPrev
        {
            get { return InputState.s_mousePrev; }
        }
    }

    public sealed class Joystick : Controller
    {
        internal Joystick()
        {
        }

        internal override ControllerType Type
        {
            get { return ControllerType.Joystick; }
        }
    }

    public sealed class ControllerMap
    {
        private readonly List<ActionElementMap> m_buttonMaps = new List<ActionElementMap>();

        internal ControllerMap()
        {
        }

        // Bindings in the order they were made.
        public IList<ActionElementMap> ButtonMaps
        {
            get { return m_buttonMaps.AsReadOnly(); }
        }

        internal void Add(ActionElementMap map)
        {
            m_buttonMaps.Add(map);
        }

        internal void Clear()
        {
            m_buttonMaps.Clear();
        }
    }

    public sealed class ActionElementMap
    {
        private readonly string m_actionDescriptiveName;
        private readonly KeyCode m_keyCode;

        internal ActionElementMap(string actionDescriptiveName, KeyCode keyCode)
        {
            m_actionDescriptiveName = actionDescriptiveName;
            m_keyCode = keyCode;
        }

        /// <summary>
        /// Holds the action name the binding was made with; Rewired instead reports the action's
        /// own, separately set descriptive name.
        /// </summary>
        public string actionDescriptiveName
        {
            get { return m_actionDescriptiveName; }
        }

        public KeyCode keyCode
        {
            get { return m_keyCode; }
        }
    }
}
