// Stand-in for the Unity engine's GameObject (UnityEngine): holds components and children; nothing is rendered.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        [NonSerialized] internal readonly List<Component> m_components = new List<Component>();
        [NonSerialized] internal bool m_activeSelf = true;
        [NonSerialized] internal bool m_isPrefabAsset;
        [NonSerialized] private Transform m_transform;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name) : this(name, false)
        {
            EngineLoop.Register(this);
        }

        // Used by Instantiate and EngineLoop.NewPrefab: the object is not yet in the scene.
        internal GameObject(string name, bool detached)
        {
            this.name = name;
            AttachComponent(new Transform());
        }

        public Transform transform
        {
            get { return m_transform; }
        }

        public bool activeSelf
        {
            get { return m_activeSelf; }
        }

        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = m_transform; t != null; t = t.m_parent)
                {
                    if (!t.gameObject.m_activeSelf)
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        // True for objects in the running scene (not destroyed and not part of a prefab asset).
        internal bool IsInScene
        {
            get
            {
                if (m_destroyed)
                {
                    return false;
                }
                Transform root = m_transform;
                while (root.m_parent != null)
                {
                    root = root.m_parent;
                }
                return !root.gameObject.m_isPrefabAsset;
            }
        }

        public void SetActive(bool value)
        {
            if (m_activeSelf == value)
            {
                return;
            }
            m_activeSelf = value;
            EngineLoop.OnActivationChanged(this);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            if (componentType == typeof(RectTransform))
            {
                return EnsureRectTransform();
            }
            if (componentType == typeof(Transform))
            {
                return m_transform;
            }
            if (componentType.IsAbstract || !typeof(Component).IsAssignableFrom(componentType))
            {
                throw new ArgumentException("AddComponent: cannot add " + componentType.FullName);
            }
            Component c = (Component)Activator.CreateInstance(componentType, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, null, null);
            AttachComponent(c);
            EngineLoop.OnComponentAdded(c);
            return c;
        }

        internal void AttachComponent(Component c)
        {
            if (c is Transform t)
            {
                m_transform = t;
                m_components.Insert(0, c);
            }
            else
            {
                if (c.NeedsRectTransform)
                {
                    EnsureRectTransform();
                }
                m_components.Add(c);
            }
            c.m_gameObject = this;
        }

        // UI components live on a RectTransform; the plain Transform is swapped, keeping its
        // place in the hierarchy and its values.
        internal RectTransform EnsureRectTransform()
        {
            if (m_transform is RectTransform rt)
            {
                return rt;
            }
            RectTransform r = new RectTransform();
            r.TakeOver(m_transform);
            m_components[0] = r;
            m_transform = r;
            r.m_gameObject = this;
            return r;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in m_components)
            {
                if (c is T found && !c.m_destroyed)
                {
                    return found;
                }
            }
            return default(T);
        }

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            T[] all = GetComponentsInChildren<T>(includeInactive);
            return all.Length > 0 ? all[0] : default(T);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            List<T> found = new List<T>();
            Collect(this, includeInactive, found);
            return found.ToArray();
        }

        private static void Collect<T>(GameObject go, bool includeInactive, List<T> found)
        {
            if (!includeInactive && !go.activeInHierarchy)
            {
                return;
            }
            foreach (Component c in go.m_components)
            {
                if (c is T item && !c.m_destroyed)
                {
                    found.Add(item);
                }
            }
            foreach (Transform child in go.m_transform.m_children)
            {
                Collect(child.gameObject, includeInactive, found);
            }
        }

        // Finds an active object of the running scene by name.
        public static GameObject Find(string name)
        {
            foreach (GameObject go in EngineLoop.LiveGameObjects())
            {
                // Only an exact match on the whole name counts, unlike Unity's GameObject.Find,
                // which reads a '/' in the name as a path through the hierarchy.
                if (go.name == name && go.activeInHierarchy && go.IsInScene)
                {
                    return go;
                }
            }
            return null;
        }
    }
}
