// Stand-in for Unity 4's engine (UnityEngine), not the engine itself: no renderer, no physics, no
// scene files. It keeps the rules the game's scripts rely on: objects, components, the life cycle,
// coroutines, SendMessage and Instantiate. The host (example/) drives it through Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string objectName = "";
        internal bool destroyed;

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        static bool IsNull(Object o)
        {
            return ReferenceEquals(o, null) || o.destroyed;
        }

        /// <summary>
        /// A destroyed object counts as null, as in Unity.
        /// </summary>
        public static implicit operator bool(Object o)
        {
            return !IsNull(o);
        }

        public static bool operator ==(Object a, Object b)
        {
            if (IsNull(a) || IsNull(b))
                return IsNull(a) && IsNull(b);
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return base.Equals(other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = (GameObject)Instantiate(original);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        /// <summary>
        /// Copies a GameObject with its children and components. References that point inside the
        /// original are pointed at the copy; arrays and lists are copied. The copy has no parent and
        /// wakes at once when active.
        /// </summary>
        public static Object Instantiate(Object original)
        {
            GameObject source = (GameObject)original;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(source, map);
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                Component from = pair.Key as Component;
                if (from == null || from is Transform)
                    continue;
                for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        f.SetValue(pair.Value, MapValue(f.GetValue(from), map));
                if (from is Behaviour)
                    ((Behaviour)pair.Value).isEnabled = ((Behaviour)from).isEnabled;
            }
            copy.name = source.name + "(Clone)";
            copy.activeSelf = source.activeSelf;
            Engine.Refresh(copy);
            return copy;
        }

        static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name);
            copy.activeSelf = false;
            Transform from = source.transform, to = copy.transform;
            to.localPosition = from.localPosition;
            to.localRotation = from.localRotation;
            to.localScale = from.localScale;
            map[source] = copy;
            map[from] = to;
            foreach (Component c in source.components)
                map[c] = copy.Attach(c.GetType());
            foreach (Transform child in from.children)
            {
                GameObject childCopy = CopyTree(child.gameObject, map);
                childCopy.activeSelf = child.gameObject.activeSelf;
                childCopy.transform.SetParent(to);
            }
            return copy;
        }

        static object MapValue(object value, Dictionary<Object, Object> map)
        {
            Object o = value as Object;
            if (!ReferenceEquals(o, null))
                return map.ContainsKey(o) ? map[o] : o;
            Array array = value as Array;
            if (array != null)
            {
                Array result = (Array)array.Clone();
                for (int i = 0; i < array.Length; i++)
                    result.SetValue(MapValue(array.GetValue(i), map), i);
                return result;
            }
            IList list = value as IList;
            if (list != null && value.GetType().IsGenericType)
            {
                IList result = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list)
                    result.Add(MapValue(item, map));
                return result;
            }
            return value;
        }

        /// <summary>
        /// Destroys a GameObject with its children: at once, or after t seconds of scaled time.
        /// Unity waits for the end of the frame; here the host acts between frames, so at once is
        /// the same to the scripts.
        /// </summary>
        public static void Destroy(Object obj, float t = 0.0f)
        {
            if (t > 0.0f)
                Engine.DestroyLater((GameObject)obj, t);
            else
                Engine.Kill((GameObject)obj);
        }
    }
}
