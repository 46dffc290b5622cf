// Stand-in for Unity's Transform: local position, rotation and scale under a parent.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;
        [NonSerialized] private Transform m_Parent;
        [NonSerialized] internal List<Transform> children = new List<Transform>();

        public Vector3 position
        {
            get { return m_Parent != null ? m_Parent.TransformPoint(localPosition) : localPosition; }
            set { localPosition = m_Parent != null ? m_Parent.InverseTransformPoint(value) : value; }
        }

        public Quaternion rotation
        {
            get { return m_Parent != null ? m_Parent.rotation * localRotation : localRotation; }
            set { localRotation = m_Parent != null ? Quaternion.Inverse(m_Parent.rotation) * value.normalized : value.normalized; }
        }

        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
        public Vector3 forward { get { return rotation * Vector3.forward; } }
        public Vector3 lossyScale { get { return m_Parent != null ? Vector3.Scale(m_Parent.lossyScale, localScale) : localScale; } }
        public Transform parent { get { return m_Parent; } set { SetParent(value); } }
        public int childCount { get { return children.Count; } }

        /// <summary>Keeps the world position and rotation unless told otherwise, as Unity does.</summary>
        public void SetParent(Transform value, bool worldPositionStays = true)
        {
            Vector3 p = position;
            Quaternion r = rotation;
            if (m_Parent != null) m_Parent.children.Remove(this);
            m_Parent = value;
            if (value != null) value.children.Add(this);
            if (!worldPositionStays) return;
            position = p;
            rotation = r;
        }

        public Transform GetChild(int index) { return children[index]; }

        /// <summary>
        /// Only a direct child with exactly this name matches here. Unity's FindChild also follows
        /// a path such as "a/b" down the hierarchy.
        /// </summary>
        public Transform FindChild(string name) { return children.Find(t => t.name == name); }

        public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

        public void Rotate(Vector3 eulerAngles) { localRotation = localRotation * Quaternion.Euler(eulerAngles); }

        public void LookAt(Vector3 worldPosition) { rotation = Quaternion.LookRotation(worldPosition - position); }

        public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 s = lossyScale, l = Quaternion.Inverse(rotation) * (p - position);
            return new Vector3(l.x / s.x, l.y / s.y, l.z / s.z);
        }
    }
}
