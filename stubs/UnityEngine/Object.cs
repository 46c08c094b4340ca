// Stand-in for Unity's engine (objects, components, transforms): Unity is a host that is not rebuilt.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>
        /// As in Unity, a destroyed object compares equal to null.
        /// </summary>
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.destroyed;
            bool bNull = (object)b == null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return ReferenceEquals(this, other); }
        public override int GetHashCode() { return base.GetHashCode(); }

        /// <summary>
        /// Copies a GameObject with its children and components (or the GameObject of a component).
        /// Fields of the copied components that point inside the copied tree, also inside arrays,
        /// point at the copies. The copy keeps the original's activeSelf and has no parent.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(source, null, copies);
            foreach (Object component in copies.Values)
            {
                if (component is Component && !(component is Transform))
                {
                    Remap(component, copies);
                }
            }
            copy.Awaken();
            return (T)copies[original];
        }

        static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> copies)
        {
            // Each copy keeps its source's name; Unity adds "(Clone)" to the name of the top copy.
            GameObject copy = new GameObject(source.name);
            copy.activeSelf = source.activeSelf;
            copy.transform.SetParent(parent);
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localScale = source.transform.localScale;
            ((RectTransform)copy.transform).anchoredPosition = ((RectTransform)source.transform).anchoredPosition;
            copies[source] = copy;
            copies[source.transform] = copy.transform;
            foreach (Component component in source.components)
            {
                if (component is Transform)
                {
                    continue;
                }
                // This copies every field, unserialized private ones too, while Unity copies only
                // serialized fields.
                Component clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                if (clone is MonoBehaviour)
                {
                    ((MonoBehaviour)clone).awoken = false;
                }
                copy.components.Add(clone);
                copies[component] = clone;
            }
            foreach (Transform child in source.transform.children)
            {
                CopyTree(child.gameObject, copy.transform, copies);
            }
            return copy;
        }

        static void Remap(Object component, Dictionary<Object, Object> copies)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type type = component.GetType(); type != typeof(Object); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(flags))
                {
                    object value = field.GetValue(component);
                    Object copy;
                    if (value is Object && copies.TryGetValue((Object)value, out copy))
                    {
                        field.SetValue(component, copy);
                    }
                    else if (value is Object[])
                    {
                        // Lists of Objects are not remapped and keep pointing at the originals,
                        // unlike Unity, which remaps serialized lists too.
                        Object[] array = (Object[])((Object[])value).Clone();
                        for (int i = 0; i < array.Length; i++)
                        {
                            if ((object)array[i] != null && copies.TryGetValue(array[i], out copy))
                            {
                                array[i] = copy;
                            }
                        }
                        field.SetValue(component, array);
                    }
                }
            }
        }

        /// <summary>
        /// Destroys a GameObject and its children at once, taking it off its parent.
        /// </summary>
        public static void DestroyImmediate(Object obj)
        {
            // A component here throws InvalidCastException, while Unity destroys just that
            // component; no OnDestroy or OnDisable is sent, unlike Unity.
            GameObject gameObject = (GameObject)obj;
            gameObject.transform.SetParent(null);
            GameObject.roots.Remove(gameObject);
            gameObject.MarkDestroyed();
        }

        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).kept = true;
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;

        public Transform transform { get; private set; }
        public bool activeSelf { get; internal set; }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// Every GameObject here carries a RectTransform.
        /// </summary>
        public GameObject(string name)
        {
            this.name = name;
            activeSelf = true;
            transform = new RectTransform();
            transform.gameObject = this;
            components.Add(transform);
            roots.Add(this);
        }

        public void SetActive(bool value)
        {
            // No OnEnable or OnDisable is sent, unlike Unity.
            activeSelf = value;
            Awaken();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            Awaken();
            return component;
        }

        /// <summary>
        /// The first component of type T, subclasses included.
        /// </summary>
        public T GetComponent<T>()
        {
            foreach (Component component in components)
            {
                if (component is T)
                {
                    return (T)(object)component;
                }
            }
            return default(T);
        }

        /// <summary>
        /// Awake for each behaviour of this object and its children that is first active in the
        /// hierarchy; Start follows before its first frame.
        /// </summary>
        internal void Awaken()
        {
            if (activeInHierarchy == false)
            {
                return;
            }
            foreach (Component component in components.ToArray())
            {
                MonoBehaviour behaviour = component as MonoBehaviour;
                if (behaviour != null && behaviour.awoken == false)
                {
                    behaviour.awoken = true;
                    Host.starting.Add(behaviour);
                    Host.Send(behaviour, "Awake");
                }
            }
            foreach (Transform child in transform.children.ToArray())
            {
                child.gameObject.Awaken();
            }
        }

        internal void MarkDestroyed()
        {
            destroyed = true;
            components.ForEach(component => component.destroyed = true);
            transform.children.ForEach(child => child.gameObject.MarkDestroyed());
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        /// <summary>
        /// A direct child by name, null when there is none.
        /// </summary>
        public Transform Find(string name)
        {
            // Unlike Unity, a slash path to a deeper child finds nothing here.
            return children.Find(child => child.gameObject.name == name);
        }

        public void SetParent(Transform newParent)
        {
            if (parent != null)
            {
                parent.children.Remove(this);
            }
            else
            {
                GameObject.roots.Remove(gameObject);
            }
            // The local position is kept, as Unity does only with worldPositionStays false;
            // Unity's one-argument SetParent keeps the world position.
            parent = newParent;
            if (newParent != null)
            {
                newParent.children.Add(this);
            }
            else
            {
                GameObject.roots.Add(gameObject);
            }
            gameObject.Awaken();
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition;
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken;

        /// <summary>
        /// Runs the routine to its first yield now, then one step each frame; a yield waits one
        /// frame.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            // Yielded values are ignored, so WaitForSeconds lasts one frame, and deactivating the
            // object does not stop the routine, unlike Unity.
            if (routine.MoveNext())
            {
                Host.coroutines.Add((this, routine));
            }
        }
    }
}
