// Stand-in for the Unity engine's Transform (UnityEngine): parent/children hierarchy with local position, rotation and scale; world values are computed through the parents.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Unity's Transform has public position, rotation and lossyScale properties, but this stub has
    /// none; world values come only from the internal methods below.
    /// </summary>
    public class Transform : Component
    {
        [NonSerialized] internal Transform m_parent;
        [NonSerialized] internal readonly List<Transform> m_children = new List<Transform>();
        internal Vector3 m_localPosition = Vector3.zero;
        internal Rotation m_localRotation = Rotation.identity;
        internal Vector3 m_localScale = new Vector3(1f, 1f, 1f);

        public Transform parent
        {
            get { return m_parent; }
        }

        public int childCount
        {
            get { return m_children.Count; }
        }

        /// <summary>
        /// An index out of range throws the list's ArgumentOutOfRangeException here, whereas Unity
        /// throws its own out-of-bounds exception.
        /// </summary>
        public Transform GetChild(int index)
        {
            return m_children[index];
        }

        public virtual Vector3 localPosition
        {
            get { return m_localPosition; }
            set { m_localPosition = value; }
        }

        public Vector3 localScale
        {
            get { return m_localScale; }
            set { m_localScale = value; }
        }

        // Angles in degrees, each in [0, 360).
        public Vector3 localEulerAngles
        {
            get { return m_localRotation.ToEuler(); }
            set { m_localRotation = Rotation.Euler(value); }
        }

        // Rotates by the given Euler angles (degrees) about the object's own axes.
        public void Rotate(Vector3 eulers)
        {
            m_localRotation = m_localRotation * Rotation.Euler(eulers);
        }

        public void SetParent(Transform parent)
        {
            SetParent(parent, true);
        }

        // With worldPositionStays the local values change so the world position, rotation and
        // scale stay as they were; otherwise the local values are kept.
        public void SetParent(Transform parent, bool worldPositionStays)
        {
            if (parent == this)
            {
                throw new ArgumentException("A transform cannot be its own parent");
            }
            Vector3 worldPosition = WorldPosition();
            Rotation worldRotation = WorldRotation();
            Vector3 lossyScale = LossyScale();

            if (m_parent != null)
            {
                m_parent.m_children.Remove(this);
            }
            m_parent = parent;
            if (parent != null)
            {
                parent.m_children.Add(this);
            }

            if (worldPositionStays)
            {
                Vector3 parentScale = parent != null ? parent.LossyScale() : new Vector3(1f, 1f, 1f);
                Rotation parentRotation = parent != null ? parent.WorldRotation() : Rotation.identity;
                m_localRotation = parentRotation.Inverse() * worldRotation;
                m_localScale = new Vector3(Divide(lossyScale.x, parentScale.x), Divide(lossyScale.y, parentScale.y), Divide(lossyScale.z, parentScale.z));
                localPosition = parent != null ? parent.InverseTransformPointInternal(worldPosition) : worldPosition;
            }
            EngineLoop.OnHierarchyChanged(gameObject);
        }

        public void SetSiblingIndex(int index)
        {
            // A root transform keeps its place here, whereas Unity moves it among the scene's root
            // objects.
            if (m_parent == null)
            {
                return;
            }
            List<Transform> siblings = m_parent.m_children;
            siblings.Remove(this);
            index = Math.Max(0, Math.Min(index, siblings.Count));
            siblings.Insert(index, this);
        }

        // Used while cloning: links without moving anything.
        internal void AttachToParentRaw(Transform parent)
        {
            m_parent = parent;
            parent.m_children.Add(this);
        }

        internal void DetachFromParentRaw()
        {
            if (m_parent != null)
            {
                m_parent.m_children.Remove(this);
                m_parent = null;
            }
        }

        internal Vector3 WorldPosition()
        {
            return m_parent != null ? m_parent.TransformPointInternal(localPosition) : localPosition;
        }

        internal Rotation WorldRotation()
        {
            return m_parent != null ? m_parent.WorldRotation() * m_localRotation : m_localRotation;
        }

        internal Vector3 LossyScale()
        {
            Vector3 s = m_localScale;
            for (Transform t = m_parent; t != null; t = t.m_parent)
            {
                s = new Vector3(s.x * t.m_localScale.x, s.y * t.m_localScale.y, s.z * t.m_localScale.z);
            }
            return s;
        }

        // Maps a point from this transform's local space to world space.
        internal Vector3 TransformPointInternal(Vector3 p)
        {
            Vector3 scaled = new Vector3(p.x * m_localScale.x, p.y * m_localScale.y, p.z * m_localScale.z);
            Vector3 inParent = localPosition + m_localRotation.Rotate(scaled);
            return m_parent != null ? m_parent.TransformPointInternal(inParent) : inParent;
        }

        // Maps a world point into this transform's local space.
        internal Vector3 InverseTransformPointInternal(Vector3 world)
        {
            Vector3 inParent = m_parent != null ? m_parent.InverseTransformPointInternal(world) : world;
            Vector3 unrotated = m_localRotation.Inverse().Rotate(inParent - localPosition);
            return new Vector3(Divide(unrotated.x, m_localScale.x), Divide(unrotated.y, m_localScale.y), Divide(unrotated.z, m_localScale.z));
        }

        private static float Divide(float a, float b)
        {
            return b == 0f ? 0f : a / b;
        }

        // Copies place and values from the Transform this one replaces (see GameObject).
        internal virtual void TakeOver(Transform old)
        {
            m_parent = old.m_parent;
            if (m_parent != null)
            {
                int i = m_parent.m_children.IndexOf(old);
                m_parent.m_children[i] = this;
            }
            foreach (Transform child in old.m_children)
            {
                child.m_parent = this;
                m_children.Add(child);
            }
            old.m_children.Clear();
            m_localRotation = old.m_localRotation;
            m_localScale = old.m_localScale;
            localPosition = old.m_localPosition;
            old.m_destroyed = true;
        }
    }

    // Rotation kept as a unit quaternion; Euler angles follow the engine's Z, then X, then Y order.
    internal struct Rotation
    {
        public float x;
        public float y;
        public float z;
        public float w;

        public static readonly Rotation identity = new Rotation(0f, 0f, 0f, 1f);

        public Rotation(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Rotation operator *(Rotation a, Rotation b)
        {
            return new Rotation(
                a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
                a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
                a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }

        public Rotation Inverse()
        {
            return new Rotation(-x, -y, -z, w);
        }

        public Vector3 Rotate(Vector3 v)
        {
            // v' = v + 2w(q x v) + 2(q x (q x v))
            float cx = y * v.z - z * v.y;
            float cy = z * v.x - x * v.z;
            float cz = x * v.y - y * v.x;
            float ccx = y * cz - z * cy;
            float ccy = z * cx - x * cz;
            float ccz = x * cy - y * cx;
            return new Vector3(v.x + 2f * (w * cx + ccx), v.y + 2f * (w * cy + ccy), v.z + 2f * (w * cz + ccz));
        }

        public static Rotation Euler(Vector3 degrees)
        {
            Rotation qx = Axis(degrees.x, 1f, 0f, 0f);
            Rotation qy = Axis(degrees.y, 0f, 1f, 0f);
            Rotation qz = Axis(degrees.z, 0f, 0f, 1f);
            return qy * qx * qz;
        }

        private static Rotation Axis(float degrees, float ax, float ay, float az)
        {
            double half = degrees * Math.PI / 360.0;
            float s = (float)Math.Sin(half);
            return new Rotation(ax * s, ay * s, az * s, (float)Math.Cos(half));
        }

        public Vector3 ToEuler()
        {
            double sinX = 2.0 * (w * x - y * z);
            double ex;
            double ey;
            double ez;
            if (Math.Abs(sinX) < 0.9999)
            {
                ex = Math.Asin(sinX);
                ey = Math.Atan2(2.0 * (x * z + w * y), 1.0 - 2.0 * (x * x + y * y));
                ez = Math.Atan2(2.0 * (x * y + w * z), 1.0 - 2.0 * (x * x + z * z));
            }
            else
            {
                ex = Math.PI / 2 * Math.Sign(sinX);
                ey = Math.Atan2(-2.0 * (x * z - w * y), 1.0 - 2.0 * (y * y + z * z));
                ez = 0.0;
            }
            return new Vector3(Degrees(ex), Degrees(ey), Degrees(ez));
        }

        private static float Degrees(double radians)
        {
            double d = radians * 180.0 / Math.PI;
            d %= 360.0;
            if (d < 0)
            {
                d += 360.0;
            }
            if (d > 359.9995)
            {
                d = 0.0;
            }
            return (float)d;
        }
    }
}
