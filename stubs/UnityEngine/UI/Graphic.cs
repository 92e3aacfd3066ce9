// Stand-in for the Unity engine's UI Graphic and MaskableGraphic (UnityEngine.UI): color, material and raycast/mask flags of a UI element; nothing is drawn.
namespace UnityEngine.UI
{
    public abstract class Graphic : MonoBehaviour
    {
        private static Material s_defaultGraphicMaterial;

        private Color m_color = Color.white;
        private Material m_material;
        private bool m_raycastTarget = true;

        public virtual Color color
        {
            get { return m_color; }
            set { m_color = value; }
        }

        // With no material set, every graphic shares one default material, as in the engine.
        public virtual Material material
        {
            get
            {
                if (m_material != null)
                {
                    return m_material;
                }
                if (s_defaultGraphicMaterial == null)
                {
                    s_defaultGraphicMaterial = new Material(Shader.Find("UI/Default"));
                    s_defaultGraphicMaterial.name = "Default UI Material";
                }
                return s_defaultGraphicMaterial;
            }
            set { m_material = value; }
        }

        public virtual bool raycastTarget
        {
            get { return m_raycastTarget; }
            set { m_raycastTarget = value; }
        }

        public RectTransform rectTransform
        {
            get { return gameObject != null ? gameObject.EnsureRectTransform() : null; }
        }

        internal override bool NeedsRectTransform
        {
            get { return true; }
        }

        internal static void ResetState()
        {
            s_defaultGraphicMaterial = null;
        }
    }

    public abstract class MaskableGraphic : Graphic
    {
        private bool m_maskable = true;

        public bool maskable
        {
            get { return m_maskable; }
            set { m_maskable = value; }
        }
    }
}
