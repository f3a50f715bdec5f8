// Stand-in for Unity 4's GameObject and components (see Object.cs).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum SendMessageOptions
    {
        RequireReceiver,
        DontRequireReceiver
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        readonly Transform ownTransform;

        public GameObject(string name)
        {
            this.name = name;
            activeSelf = true;
            ownTransform = new Transform();
            ownTransform.owner = this;
            Engine.roots.Add(this);
        }

        public Transform transform
        {
            get { return ownTransform; }
        }

        public bool activeSelf { get; internal set; }

        public bool activeInHierarchy
        {
            get { return !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (activeSelf == value)
                return;
            activeSelf = value;
            Engine.Refresh(this);
        }

        internal Component Attach(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.owner = this;
            components.Add(c);
            return c;
        }

        /// <summary>
        /// Adds the component (and those it requires); it wakes at once when the object is active.
        /// </summary>
        public Component AddComponent(Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(required.type) == null)
                    AddComponent(required.type);
            Component c = Attach(type);
            if (c is MonoBehaviour)
                Engine.Wake((MonoBehaviour)c);
            return c;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            if (type.IsInstanceOfType(transform))
                return transform;
            foreach (Component c in components)
                if (type.IsInstanceOfType(c))
                    return c;
            return null;
        }

        public T GetComponent<T>() where T : Component
        {
            return (T)GetComponent(typeof(T));
        }

        public T[] GetComponents<T>() where T : Component
        {
            List<T> found = new List<T>();
            // This list never includes the Transform, though GetComponent returns it; Unity's
            // GetComponents does include it.
            foreach (Component c in components)
                if (c is T)
                    found.Add((T)c);
            return found.ToArray();
        }

        public void SendMessage(string methodName)
        {
            SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
        }

        public void SendMessage(string methodName, SendMessageOptions options)
        {
            SendMessage(methodName, null, options);
        }

        /// <summary>
        /// Calls the method of that name, private ones too, on every MonoBehaviour of the object;
        /// an error is logged when none has it, unless DontRequireReceiver.
        /// </summary>
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour)
                    received |= Engine.Call((MonoBehaviour)c, methodName, value);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver on " + name + "!");
        }

        /// <summary>
        /// An active object by path from a root ("a/b").
        /// </summary>
        public static GameObject Find(string path)
        {
            GameObject found = Engine.Find(path);
            return found != null && found.activeInHierarchy ? found : null;
        }
    }

    public class Component : Object
    {
        internal GameObject owner;

        public GameObject gameObject
        {
            get { return owner; }
        }

        public Transform transform
        {
            get { return owner.transform; }
        }

        public override string name
        {
            get { return owner.name; }
            set { owner.name = value; }
        }

        public AudioSource audio
        {
            get { return GetComponent<AudioSource>(); }
        }

        public Component GetComponent(Type type)
        {
            return owner.GetComponent(type);
        }

        public T GetComponent<T>() where T : Component
        {
            return owner.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        internal bool isEnabled = true;

        /// <summary>
        /// Turning it off calls OnDisable, on calls OnEnable (when the object is active).
        /// </summary>
        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                isEnabled = value;
                if (this is MonoBehaviour)
                    Engine.Wake((MonoBehaviour)this);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, live, started;

        /// <summary>
        /// Runs the routine at once up to its first yield; it goes on in later frames until its
        /// object is deactivated or destroyed.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.StartCoroutine(this, routine);
        }

        public void Invoke(string methodName, float time)
        {
            StartCoroutine(InvokeLater(methodName, time));
        }

        IEnumerator InvokeLater(string methodName, float time)
        {
            yield return new WaitForSeconds(time);
            Engine.Call(this, methodName, null);
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
