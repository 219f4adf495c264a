// Stand-in for the Unity engine: a GameObject with its components, tag, layer and active state,
// and the scene-wide lookups by name and tag (active scene objects only, never prefabs).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool inScene;
        internal bool keptOnLoad;
        private bool active = true;

        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }

        internal GameObject(string name, Transform parent, bool rect, bool prefab)
        {
            objectName = name;
            Transform t = rect ? new RectTransform() : new Transform();
            t.gameObject = this;
            components.Add(t);
            inScene = parent == null ? !prefab : parent.gameObject.inScene;
            if (parent != null) t.Attach(parent);
            if (inScene) World.objects.Add(this);
        }

        public Transform transform
        {
            get { return (Transform)components[0]; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get
            {
                Transform parent = transform.parent;
                return active && (parent == null || parent.gameObject.activeInHierarchy);
            }
        }

        internal void CopyActive(GameObject source)
        {
            active = source.active;
        }

        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            if (!inScene) return;
            if (value) World.Awaken(this);
            else World.StopRoutinesOfInactive();
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T t) return t;
            }
            return default(T);
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        public T GetComponentInChildren<T>()
        {
            T[] all = GetComponentsInChildren<T>();
            return all.Length > 0 ? all[0] : default(T);
        }

        public T[] GetComponentsInChildren<T>()
        {
            List<T> found = new List<T>();
            if (activeInHierarchy) Collect(this, found);
            return found.ToArray();
        }

        private static void Collect<T>(GameObject go, List<T> found)
        {
            found.AddRange(go.components.OfType<T>());
            foreach (Transform child in go.transform.children)
            {
                if (child.gameObject.activeSelf) Collect(child.gameObject, found);
            }
        }

        public static GameObject Find(string name)
        {
            return World.objects.FirstOrDefault(go => !go.destroyed && go.activeInHierarchy && go.objectName == name);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return FindGameObjectsWithTag(tag).FirstOrDefault();
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return World.objects.Where(go => !go.destroyed && go.activeInHierarchy && go.tag == tag).ToArray();
        }
    }
}
