// Stand-in for the Unity engine: Transform and RectTransform. Positions are kept in world space and
// children move with their parent; rotations are Euler angles in degrees.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        [SerializeField] Vector3 worldPosition;
        internal List<Transform> children = new List<Transform>();

        public Vector3 localScale = Vector3.one;
        public Vector3 eulerAngles;

        public Transform parent { get; private set; }

        public Vector3 position
        {
            get { return worldPosition; }
            set
            {
                Vector3 delta = value - worldPosition;
                worldPosition = value;
                foreach (Transform child in children)
                    child.position += delta;
            }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public Transform Find(string n)
        {
            return children.Find(child => child.name == n);
        }

        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 local = position - (parent is null ? Vector3.zero : parent.position);
            parent?.children.Remove(this);
            parent = p;
            p?.children.Add(this);
            if (!worldPositionStays)
                position = (p is null ? Vector3.zero : p.position) + local;
        }

        // Moves along the object's own axes: the Euler rotation turns z, then x, then y, as Unity does.
        public void Translate(Vector3 translation)
        {
            Vector3 v = translation;
            double x = eulerAngles.x * Math.PI / 180, y = eulerAngles.y * Math.PI / 180, z = eulerAngles.z * Math.PI / 180;
            v = new Vector3((float)(v.x * Math.Cos(z) - v.y * Math.Sin(z)), (float)(v.x * Math.Sin(z) + v.y * Math.Cos(z)), v.z);
            v = new Vector3(v.x, (float)(v.y * Math.Cos(x) - v.z * Math.Sin(x)), (float)(v.y * Math.Sin(x) + v.z * Math.Cos(x)));
            v = new Vector3((float)(v.x * Math.Cos(y) + v.z * Math.Sin(y)), v.y, (float)(v.z * Math.Cos(y) - v.x * Math.Sin(y)));
            position += v;
        }

        public void Rotate(Vector3 eulers)
        {
            eulerAngles += eulers;
        }

        public IEnumerator GetEnumerator()
        {
            return children.ToArray().GetEnumerator();
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition;
        public Vector2 sizeDelta;
    }
}
