// Stand-in for UnityEngine.Transform (headless engine stand-in): parent and children, local and world
// position, rotation and scale, Find/FindChild by name or path.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum Space
    {
        World = 0,
        Self = 1
    }

    /// <summary>
    /// Position, rotation and scale of a GameObject within its parent.
    /// </summary>
    public sealed class Transform : Component
    {
        internal Transform _parent;
        internal readonly List<Transform> _children = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = Vector3.one;

        internal Transform()
        {
        }

        /// <summary>
        /// Setting the parent keeps the world position, rotation and scale.
        /// </summary>
        public Transform parent
        {
            get { return _parent; }
            set
            {
                // No check stops this transform or one of its descendants from becoming the
                // parent, unlike Unity, which refuses such a parent and leaves the hierarchy as it
                // was.
                if (_parent == value)
                {
                    return;
                }
                Vector3 p = position;
                Quaternion r = rotation;
                Vector3 s = lossyScale;
                if (_parent != null)
                {
                    _parent._children.Remove(this);
                }
                _parent = value;
                if (value != null)
                {
                    value._children.Add(this);
                }
                position = p;
                rotation = r;
                Vector3 ps = _parent != null ? _parent.lossyScale : Vector3.one;
                localScale = new Vector3(Div(s.x, ps.x), Div(s.y, ps.y), Div(s.z, ps.z));
                _gameObject.RefreshHierarchy();
            }
        }

        private static float Div(float a, float b)
        {
            return b == 0f ? a : a / b;
        }

        public Transform root
        {
            get { return _parent == null ? this : _parent.root; }
        }

        public Transform GetChild(int index)
        {
            return _children[index];
        }

        public Vector3 position
        {
            get { return _parent == null ? localPosition : _parent.TransformPoint(localPosition); }
            set { localPosition = _parent == null ? value : _parent.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return _parent == null ? localRotation : _parent.rotation * localRotation; }
            set { localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value; }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value); }
        }

        public Vector3 lossyScale
        {
            get { return _parent == null ? localScale : Vector3.Scale(_parent.lossyScale, localScale); }
        }

        public Vector3 up
        {
            get { return rotation * Vector3.up; }
            set { rotation = Quaternion.FromToRotation(Vector3.up, value); }
        }

        public Vector3 TransformPoint(Vector3 point)
        {
            // Lossy scale is applied along this transform's own axes, so a rotated child under a
            // non-uniformly scaled parent gets no skew, unlike Unity, whose parent-to-child matrix
            // chain keeps it.
            return position + rotation * Vector3.Scale(lossyScale, point);
        }

        public Vector3 InverseTransformPoint(Vector3 point)
        {
            Vector3 local = Quaternion.Inverse(rotation) * (point - position);
            Vector3 s = lossyScale;
            return new Vector3(Div(local.x, s.x), Div(local.y, s.y), Div(local.z, s.z));
        }

        public void Translate(Vector3 translation)
        {
            position += rotation * translation;
        }

        public void Translate(float x, float y, float z)
        {
            Translate(new Vector3(x, y, z));
        }

        public void Rotate(Vector3 eulerAngles, Space relativeTo)
        {
            Quaternion q = Quaternion.Euler(eulerAngles);
            if (relativeTo == Space.Self)
            {
                localRotation = localRotation * q;
            }
            else
            {
                rotation = q * rotation;
            }
        }

        /// <summary>
        /// The child with that name, or the descendant at the path "a/b"; inactive ones included.
        /// </summary>
        public Transform Find(string name)
        {
            Transform current = this;
            foreach (string part in name.Split('/'))
            {
                Transform next = null;
                foreach (Transform child in current._children)
                {
                    if (child.name == part)
                    {
                        next = child;
                        break;
                    }
                }
                if (next == null)
                {
                    return null;
                }
                current = next;
            }
            return current;
        }

        public Transform FindChild(string name)
        {
            return Find(name);
        }
    }
}
