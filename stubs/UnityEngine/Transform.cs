// Stand-in for the Unity engine: the parent/child tree with local position, rotation and scale, and
// world values worked out from the parents. RectTransform adds a size for the UI bars.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        private Transform parentTransform;
        private Vector3 local;
        private Quaternion localRot = Quaternion.identity;
        private Vector3 scale = new Vector3(1, 1, 1);

        public Transform parent
        {
            get { return parentTransform; }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Vector3 localPosition
        {
            get { return local; }
            set { local = value; }
        }

        public Quaternion localRotation
        {
            get { return localRot; }
            set { localRot = value; }
        }

        public Vector3 localScale
        {
            get { return scale; }
            set { scale = value; }
        }

        public Vector3 localEulerAngles
        {
            get { return localRot.eulerAngles; }
        }

        internal Quaternion rotation
        {
            get { return parentTransform == null ? localRot : parentTransform.rotation * localRot; }
        }

        internal Vector3 lossyScale
        {
            get { return parentTransform == null ? scale : Vector3.Scale(parentTransform.lossyScale, scale); }
        }

        public Vector3 position
        {
            get
            {
                if (parentTransform == null) return local;
                return parentTransform.position + parentTransform.rotation * Vector3.Scale(parentTransform.lossyScale, local);
            }
            set
            {
                if (parentTransform == null) local = value;
                else local = Vector3.Unscale(Quaternion.Inverse(parentTransform.rotation) * Vector3.Minus(value, parentTransform.position), parentTransform.lossyScale);
            }
        }

        /// <summary>
        /// Matches only a direct child's name. Unity's Find also follows paths written with
        /// slashes.
        /// </summary>
        public Transform Find(string n)
        {
            return children.Find(c => !c.destroyed && c.gameObject.objectName == n);
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void SetParent(Transform p)
        {
            Vector3 worldPosition = position;
            Quaternion worldRotation = rotation;
            Vector3 worldScale = lossyScale;
            Detach();
            if (p != null) Attach(p);
            localRot = p == null ? worldRotation : Quaternion.Inverse(p.rotation) * worldRotation;
            scale = p == null ? worldScale : Vector3.Unscale(worldScale, p.lossyScale);
            position = worldPosition;
        }

        public void Translate(Vector3 translation)
        {
            position = position + rotation * translation;
        }

        internal void Attach(Transform p)
        {
            parentTransform = p;
            p.children.Add(this);
        }

        internal void Detach()
        {
            parentTransform?.children.Remove(this);
            parentTransform = null;
        }

        internal Transform Root()
        {
            return parentTransform == null ? this : parentTransform.Root();
        }
    }

    public sealed class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; }

        public Rect rect
        {
            // Width and height come straight from sizeDelta. In Unity this holds only when the
            // anchors meet at one point, since stretched anchors add part of the parent's size.
            get { return new Rect(sizeDelta.x, sizeDelta.y); }
        }
    }

    public struct Rect
    {
        internal Rect(float width, float height)
        {
            this.width = width;
            this.height = height;
        }

        public float width { get; }
        public float height { get; }
    }
}
