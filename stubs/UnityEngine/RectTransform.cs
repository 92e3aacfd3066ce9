// Stand-in for the Unity engine's RectTransform (UnityEngine): UI transform with anchors, pivot, size and anchored position; its local position is computed from them and the parent's rectangle.
namespace UnityEngine
{
    public sealed class RectTransform : Transform
    {
        internal Vector2 m_anchorMin = new Vector2(0.5f, 0.5f);
        internal Vector2 m_anchorMax = new Vector2(0.5f, 0.5f);
        internal Vector2 m_pivot = new Vector2(0.5f, 0.5f);
        internal Vector2 m_sizeDelta = new Vector2(100f, 100f);
        internal Vector2 m_anchoredPosition = Vector2.zero;

        public Vector2 anchorMin
        {
            get { return m_anchorMin; }
            set { m_anchorMin = value; }
        }

        public Vector2 anchorMax
        {
            get { return m_anchorMax; }
            set { m_anchorMax = value; }
        }

        public Vector2 pivot
        {
            get { return m_pivot; }
            set { m_pivot = value; }
        }

        public Vector2 sizeDelta
        {
            get { return m_sizeDelta; }
            set { m_sizeDelta = value; }
        }

        public Vector2 anchoredPosition
        {
            get { return m_anchoredPosition; }
            set { m_anchoredPosition = value; }
        }

        public Vector3 anchoredPosition3D
        {
            get { return new Vector3(m_anchoredPosition.x, m_anchoredPosition.y, m_localPosition.z); }
            set
            {
                m_anchoredPosition = new Vector2(value.x, value.y);
                m_localPosition.z = value.z;
            }
        }

        // The anchored position is kept; the local position follows from it.
        public override Vector3 localPosition
        {
            get
            {
                Vector2 reference = AnchorReference();
                return new Vector3(reference.x + m_anchoredPosition.x, reference.y + m_anchoredPosition.y, m_localPosition.z);
            }
            set
            {
                Vector2 reference = AnchorReference();
                m_anchoredPosition = new Vector2(value.x - reference.x, value.y - reference.y);
                m_localPosition.z = value.z;
            }
        }

        // Size of this rectangle: sizeDelta plus the stretched part of the parent's size.
        internal Vector2 RectSize()
        {
            Vector2 parentSize = m_parent is RectTransform p ? p.RectSize() : Vector2.zero;
            return new Vector2(
                m_sizeDelta.x + (m_anchorMax.x - m_anchorMin.x) * parentSize.x,
                m_sizeDelta.y + (m_anchorMax.y - m_anchorMin.y) * parentSize.y);
        }

        // Point in the parent's space that the anchored position is measured from.
        private Vector2 AnchorReference()
        {
            RectTransform p = m_parent as RectTransform;
            if (p == null)
            {
                return Vector2.zero;
            }
            Vector2 size = p.RectSize();
            float minX = -p.m_pivot.x * size.x;
            float minY = -p.m_pivot.y * size.y;
            float ax = m_anchorMin.x + (m_anchorMax.x - m_anchorMin.x) * m_pivot.x;
            float ay = m_anchorMin.y + (m_anchorMax.y - m_anchorMin.y) * m_pivot.y;
            return new Vector2(minX + ax * size.x, minY + ay * size.y);
        }
    }
}
