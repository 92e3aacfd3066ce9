// Stand-in only (no engine counterpart): the frame loop that plays the Unity engine's part (UnityEngine) - lifecycle calls, coroutines, fixed time steps, deferred Destroy and quit.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    // One frame (Step):
    //   1. Time advances by 1/60 s times Time.timeScale; frame-start hooks run (input edges).
    //   2. Start on every awake, active and enabled behaviour that has not started yet.
    //   3. Update on every started, active and enabled behaviour (in the order they were added).
    //   4. Coroutines resume: `yield return null` (or any plain value) waits one frame, a yielded
    //      IEnumerator runs nested at once until it ends, WaitForSeconds waits scaled time, a
    //      yielded Coroutine waits for that coroutine to end.
    //   5. Objects passed to Object.Destroy are destroyed (OnDestroy is called on their behaviours).
    //   6. If Application.Quit() was called, OnDestroy is called on every live behaviour, the scene
    //      is emptied and the loop ends.
    // Awake is called from AddComponent (or when the object first becomes active). Exceptions
    // thrown by scripts are not swallowed: they leave Step to the caller.
    public static class EngineLoop
    {
        public const float FrameSeconds = 1f / 60f;

        private static readonly List<GameObject> s_objects = new List<GameObject>();
        private static readonly List<MonoBehaviour> s_behaviours = new List<MonoBehaviour>();
        private static readonly List<Coroutine> s_coroutines = new List<Coroutine>();
        private static readonly List<Object> s_pendingDestroy = new List<Object>();
        private static readonly List<Action> s_frameStartHooks = new List<Action>();
        private static readonly Dictionary<(Type, string), MethodInfo> s_methodCache = new Dictionary<(Type, string), MethodInfo>();
        private static bool s_quitRequested;
        private static bool s_hasQuit;
        private static int s_frame;
        internal static double s_time;
        internal static float s_deltaTime = FrameSeconds;

        // Number of frames run since the last Reset.
        public static int FrameCount
        {
            get { return s_frame; }
        }

        // True once Application.Quit() ended the loop.
        public static bool HasQuit
        {
            get { return s_hasQuit; }
        }

        // Runs one frame. Returns false once the program has quit.
        public static bool Step()
        {
            if (s_hasQuit)
            {
                return false;
            }
            s_frame++;
            s_deltaTime = FrameSeconds * Time.timeScale;
            s_time += s_deltaTime;
            foreach (Action hook in s_frameStartHooks.ToArray())
            {
                hook();
            }

            MonoBehaviour[] behaviours = s_behaviours.ToArray();
            foreach (MonoBehaviour b in behaviours)
            {
                if (!b.m_started && IsRunnable(b))
                {
                    b.m_started = true;
                    CallLifecycle(b, "Start");
                }
            }
            foreach (MonoBehaviour b in behaviours)
            {
                if (b.m_started && IsRunnable(b))
                {
                    CallLifecycle(b, "Update");
                }
            }

            foreach (Coroutine c in s_coroutines.ToArray())
            {
                if (!c.m_done)
                {
                    Advance(c);
                }
            }
            s_coroutines.RemoveAll(c => c.m_done);

            ProcessDestroys();

            if (s_quitRequested)
            {
                Shutdown();
                return false;
            }
            return true;
        }

        // Runs frames until the program quits or maxFrames have run; returns the frames run.
        public static int Run(int maxFrames)
        {
            int count = 0;
            while (count < maxFrames && !s_hasQuit)
            {
                count++;
                if (!Step())
                {
                    break;
                }
            }
            return count;
        }

        // Runs frames until Application.Quit() ends the loop; returns the frames run.
        public static int RunUntilQuit()
        {
            return Run(int.MaxValue);
        }

        // Marks every object destroyed and forgets it, with every coroutine and pending call.
        private static void ForgetAll()
        {
            foreach (GameObject go in s_objects)
            {
                go.m_destroyed = true;
                foreach (Component c in go.m_components)
                {
                    c.m_destroyed = true;
                }
            }
            s_objects.Clear();
            s_behaviours.Clear();
            s_coroutines.Clear();
            s_pendingDestroy.Clear();
        }

        // Forgets every object, coroutine and pending call without calling any script, and sets
        // time, quit state and the other stand-ins' state (input, store, screen, log switch,
        // random seed, persistentDataPath) back to their start values.
        public static void Reset()
        {
            ForgetAll();
            s_quitRequested = false;
            s_hasQuit = false;
            s_frame = 0;
            s_time = 0.0;
            Time.ResetState();
            s_deltaTime = FrameSeconds;
            Application.ResetState();
            Debug.ResetState();
            Screen.ResetState();
            Cursor.ResetState();
            Random.ResetState();
            UnityEngine.EventSystems.EventSystem.ResetState();
            UnityEngine.UI.Graphic.ResetState();
            Rewired.ReInput.ResetState();
            global::SteamManager.ResetState();
        }

        // Makes an object that plays a prefab asset: it and the children put under it are not in
        // the scene (no Awake/Start/Update, not found by GameObject.Find); Instantiate of it gives
        // live copies. Add children and components after parenting them to it.
        public static GameObject NewPrefab(string name)
        {
            GameObject go = new GameObject(name, true);
            go.m_isPrefabAsset = true;
            s_objects.Add(go);
            return go;
        }

        // Registers a call made at the start of every frame, before Start/Update (input stand-ins
        // use it to turn presses into one-frame "down" edges). Hooks stay registered across Reset.
        public static void AddFrameStartHook(Action hook)
        {
            if (!s_frameStartHooks.Contains(hook))
            {
                s_frameStartHooks.Add(hook);
            }
        }

        internal static void RequestQuit()
        {
            s_quitRequested = true;
        }

        internal static void Register(GameObject go)
        {
            s_objects.Add(go);
        }

        internal static List<GameObject> LiveGameObjects()
        {
            return s_objects.FindAll(go => !go.m_destroyed);
        }

        internal static void OnComponentAdded(Component c)
        {
            if (c is MonoBehaviour mb)
            {
                s_behaviours.Add(mb);
                GameObject go = c.gameObject;
                if (go.IsInScene && go.activeInHierarchy)
                {
                    Awake(mb);
                }
            }
        }

        // Registers a freshly cloned tree and wakes its active behaviours.
        internal static void AwakeTree(GameObject root)
        {
            List<GameObject> all = new List<GameObject>();
            CollectTree(root, all);
            foreach (GameObject go in all)
            {
                s_objects.Add(go);
                foreach (Component c in go.m_components)
                {
                    if (c is MonoBehaviour mb)
                    {
                        s_behaviours.Add(mb);
                    }
                }
            }
            WakeTree(root);
        }

        internal static void OnActivationChanged(GameObject go)
        {
            if (go.activeInHierarchy)
            {
                WakeTree(go);
            }
            else
            {
                List<GameObject> all = new List<GameObject>();
                CollectTree(go, all);
                foreach (Coroutine c in s_coroutines)
                {
                    if (c.m_owner != null && c.m_owner.m_gameObject != null && all.Contains(c.m_owner.m_gameObject))
                    {
                        c.m_done = true;
                    }
                }
            }
        }

        internal static void OnHierarchyChanged(GameObject go)
        {
            if (go != null && go.activeInHierarchy)
            {
                WakeTree(go);
            }
        }

        private static void WakeTree(GameObject root)
        {
            if (!root.IsInScene)
            {
                return;
            }
            List<GameObject> all = new List<GameObject>();
            CollectTree(root, all);
            foreach (GameObject go in all)
            {
                if (!go.activeInHierarchy)
                {
                    continue;
                }
                foreach (Component c in go.m_components.ToArray())
                {
                    if (c is MonoBehaviour mb && !mb.m_awoken && !mb.m_destroyed)
                    {
                        Awake(mb);
                    }
                }
            }
        }

        private static void CollectTree(GameObject go, List<GameObject> into)
        {
            into.Add(go);
            foreach (Transform child in go.transform.m_children)
            {
                CollectTree(child.gameObject, into);
            }
        }

        private static void Awake(MonoBehaviour mb)
        {
            mb.m_awoken = true;
            mb.OnEngineAdded();
            CallLifecycle(mb, "Awake");
        }

        private static bool IsRunnable(MonoBehaviour b)
        {
            return b.m_awoken && !b.m_destroyed && b.enabled && b.m_gameObject != null && b.m_gameObject.IsInScene && b.m_gameObject.activeInHierarchy;
        }

        // Calls a lifecycle method (private or public, no parameters) if the script declares one;
        // a Start returning IEnumerator is started as a coroutine. Script exceptions reach the
        // caller unwrapped.
        private static void CallLifecycle(MonoBehaviour b, string methodName)
        {
            MethodInfo m = FindLifecycle(b.GetType(), methodName);
            if (m == null)
            {
                return;
            }
            object result = m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, null, null);
            if (result is IEnumerator routine)
            {
                StartCoroutine(b, routine);
            }
        }

        private static MethodInfo FindLifecycle(Type type, string methodName)
        {
            MethodInfo found;
            if (s_methodCache.TryGetValue((type, methodName), out found))
            {
                return found;
            }
            found = null;
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                found = t.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (found != null)
                {
                    break;
                }
            }
            s_methodCache[(type, methodName)] = found;
            return found;
        }

        // As in the engine, a behaviour on an inactive object cannot start a coroutine (an error
        // is logged and null returned).
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (owner.m_gameObject != null && !owner.m_gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.m_gameObject.name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine(owner, routine);
            s_coroutines.Add(c);
            RunCoroutine(c);
            return c;
        }

        private static bool OwnerAlive(Coroutine c)
        {
            MonoBehaviour owner = c.m_owner;
            if (owner.m_destroyed)
            {
                return false;
            }
            GameObject go = owner.m_gameObject;
            return go == null || (!go.m_destroyed && go.activeInHierarchy);
        }

        private static void Advance(Coroutine c)
        {
            if (!OwnerAlive(c))
            {
                c.m_done = true;
                return;
            }
            if (c.m_waitFor != null)
            {
                if (!c.m_waitFor.m_done)
                {
                    return;
                }
                c.m_waitFor = null;
            }
            else if (s_frame < c.m_resumeFrame)
            {
                return;
            }
            if (s_time + 1e-6 < c.m_resumeTime)
            {
                return;
            }
            c.m_resumeTime = double.NegativeInfinity;
            RunCoroutine(c);
        }

        // Steps the coroutine until it yields something that waits, or ends.
        private static void RunCoroutine(Coroutine c)
        {
            while (c.m_stack.Count > 0)
            {
                IEnumerator top = c.m_stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch
                {
                    c.m_done = true;
                    throw;
                }
                if (!moved)
                {
                    c.m_stack.Pop();
                    continue;
                }
                object yielded = top.Current;
                if (yielded is IEnumerator nested)
                {
                    c.m_stack.Push(nested);
                    continue;
                }
                c.m_resumeFrame = s_frame + 1;
                if (yielded is WaitForSeconds wait)
                {
                    c.m_resumeTime = s_time + wait.m_seconds;
                }
                else if (yielded is Coroutine other && !other.m_done)
                {
                    c.m_waitFor = other;
                }
                return;
            }
            c.m_done = true;
        }

        internal static void ScheduleDestroy(Object obj)
        {
            if (!s_pendingDestroy.Contains(obj))
            {
                s_pendingDestroy.Add(obj);
            }
        }

        private static void ProcessDestroys()
        {
            while (s_pendingDestroy.Count > 0)
            {
                Object obj = s_pendingDestroy[0];
                s_pendingDestroy.RemoveAt(0);
                DestroyNow(obj);
            }
        }

        private static void DestroyNow(Object obj)
        {
            if (obj.m_destroyed)
            {
                return;
            }
            if (obj is GameObject go)
            {
                List<GameObject> all = new List<GameObject>();
                CollectTree(go, all);
                bool inScene = go.IsInScene;
                foreach (GameObject g in all)
                {
                    foreach (Component c in g.m_components.ToArray())
                    {
                        if (inScene && c is MonoBehaviour mb && mb.m_awoken && !mb.m_destroyed)
                        {
                            CallLifecycle(mb, "OnDestroy");
                        }
                    }
                }
                go.transform.DetachFromParentRaw();
                foreach (GameObject g in all)
                {
                    g.m_destroyed = true;
                    foreach (Component c in g.m_components)
                    {
                        c.m_destroyed = true;
                    }
                }
                Forget();
            }
            else if (obj is Component component)
            {
                if (component is Transform)
                {
                    throw new InvalidOperationException("Destroying the Transform component is not allowed; destroy the GameObject instead.");
                }
                if (component is MonoBehaviour mb && mb.m_awoken && component.gameObject != null && component.gameObject.IsInScene)
                {
                    CallLifecycle(mb, "OnDestroy");
                }
                component.m_destroyed = true;
                if (component.gameObject != null)
                {
                    component.gameObject.m_components.Remove(component);
                }
                Forget();
            }
            else
            {
                obj.m_destroyed = true;
            }
        }

        private static void Forget()
        {
            s_objects.RemoveAll(g => g.m_destroyed);
            s_behaviours.RemoveAll(b => b.m_destroyed);
            foreach (Coroutine c in s_coroutines)
            {
                if (c.m_owner.m_destroyed)
                {
                    c.m_done = true;
                }
            }
        }

        // Quit: every live behaviour that was awake gets OnDestroy, then the scene is emptied.
        private static void Shutdown()
        {
            foreach (MonoBehaviour b in s_behaviours.ToArray())
            {
                if (b.m_awoken && !b.m_destroyed && b.m_gameObject != null && b.m_gameObject.IsInScene)
                {
                    CallLifecycle(b, "OnDestroy");
                }
            }
            ForgetAll();
            s_hasQuit = true;
        }
    }
}
