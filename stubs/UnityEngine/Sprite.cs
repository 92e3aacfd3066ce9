// Stand-in for the Unity engine's Sprite (UnityEngine): keeps the texture, rectangle and pivot it was made from.
namespace UnityEngine
{
    public sealed class Sprite : Object
    {
        private Texture2D m_texture;
        private Rect m_rect;
        private Vector2 m_pivot;

        private Sprite()
        {
        }

        public Texture2D texture
        {
            get { return m_texture; }
        }

        public Rect rect
        {
            get { return m_rect; }
        }

        // Pivot as given to Create (relative to the rectangle, 0..1).
        public Vector2 pivot
        {
            get { return m_pivot; }
        }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            Sprite s = new Sprite();
            s.m_texture = texture;
            s.m_rect = rect;
            s.m_pivot = pivot;
            s.name = texture != null ? texture.name : "";
            return s;
        }
    }
}
