// Stand-in for the Unity engine's Transform and RectTransform: position, rotation, scale and the parent/child hierarchy (a parent does not move its children).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 position { get; set; }
        public Vector3 eulerAngles { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;

        public Transform parent
        {
            get { return parentTransform; }
            set { SetParent(value); }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void SetParent(Transform newParent)
        {
            Attach(newParent);
            Host.Refresh(gameObject);
        }

        internal void Attach(Transform newParent)
        {
            if (parentTransform != null)
            {
                parentTransform.children.Remove(this);
            }
            else
            {
                Host.roots.Remove(gameObject);
            }
            parentTransform = newParent;
            if (newParent != null)
            {
                newParent.children.Add(this);
            }
            else
            {
                Host.roots.Add(gameObject);
            }
        }

        // Moves in local space: the offset is turned by the rotation about y (y = 180 flips x).
        public void Translate(Vector3 translation)
        {
            // Only the y rotation turns the offset here, unlike Unity, where Translate in local
            // space applies the full rotation.
            double angle = eulerAngles.y * Math.PI / 180.0;
            float x = (float)(translation.x * Math.Cos(angle) + translation.z * Math.Sin(angle));
            float z = (float)(-translation.x * Math.Sin(angle) + translation.z * Math.Cos(angle));
            position += new Vector3(x, translation.y, z);
        }
    }

    public class RectTransform : Transform
    {
        /// <summary>
        /// This stays apart from position in this stub, unlike Unity, where moving anchoredPosition
        /// moves the transform.
        /// </summary>
        public Vector2 anchoredPosition { get; set; }
    }
}
