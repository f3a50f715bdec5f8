// Stand-in for the part of Unity 4 that drives the scripts: the life cycle, frames, coroutines,
// time and input. Engine holds the few calls that Unity keeps inside and a host needs: step one
// frame, press a key or touch for the next frame, whether Quit was called, and a fresh start.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Engine
    {
        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public int frame;
            public float until;
        }

        internal static readonly List<GameObject> roots = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<KeyValuePair<GameObject, float>> destroyLater = new List<KeyValuePair<GameObject, float>>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        internal static readonly List<KeyCode> keys = new List<KeyCode>();
        internal static Touch[] touches = new Touch[0];

        /// <summary>
        /// Set by Application.Quit.
        /// </summary>
        public static bool quitRequested;

        /// <summary>
        /// Destroys every object and starts the clock, input and saved data anew.
        /// </summary>
        public static void Reset()
        {
            foreach (GameObject root in roots.ToArray())
                Kill(root);
            routines.Clear();
            destroyLater.Clear();
            keys.Clear();
            touches = new Touch[0];
            quitRequested = false;
            Time.frameCount = 0;
            Time.time = 0.0f;
            Time.realtimeSinceStartup = 0.0f;
            Time.deltaTime = 0.0f;
            Time.timeScale = 1.0f;
            PlayerPrefs.values = null;
        }

        public static void PressKey(KeyCode key)
        {
            keys.Add(key);
        }

        public static void Touch(Vector2 position)
        {
            Touch touch = new Touch();
            touch.position = position;
            touches = new Touch[] { touch };
        }

        /// <summary>
        /// A root by name, then children by path, active or not.
        /// </summary>
        public static GameObject Find(string path)
        {
            string[] parts = path.Split(new char[] { '/' }, 2);
            foreach (GameObject root in roots)
                if (root.name == parts[0])
                {
                    Transform found = parts.Length == 1 ? root.transform : root.transform.Find(parts[1]);
                    if (found != null)
                        return found.gameObject;
                }
            return null;
        }

        /// <summary>
        /// One frame of the given length: Start for new behaviours, Update, coroutines, LateUpdate,
        /// timed destroys; the pressed keys and touches last this frame only.
        /// </summary>
        public static void Step(float seconds)
        {
            // A frame here runs no FixedUpdate and no physics, so no trigger message is ever sent,
            // unlike Unity, which calls FixedUpdate at a fixed step and sends OnTriggerEnter from
            // physics.
            Time.frameCount++;
            // This clock moves only by the step given, unlike Unity, where realtimeSinceStartup
            // follows the wall clock.
            Time.realtimeSinceStartup += seconds;
            // A long step is passed whole, unlike Unity, which caps deltaTime at
            // Time.maximumDeltaTime, a third of a second by default.
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
            foreach (GameObject root in roots.ToArray())
                Collect(root, behaviours);
            foreach (MonoBehaviour b in behaviours)
                if (b.live && !b.started)
                {
                    b.started = true;
                    Call(b, "Start", null);
                }
            foreach (MonoBehaviour b in behaviours)
                if (b.live)
                    Call(b, "Update", null);
            foreach (Routine r in routines.ToArray())
                if (routines.Contains(r) && Time.frameCount >= r.frame && Time.time >= r.until)
                    Advance(r);
            foreach (MonoBehaviour b in behaviours)
                if (b.live)
                    Call(b, "LateUpdate", null);
            foreach (KeyValuePair<GameObject, float> pair in destroyLater.ToArray())
                if (Time.time >= pair.Value)
                {
                    destroyLater.Remove(pair);
                    Kill(pair.Key);
                }
            keys.Clear();
            touches = new Touch[0];
        }

        static void Collect(GameObject go, List<MonoBehaviour> behaviours)
        {
            if (!go.activeInHierarchy)
                return;
            foreach (Component c in go.components)
                if (c is MonoBehaviour && ((MonoBehaviour)c).live)
                    behaviours.Add((MonoBehaviour)c);
            foreach (Transform child in go.transform.children)
                Collect(child.gameObject, behaviours);
        }

        /// <summary>
        /// Brings every behaviour of the object and its children in line with whether it is active:
        /// Awake the first time, OnEnable, or OnDisable.
        /// </summary>
        internal static void Refresh(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour)
                    Wake((MonoBehaviour)c);
            foreach (Transform child in go.transform.children.ToArray())
                Refresh(child.gameObject);
        }

        internal static void Wake(MonoBehaviour b)
        {
            if (b.destroyed)
                return;
            if (b.gameObject.activeInHierarchy && !b.awoken)
            {
                b.awoken = true;
                Call(b, "Awake", null);
            }
            bool active = b.gameObject.activeInHierarchy;
            if (active && b.isEnabled && !b.live)
            {
                b.live = true;
                Call(b, "OnEnable", null);
            }
            else if (!(active && b.isEnabled) && b.live)
            {
                b.live = false;
                if (!active)
                    routines.RemoveAll(r => ReferenceEquals(r.owner, b));
                Call(b, "OnDisable", null);
            }
        }

        internal static void Kill(GameObject go)
        {
            if (go.destroyed)
                return;
            go.destroyed = true;
            Refresh(go);
            // No OnDestroy is sent here, unlike Unity, which calls it on the awoken behaviours of
            // a destroyed object.
            MarkDestroyed(go);
            go.transform.SetParent(null);
            roots.Remove(go);
        }

        static void MarkDestroyed(GameObject go)
        {
            go.destroyed = true;
            go.transform.destroyed = true;
            foreach (Component c in go.components)
                c.destroyed = true;
            routines.RemoveAll(r => ReferenceEquals(r.owner.gameObject, go));
            foreach (Transform child in go.transform.children)
                MarkDestroyed(child.gameObject);
        }

        internal static void DestroyLater(GameObject go, float seconds)
        {
            destroyLater.Add(new KeyValuePair<GameObject, float>(go, Time.time + seconds));
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            Routine r = new Routine();
            r.owner = owner;
            r.body = body;
            routines.Add(r);
            Advance(r);
        }

        /// <summary>
        /// Runs the routine to its next yield: WaitForSeconds waits scaled time, anything else a
        /// frame.
        /// </summary>
        static void Advance(Routine r)
        {
            bool more;
            try
            {
                more = r.body.MoveNext();
            }
            catch
            {
                routines.Remove(r);
                // The exception reaches the caller of Step, unlike Unity, which logs it and goes
                // on with the frame.
                throw;
            }
            if (!more)
            {
                routines.Remove(r);
                return;
            }
            // A yielded nested coroutine resumes on the next frame here, unlike Unity, which waits
            // until it finishes.
            WaitForSeconds wait = r.body.Current as WaitForSeconds;
            r.frame = Time.frameCount + 1;
            r.until = wait == null ? 0.0f : Time.time + wait.seconds;
        }

        /// <summary>
        /// Calls a method of that name, on any visibility, with no argument or the one given.
        /// </summary>
        internal static bool Call(MonoBehaviour b, string methodName, object value)
        {
            Type type = b.GetType();
            string key = type.FullName + "." + methodName;
            MethodInfo method;
            if (!methods.TryGetValue(key, out method))
            {
                for (Type t = type; method == null && t != null; t = t.BaseType)
                    foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (m.Name == methodName && m.GetParameters().Length <= 1)
                            method = m;
                methods[key] = method;
            }
            if (method == null)
                return false;
            try
            {
                method.Invoke(b, method.GetParameters().Length == 0 ? null : new object[] { value });
            }
            catch (TargetInvocationException e)
            {
                // The exception stops Step, unlike Unity, which logs a script callback's exception
                // and goes on with the other scripts.
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
            return true;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float realtimeSinceStartup { get; internal set; }
        public static int frameCount { get; internal set; }
        public static float timeScale = 1.0f;
    }

    public struct Touch
    {
        /// <summary>
        /// Only a position; Unity's Touch also carries the finger id, phase and movement.
        /// </summary>
        public Vector2 position;
    }

    public enum KeyCode
    {
        /// <summary>
        /// Only Escape; Unity's KeyCode names every key.
        /// </summary>
        Escape
    }

    /// <summary>
    /// Keys and touches are set by the host for one frame.
    /// </summary>
    public static class Input
    {
        public static int touchCount
        {
            get { return Engine.touches.Length; }
        }

        public static Touch[] touches
        {
            get { return Engine.touches; }
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return Engine.keys.Contains(key);
        }
    }
}
