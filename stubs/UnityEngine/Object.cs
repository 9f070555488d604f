// Stand-in for Unity's UnityEngine.Object and GameObject: names, components, activity, Find,
// SendMessage, Destroy at the end of the frame (a destroyed object is == null and false) and
// Instantiate, the deep copy of a hierarchy that the pool uses.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        string object_name;
        internal bool destroyed;

        public virtual string name { get => object_name; set => object_name = value; }

        public static implicit operator bool(Object obj) => !ReferenceEquals(obj, null) && !obj.destroyed;

        public static bool operator ==(Object a, Object b)
        {
            if (!a || !b) return !a && !b;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public static void Destroy(Object obj)
        {
            if (obj) Engine.destroy_later(obj);
        }

        // A copy of the object, its children and components with their public fields; a field that
        // points into the original's hierarchy points into the copy's.
        public static GameObject Instantiate(GameObject original)
        {
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            // The root copy keeps the original's name, where Unity's Instantiate appends (Clone).
            GameObject copy = copy_tree(original.transform, null, map);
            copy.transform.position = original.transform.position;
            foreach (var pair in map.ToList())
            {
                if (pair.Key is Component source && !(source is Transform))
                {
                    copy_fields(source, (Component)pair.Value, map);
                }
            }
            return copy;
        }

        static GameObject copy_tree(Transform source, Transform parent, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name);
            go.SetActive(source.gameObject.activeSelf);
            if (parent) go.transform.parent = parent;
            go.transform.localPosition = source.localPosition;
            go.transform.localRotation = source.localRotation;
            go.transform.localScale = source.localScale;
            map[source.gameObject] = go;
            map[source] = go.transform;
            foreach (Component c in source.gameObject.components.Skip(1))
            {
                var clone = (Component)Activator.CreateInstance(c.GetType(), true);
                go.attach(clone);
                map[c] = clone;
            }
            foreach (Transform child in source.children.ToList())
            {
                copy_tree(child, go.transform, map);
            }
            return go;
        }

        static void copy_fields(Component source, Component copy, Dictionary<Object, Object> map)
        {
            for (Type t = source.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
            {
                // Only public fields are copied; Unity also copies private fields marked
                // SerializeField.
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly) continue;
                    object value = f.GetValue(source);
                    if (value is Object o && map.TryGetValue(o, out Object mapped))
                    {
                        value = mapped;
                    }
                    else if (value is Object[] array)
                    {
                        var remapped = (Object[])Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                        for (int i = 0; i < array.Length; i++)
                        {
                            remapped[i] = array[i] is Object e && map.TryGetValue(e, out Object m) ? m : array[i];
                        }
                        value = remapped;
                    }
                    // Any other reference, such as a List, ends up shared by original and copy;
                    // Unity's Instantiate gives the copy its own copy of a serialized list.
                    f.SetValue(copy, value);
                }
            }
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool active_self = true;

        public GameObject(string name)
        {
            this.name = name;
            attach(new Transform());
            Engine.roots.Add(transform);
        }

        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;
        public bool activeSelf => active_self;
        public bool activeInHierarchy => active_self && (transform.parent_t is null || transform.parent_t.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            // Only sets the flag; Unity's SetActive also calls OnEnable or OnDisable on the
            // object's scripts.
            active_self = value;
        }

        internal void attach(Component c)
        {
            c.owner = this;
            components.Add(c);
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T();
            attach(c);
            return c;
        }

        public T[] GetComponentsInChildren<T>() where T : Component
        {
            return Engine.walk(transform).Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<T>()).ToArray();
        }

        // Active objects only; a name with '/' is a path, matched against the end of each object's path.
        public static GameObject Find(string name)
        {
            foreach (Transform root in Engine.roots.ToList())
            {
                foreach (GameObject go in Engine.walk(root))
                {
                    if (!go.activeInHierarchy) continue;
                    if (name.Contains('/') ? ("/" + Engine.path(go)).EndsWith("/" + name) : go.name == name) return go;
                }
            }
            return null;
        }

        /// <summary>
        /// Silently skips a message no component handles; Unity's default SendMessage logs an error
        /// when there is no receiver.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component c in components.ToList())
            {
                MethodInfo m = Engine.find_method(c.GetType(), methodName, -1);
                if (m == null) continue;
                Engine.call(c, m, m.GetParameters().Length == 0 ? null : new[] { value });
            }
        }
    }
}
