// Stand-in for the Unity engine's player loop: the scene's objects, the messages it sends them
// (Awake, OnEnable, Start, Update), timers on scaled time, destruction and scene loads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    static class Engine
    {
        internal const float FrameTime = 0.02f;
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<Timer> timers = new List<Timer>();
        internal static bool loading;
        internal static string pendingLevel;
        internal static double now;
        static int frameCount;
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        internal sealed class Timer
        {
            public Component owner;
            public string name;
            public double due;
            public int frame;
            public Action action;
            public IEnumerator routine;
        }

        internal static MethodInfo Method(Type type, string name)
        {
            if (!methods.TryGetValue((type, name), out MethodInfo m))
                methods[(type, name)] = m = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .FirstOrDefault(x => x.Name == name && !x.IsGenericMethod);
            return m;
        }

        /// <summary>Calls the named method, private ones too, converting the arguments; false when there is none.</summary>
        internal static bool Call(Component target, string name, params object[] args)
        {
            MethodInfo m = Method(target.GetType(), name);
            if (m == null)
                return false;
            ParameterInfo[] ps = m.GetParameters();
            object[] values = new object[ps.Length];
            for (int i = 0; i < ps.Length; i++)
                values[i] = i < args.Length ? Convert(args[i], ps[i].ParameterType)
                    : ps[i].HasDefaultValue ? ps[i].DefaultValue : throw new ArgumentException(name + " needs " + ps[i].Name);
            try
            {
                m.Invoke(target, values);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
            return true;
        }

        static object Convert(object value, Type type)
        {
            return type.IsInstanceOfType(value) ? value : System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }

        internal static void Schedule(Component owner, string name, float delay, Action action)
        {
            timers.Add(new Timer { owner = owner, name = name, due = now + delay, frame = frameCount, action = action });
        }

        internal static void Step(Component owner, IEnumerator routine)
        {
            if (!routine.MoveNext())
                return;
            WaitForSeconds wait = routine.Current as WaitForSeconds;
            timers.Add(new Timer { owner = owner, due = now + (wait == null ? 0 : wait.seconds), frame = frameCount, routine = routine });
        }

        /// <summary>Sends Awake (once) and OnEnable (on each activation) to a component of an active object.</summary>
        internal static void Wake(Component c)
        {
            if (!c.awakeSent && c.gameObject.activeInHierarchy)
            {
                c.awakeSent = true;
                Call(c, "Awake");
            }
            if (!c.enabledNow && !c.destroyed && c.gameObject.activeInHierarchy)
            {
                c.enabledNow = true;
                Call(c, "OnEnable");
            }
        }

        /// <summary>After an activation change: wakes what became active, stops the coroutines of what was hidden.</summary>
        internal static void Refresh(GameObject go)
        {
            if (loading || go.destroyed)
                return;
            bool on = go.activeInHierarchy;
            foreach (Component c in go.components.ToArray())
            {
                if (on)
                    Wake(c);
                else if (c.enabledNow)
                {
                    // No OnDisable is sent here when a component goes inactive, unlike Unity,
                    // which sends it.
                    c.enabledNow = false;
                    timers.RemoveAll(t => t.owner == c && t.routine != null);
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
                Refresh(child.gameObject);
        }

        internal static GameObject Find(string name)
        {
            foreach (GameObject root in roots.ToArray())
            {
                GameObject found = Find(root, name);
                if (found != null)
                    return found;
            }
            return null;
        }

        static GameObject Find(GameObject go, string name)
        {
            if (!go.activeInHierarchy)
                return null;
            // Only the whole name is matched. Unity's GameObject.Find treats a name containing "/"
            // as a path, which this search does not.
            if (go.name == name)
                return go;
            foreach (Transform child in go.transform.children)
            {
                GameObject found = Find(child.gameObject, name);
                if (found != null)
                    return found;
            }
            return null;
        }

        internal static void Destroy(Object obj, float delay)
        {
            if (delay > 0)
            {
                Schedule(null, null, delay, () => Destroy(obj, 0));
                return;
            }
            // Removal happens at once here, while Unity delays destruction until after the current
            // Update loop. OnDestroy is never sent here, unlike Unity.
            if (obj is Component c)
            {
                c.gameObject.components.Remove(c);
                c.destroyed = true;
                timers.RemoveAll(t => t.owner == c);
                return;
            }
            GameObject go = (GameObject)obj;
            if (go.destroyed)
                return;
            if (go.transform.parent != null)
                go.transform.parent.children.Remove(go.transform);
            else
                roots.Remove(go);
            MarkDestroyed(go);
        }

        static void MarkDestroyed(GameObject go)
        {
            go.destroyed = true;
            foreach (Component c in go.components)
            {
                c.destroyed = true;
                timers.RemoveAll(t => t.owner == c);
            }
            foreach (Transform child in go.transform.children)
                MarkDestroyed(child.gameObject);
        }

        static List<Component> Live()
        {
            List<Component> list = new List<Component>();
            foreach (GameObject root in roots.ToArray())
                Collect(root, list);
            return list;
        }

        static void Collect(GameObject go, List<Component> list)
        {
            if (!go.activeInHierarchy)
                return;
            list.AddRange(go.components);
            foreach (Transform child in go.transform.children)
                Collect(child.gameObject, list);
        }

        static void StartAll()
        {
            foreach (Component c in Live())
                if (!c.startSent && c.enabledNow && !c.destroyed)
                {
                    c.startSent = true;
                    Call(c, "Start");
                }
        }

        internal static void Frame()
        {
            frameCount++;
            Time.deltaTime = FrameTime * Time.timeScale;
            now += Time.deltaTime;
            StartAll();
            // Only Update is sent each frame. Unlike Unity, there is no FixedUpdate, no LateUpdate
            // and no physics step, so no trigger messages arise from movement.
            foreach (Component c in Live())
                if (c.startSent && c.enabledNow && !c.destroyed)
                    Call(c, "Update");
            while (true)
            {
                Timer next = null;
                foreach (Timer t in timers)
                    if (t.due <= now + 1e-6 && t.frame < frameCount && (next == null || t.due < next.due))
                        next = t;
                if (next == null)
                    break;
                timers.Remove(next);
                if (next.routine != null)
                    Step(next.owner, next.routine);
                else
                    next.action();
            }
            if (pendingLevel != null)
                Load();
        }

        /// <summary>Everything not kept goes, the host's loader builds the scene, then it wakes and starts.</summary>
        static void Load()
        {
            string level = pendingLevel;
            pendingLevel = null;
            foreach (GameObject go in roots.ToArray())
                if (!go.kept)
                    Destroy(go, 0);
            Application.loadedLevelName = level;
            loading = true;
            try
            {
                Application.sceneLoader(level);
            }
            finally
            {
                loading = false;
            }
            foreach (GameObject go in roots.ToArray())
                Refresh(go);
            StartAll();
        }
    }
}
