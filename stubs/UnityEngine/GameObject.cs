// Stand-in for the Unity engine's GameObject: components, activation, tags and finds.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        internal List<Component> components = new List<Component>();
        internal bool active = true;
        internal bool template;
        internal bool keepOnLoad;
        private Transform ownTransform;

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            ownTransform = new Transform { gameObject = this };
            components.Add(ownTransform);
            Engine.objects.Add(this);
        }

        public Transform transform => ownTransform;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        internal bool IsTemplate => template || (transform.parent != null && transform.parent.gameObject.IsTemplate);
        internal bool IsLive => !destroyed && !IsTemplate;

        public T AddComponent<T>() where T : Component
        {
            T component = (T)System.Activator.CreateInstance(typeof(T));
            component.gameObject = this;
            components.Add(component);
            if (!Engine.loading && IsLive && activeInHierarchy && component is MonoBehaviour behaviour)
            {
                Engine.Awake(behaviour);
            }
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            return transform.Hierarchy()
                .Where(t => includeInactive || t.gameObject.activeInHierarchy)
                .SelectMany(t => t.gameObject.components).OfType<T>().FirstOrDefault();
        }

        public T[] GetComponentsInChildren<T>()
        {
            // Inactive children are included, unlike Unity, where this overload leaves them out by
            // default.
            return transform.Hierarchy().SelectMany(t => t.gameObject.components).OfType<T>().ToArray();
        }

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T found = t.gameObject.GetComponent<T>();
                if (found != null)
                {
                    return found;
                }
            }
            return default;
        }

        /// <summary>
        /// Any string is compared as a tag here; Unity reports an error for a tag that is not
        /// defined.
        /// </summary>
        public bool CompareTag(string other) => tag == other;

        public void SetActive(bool value)
        {
            if (destroyed || active == value)
            {
                return;
            }
            if (!value)
            {
                Engine.StopCoroutines(this);
            }
            active = value;
            if (value && !Engine.loading && IsLive && activeInHierarchy)
            {
                Engine.AwakeHierarchy(this);
            }
        }

        public static GameObject Find(string name)
        {
            // Only whole names match; Unity also takes a path with slashes through the hierarchy.
            return Engine.Live().FirstOrDefault(go => go.name == name);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Engine.Live().FirstOrDefault(go => go.tag == tag);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.Live().Where(go => go.tag == tag).ToArray();
        }
    }
}
