// Stand-in for the Unity engine's UI Selectable and Navigation (UnityEngine.UI): keeps transition and navigation settings of a selectable UI element.
namespace UnityEngine.UI
{
    public struct Navigation
    {
        /// <summary>
        /// The values match the engine's, but Horizontal, Vertical and Explicit are absent.
        /// </summary>
        public enum Mode
        {
            None = 0,
            Automatic = 3,
        }

        private Mode m_mode;

        public Mode mode
        {
            get { return m_mode; }
            set { m_mode = value; }
        }
    }

    public class Selectable : MonoBehaviour
    {
        /// <summary>
        /// SpriteSwap and Animation are absent.
        /// </summary>
        public enum Transition
        {
            None = 0,
            ColorTint = 1,
        }

        private Transition m_transition = Transition.ColorTint;
        private Navigation m_navigation = new Navigation { mode = Navigation.Mode.Automatic };

        public Transition transition
        {
            get { return m_transition; }
            set { m_transition = value; }
        }

        public Navigation navigation
        {
            get { return m_navigation; }
            set { m_navigation = value; }
        }

        internal override bool NeedsRectTransform
        {
            get { return true; }
        }
    }
}
