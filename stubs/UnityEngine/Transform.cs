// Stand-in for Unity 4's Transform (see Object.cs): a hierarchy with parent positions, rotations
// and scales composed.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        public Vector3 localPosition = Vector3.zero;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        /// <summary>
        /// Keeps the world position and rotation, as Unity's setter does; the object wakes or sleeps
        /// with its new parent.
        /// </summary>
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 worldPosition = position;
                Quaternion worldRotation = rotation;
                SetParent(value);
                position = worldPosition;
                rotation = worldRotation;
                Engine.Refresh(gameObject);
            }
        }

        internal void SetParent(Transform value)
        {
            if (parentTransform != null)
                parentTransform.children.Remove(this);
            else
                Engine.roots.Remove(gameObject);
            parentTransform = value;
            if (value != null)
                value.children.Add(this);
            else
                Engine.roots.Add(gameObject);
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        /// <summary>
        /// A child by path ("a/b"), active or not; of children with the same name, an active one.
        /// </summary>
        public Transform Find(string path)
        {
            Transform found = this;
            foreach (string part in path.Split('/'))
            {
                Transform next = null;
                foreach (Transform child in found.children)
                    if (child.name == part && (next == null || !next.gameObject.activeSelf))
                        next = child;
                if (next == null)
                    return null;
                found = next;
            }
            return found;
        }

        public Transform FindChild(string path)
        {
            return Find(path);
        }

        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition); }
            set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
            set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
        }

        public Vector3 forward
        {
            get { return rotation * Vector3.forward; }
        }

        public Vector3 up
        {
            get { return rotation * Vector3.up; }
        }

        public Vector3 TransformPoint(Vector3 point)
        {
            Vector3 inParent = localRotation * Vector3.Scale(localScale, point) + localPosition;
            return parentTransform == null ? inParent : parentTransform.TransformPoint(inParent);
        }

        public Vector3 InverseTransformPoint(Vector3 point)
        {
            Vector3 inParent = parentTransform == null ? point : parentTransform.InverseTransformPoint(point);
            Vector3 local = Quaternion.Inverse(localRotation) * (inParent - localPosition);
            return new Vector3(local.x / localScale.x, local.y / localScale.y, local.z / localScale.z);
        }

        /// <summary>
        /// The old form: turns by angle radians about a world axis.
        /// </summary>
        public void RotateAround(Vector3 axis, float angle)
        {
            rotation = Quaternion.AngleAxis(angle * Mathf.Rad2Deg, axis) * rotation;
        }

        /// <summary>
        /// The old form: turns by angle radians about a local axis.
        /// </summary>
        public void RotateAroundLocal(Vector3 axis, float angle)
        {
            localRotation = localRotation * Quaternion.AngleAxis(angle * Mathf.Rad2Deg, axis);
        }
    }
}
