// Stand-in for the Unity engine's UnityEngine.Object: a destroyed object compares equal to null
// and tests false; Instantiate copies a whole hierarchy; Destroy takes effect at the end of frame.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = !a, bNull = !b;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public override string ToString() => name + " (" + GetType().Name + ")";

        public static void Destroy(Object obj, float t = 0f)
        {
            // Only a GameObject is queued; a component passed here is left in place, unlike Unity,
            // which removes that component.
            if (obj is GameObject go && go)
            {
                Engine.destroyQueue.Add((go, Engine.time + t));
            }
        }

        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).transform.root.gameObject.keepOnLoad = true;
        }

        public static T[] FindObjectsOfType<T>() where T : Component
        {
            return Engine.Live().SelectMany(go => go.components).OfType<T>().ToArray();
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation, Transform parent = null)
        {
            GameObject copy = Copy(original, parent);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return Engine.AwakeHierarchy(copy);
        }

        public static GameObject Instantiate(GameObject original, Transform parent)
        {
            return Engine.AwakeHierarchy(Copy(original, parent));
        }

        /// <summary>
        /// Copies the hierarchy field by field; references into it point to the copies, lists and
        /// dictionaries are copied, everything else is shared.
        /// </summary>
        private static GameObject Copy(GameObject original, Transform parent)
        {
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var objects = original.transform.Hierarchy().Select(t => t.gameObject).ToList();
            foreach (GameObject go in objects)
            {
                map[go] = RuntimeHelpers.GetUninitializedObject(typeof(GameObject));
                foreach (Component c in go.components)
                {
                    map[c] = RuntimeHelpers.GetUninitializedObject(c.GetType());
                }
            }
            foreach (var pair in map.ToList())
            {
                for (System.Type type = pair.Key.GetType(); type != null; type = type.BaseType)
                {
                    foreach (var field in type.GetFields(Engine.AllDeclared))
                    {
                        // Every field is copied, private and non-serialized ones too, where
                        // Unity's Instantiate copies only serialized fields.
                        field.SetValue(pair.Value, Remap(field.GetValue(pair.Key), map));
                    }
                }
                if (pair.Value is MonoBehaviour behaviour)
                {
                    behaviour.awoken = behaviour.started = false;
                }
            }
            GameObject copy = (GameObject)map[original];
            copy.name = original.name + "(Clone)";
            copy.template = copy.keepOnLoad = false;
            copy.transform.parentTransform = null;
            copy.transform.SetParent(parent, false);
            foreach (GameObject go in objects)
            {
                Engine.objects.Add((GameObject)map[go]);
            }
            return copy;
        }

        private static object Remap(object value, Dictionary<object, object> map)
        {
            if (value == null || value is string || value.GetType().IsValueType)
            {
                return value;
            }
            if (map.TryGetValue(value, out object mapped))
            {
                return mapped;
            }
            if (value is IDictionary dictionary)
            {
                var copy = (IDictionary)System.Activator.CreateInstance(value.GetType());
                foreach (DictionaryEntry entry in dictionary)
                {
                    copy[Remap(entry.Key, map)] = Remap(entry.Value, map);
                }
                return copy;
            }
            // Arrays are not generic types and fall through, so the copy shares them with the
            // original; Unity gives the clone its own serialized arrays.
            if (value is IList list && value.GetType().IsGenericType)
            {
                var copy = (IList)System.Activator.CreateInstance(value.GetType());
                foreach (object item in list)
                {
                    copy.Add(Remap(item, map));
                }
                return copy;
            }
            return value;
        }
    }
}
