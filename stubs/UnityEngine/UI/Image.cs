// Stand-in for the Unity engine's UI Image (UnityEngine.UI): keeps sprite, type and fill settings; nothing is drawn.
namespace UnityEngine.UI
{
    public class Image : MaskableGraphic
    {
        /// <summary>
        /// The values match the engine's, but only Simple and Filled exist here; Sliced and Tiled
        /// are absent.
        /// </summary>
        public enum Type
        {
            Simple = 0,
            Filled = 3,
        }

        /// <summary>
        /// Only Horizontal exists here; the engine's vertical and radial fill methods are absent.
        /// </summary>
        public enum FillMethod
        {
            Horizontal = 0,
        }

        private Sprite m_sprite;
        private Type m_type = Type.Simple;
        private FillMethod m_fillMethod = FillMethod.Horizontal;
        private int m_fillOrigin;
        private float m_fillAmount = 1f;

        public Sprite sprite
        {
            get { return m_sprite; }
            set { m_sprite = value; }
        }

        public Type type
        {
            get { return m_type; }
            set { m_type = value; }
        }

        public FillMethod fillMethod
        {
            get { return m_fillMethod; }
            set { m_fillMethod = value; }
        }

        public int fillOrigin
        {
            get { return m_fillOrigin; }
            set { m_fillOrigin = value; }
        }

        // Clamped to 0..1 as in the engine.
        public float fillAmount
        {
            get { return m_fillAmount; }
            set { m_fillAmount = value < 0f ? 0f : (value > 1f ? 1f : value); }
        }
    }
}
