// Stand-in for the Unity engine's Object (UnityEngine): name, Instantiate (tree clone), Destroy and the engine's "destroyed equals null" rule.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public class Object
    {
        [NonSerialized] private string m_name = "";
        [NonSerialized] internal bool m_destroyed;

        // Scripts' finalizers are not run: the engine logs an exception thrown there, while here it
        // would end the process (TextArea's finalizer calls MyFinalize on an already cleared area).
        public Object()
        {
            GC.SuppressFinalize(this);
        }

        public string name
        {
            get { return GetNameInternal(); }
            set { SetNameInternal(value); }
        }

        internal virtual string GetNameInternal()
        {
            return m_name;
        }

        internal virtual void SetNameInternal(string value)
        {
            m_name = value ?? "";
        }

        public override string ToString()
        {
            return name + " (" + GetType().FullName + ")";
        }

        public override bool Equals(object other)
        {
            Object o = other as Object;
            if (other != null && o == null)
            {
                return false;
            }
            return this == o;
        }

        public override int GetHashCode()
        {
            return RuntimeHelpers.GetHashCode(this);
        }

        // A destroyed object compares equal to null, as the engine does.
        public static bool operator ==(Object x, Object y)
        {
            bool xNull = IsNullOrDestroyed(x);
            bool yNull = IsNullOrDestroyed(y);
            if (xNull || yNull)
            {
                return xNull && yNull;
            }
            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y)
        {
            return !(x == y);
        }

        public static implicit operator bool(Object exists)
        {
            return !IsNullOrDestroyed(exists);
        }

        internal static bool IsNullOrDestroyed(Object o)
        {
            return ReferenceEquals(o, null) || o.m_destroyed;
        }

        // Destruction happens at the end of the current frame (or of the next frame when called
        // between frames), as in the engine.
        public static void Destroy(Object obj)
        {
            if (IsNullOrDestroyed(obj))
            {
                return;
            }
            EngineLoop.ScheduleDestroy(obj);
        }

        // Clones a GameObject tree (or the tree of a component's GameObject) with its components.
        // Serialized fields (public or [SerializeField]) are copied; references to objects inside
        // the cloned tree point to their clones. The clone keeps its local values under parent.
        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            if (IsNullOrDestroyed(original))
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            GameObject sourceRoot = null;
            if (original is GameObject go)
            {
                sourceRoot = go;
            }
            else if (original is Component c && !IsNullOrDestroyed(c.gameObject))
            {
                sourceRoot = c.gameObject;
            }
            if (sourceRoot == null)
            {
                Object plain = (Object)Cloner.CreateInstance(original.GetType());
                Cloner.CopyFields(original, plain, new Dictionary<Object, Object>());
                plain.name = original.name + "(Clone)";
                return (T)plain;
            }

            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject cloneRoot = Cloner.CloneStructure(sourceRoot, map);
            foreach (KeyValuePair<Object, Object> pair in new List<KeyValuePair<Object, Object>>(map))
            {
                if (pair.Key is Component)
                {
                    Cloner.CopyFields(pair.Key, pair.Value, map);
                }
            }
            cloneRoot.name = sourceRoot.name + "(Clone)";
            cloneRoot.transform.SetParent(parent, false);
            EngineLoop.AwakeTree(cloneRoot);
            return (T)map[original];
        }

        // Field copying used by Instantiate; follows the engine's serialization rules.
        private static class Cloner
        {
            private const int MaxDepth = 10;

            internal static object CreateInstance(Type type)
            {
                ConstructorInfo ctor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
                if (ctor != null)
                {
                    return ctor.Invoke(null);
                }
                return RuntimeHelpers.GetUninitializedObject(type);
            }

            internal static GameObject CloneStructure(GameObject source, Dictionary<Object, Object> map)
            {
                GameObject clone = new GameObject(source.name, true);
                clone.m_activeSelf = source.m_activeSelf;
                map[source] = clone;
                foreach (Component c in source.m_components)
                {
                    Component cc;
                    if (c is Transform)
                    {
                        if (c is RectTransform)
                        {
                            clone.EnsureRectTransform();
                        }
                        cc = clone.transform;
                    }
                    else
                    {
                        cc = (Component)CreateInstance(c.GetType());
                        clone.AttachComponent(cc);
                    }
                    map[c] = cc;
                }
                foreach (Transform child in source.transform.m_children)
                {
                    GameObject childClone = CloneStructure(child.gameObject, map);
                    childClone.transform.AttachToParentRaw(clone.transform);
                }
                return clone;
            }

            internal static void CopyFields(object source, object target, Dictionary<Object, Object> map, int depth = 0)
            {
                for (Type t = source.GetType(); t != null && t != typeof(Object) && t != typeof(object); t = t.BaseType)
                {
                    bool standIn = t.Assembly == typeof(Object).Assembly;
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
#pragma warning disable SYSLIB0050
                        bool notSerialized = (f.Attributes & FieldAttributes.NotSerialized) != 0;
#pragma warning restore SYSLIB0050
                        if (notSerialized || f.IsLiteral)
                        {
                            continue;
                        }
                        // Unity never serializes a readonly field, but here a readonly field of a
                        // script type that passes these checks is still copied onto the clone.
                        if (!standIn && !(f.IsPublic || f.IsDefined(typeof(SerializeField), false)))
                        {
                            continue;
                        }
                        object value = f.GetValue(source);
                        object copy;
                        if (TryCloneValue(value, f.FieldType, map, depth, out copy))
                        {
                            f.SetValue(target, copy);
                        }
                        else if (standIn)
                        {
                            f.SetValue(target, value);
                        }
                    }
                }
            }

            // False when the engine would not serialize the value (the target keeps its own).
            private static bool TryCloneValue(object value, Type declared, Dictionary<Object, Object> map, int depth, out object copy)
            {
                copy = null;
                if (typeof(Delegate).IsAssignableFrom(declared) || depth > MaxDepth)
                {
                    return false;
                }
                if (value == null)
                {
                    return true;
                }
                Type type = value.GetType();
                if (value is Object obj)
                {
                    Object mapped;
                    copy = map.TryGetValue(obj, out mapped) ? mapped : obj;
                    return true;
                }
                if (type.IsPrimitive || type.IsEnum || value is string || value is decimal)
                {
                    copy = value;
                    return true;
                }
                if (type.IsValueType && type.Assembly == typeof(Object).Assembly)
                {
                    copy = value;
                    return true;
                }
                if (type.IsArray)
                {
                    Array source = (Array)value;
                    if (source.Rank != 1)
                    {
                        return false;
                    }
                    Type elementType = type.GetElementType();
                    Array target = Array.CreateInstance(elementType, source.Length);
                    for (int i = 0; i < source.Length; i++)
                    {
                        object element;
                        // An element that is itself an array or a List is cloned by recursion
                        // here. Unity does not serialize jagged arrays or nested lists, so it
                        // would not copy such a field.
                        if (!TryCloneValue(source.GetValue(i), elementType, map, depth + 1, out element))
                        {
                            return false;
                        }
                        target.SetValue(element, i);
                    }
                    copy = target;
                    return true;
                }
                if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
                {
                    Type elementType = type.GetGenericArguments()[0];
                    IList target = (IList)Activator.CreateInstance(type);
                    foreach (object item in (IList)value)
                    {
                        object element;
                        if (!TryCloneValue(item, elementType, map, depth + 1, out element))
                        {
                            return false;
                        }
                        target.Add(element);
                    }
                    copy = target;
                    return true;
                }
                if (type.IsDefined(typeof(SerializableAttribute), false) && !type.IsGenericType)
                {
                    // The clone is built from the value's runtime type, so a derived instance held
                    // in a field declared as its base class stays derived. Unity serializes such a
                    // field by its declared type unless it is marked SerializeReference.
                    object target = CreateInstance(type);
                    CopyFields(value, target, map, depth + 1);
                    copy = target;
                    return true;
                }
                return false;
            }
        }
    }
}
