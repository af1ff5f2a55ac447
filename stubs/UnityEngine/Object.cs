// Stand-in for the Unity engine's object model (Object, GameObject, Component, MonoBehaviour,
// Transform): a plain hierarchy with only the members the battle code calls. Not Unity itself.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Base of every engine object. A destroyed object compares equal to null, as in the engine.
    /// </summary>
    public class Object
    {
        public string name { get; set; }
        internal bool destroyed;

        /// <summary>
        /// Copies a GameObject, or the GameObject of a Transform, with its whole child hierarchy,
        /// optionally under a parent.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            return Instantiate(original, null);
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            GameObject source = original is Transform ? ((Transform)(Object)original).gameObject : (GameObject)(Object)original;
            GameObject copy = Clone(source, parent);
            copy.name = source.name + "(Clone)";
            return original is Transform ? (T)(Object)copy.transform : (T)(Object)copy;
        }

        static GameObject Clone(GameObject source, Transform parent)
        {
            GameObject copy = new GameObject(source.name);
            copy.activeSelf = source.activeSelf;
            copy.transform.SetParent(parent);
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localScale = source.transform.localScale;
            copy.transform.localEulerAngles = source.transform.localEulerAngles;
            foreach (Transform child in source.transform.children)
                Clone(child.gameObject, copy.transform);
            return copy;
        }

        /// <summary>
        /// Destroys a GameObject with its children and components, or a single component.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj == null)
                return;
            GameObject go = obj as GameObject;
            if (go != null)
            {
                go.transform.SetParent(null);
                go.MarkDestroyed();
            }
            else
            {
                Component c = (Component)obj;
                c.gameObject.components.Remove(c);
                c.destroyed = true;
            }
        }

        /// <summary>
        /// Destroys the object once t seconds of frames have passed.
        /// </summary>
        public static void Destroy(Object obj, float t)
        {
            if (t <= 0f)
                Destroy(obj);
            else
                EngineHost.delayedDestroys.Add(new KeyValuePair<Object, float>(obj, t));
        }

        public static void DestroyImmediate(Object obj)
        {
            Destroy(obj);
        }

        /// <summary>
        /// There are no scene loads here, so this only keeps the object as it is.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
        }

        static bool IsNull(Object o)
        {
            return ReferenceEquals(o, null) || o.destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            if (IsNull(a) || IsNull(b))
                return IsNull(a) && IsNull(b);
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return this == other as Object;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    /// <summary>
    /// An object in the scene: a transform plus components.
    /// </summary>
    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            activeSelf = true;
            transform = new Transform();
            transform.owner = this;
            components.Add(transform);
        }

        public Transform transform { get; private set; }
        public bool activeSelf { get; internal set; }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        /// <summary>
        /// Adds a component; a MonoBehaviour gets Awake at once and Update from every frame after.
        /// </summary>
        public T AddComponent<T>() where T : Component
        {
            T c = (T)Activator.CreateInstance(typeof(T), true);
            c.owner = this;
            components.Add(c);
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null)
            {
                EngineHost.behaviours.Add(mb);
                EngineHost.SendMessage(mb, "Awake");
            }
            return c;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component c in components)
                if (c is T)
                    return (T)c;
            return null;
        }

        internal bool ActiveInHierarchy()
        {
            for (Transform t = transform; t != null; t = t.parent)
                if (!t.gameObject.activeSelf)
                    return false;
            return true;
        }

        internal void MarkDestroyed()
        {
            destroyed = true;
            foreach (Component c in components)
                c.destroyed = true;
            foreach (Transform child in transform.children)
                child.gameObject.MarkDestroyed();
        }
    }

    /// <summary>
    /// Something attached to a GameObject.
    /// </summary>
    public class Component : Object
    {
        internal GameObject owner;

        public GameObject gameObject { get { return owner; } }
        public Transform transform { get { return owner.transform; } }

        /// <summary>
        /// Components of type T on this object and every object below it.
        /// </summary>
        public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component
        {
            List<T> found = new List<T>();
            Collect(transform, includeInactive, found);
            return found.ToArray();
        }

        static void Collect<T>(Transform t, bool includeInactive, List<T> found) where T : Component
        {
            if (!includeInactive && !t.gameObject.activeSelf)
                return;
            foreach (Component c in t.gameObject.components)
                if (c is T)
                    found.Add((T)c);
            foreach (Transform child in t.children)
                Collect(child, includeInactive, found);
        }
    }

    public class Behaviour : Component
    {
    }

    /// <summary>
    /// A scripted component: the engine calls its Awake when added and its Update every frame.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
    }

    /// <summary>
    /// Place of an object in the hierarchy. Parents move and scale their children; rotation is
    /// stored but turns nothing.
    /// </summary>
    public class Transform : Component
    {
        internal List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;
        public Vector3 localEulerAngles { get; set; }

        public Transform parent
        {
            get { return parentTransform; }
        }

        /// <summary>
        /// Moves this under a new parent (null for the root), keeping the local position.
        /// </summary>
        public void SetParent(Transform newParent)
        {
            if (parentTransform != null)
                parentTransform.children.Remove(this);
            parentTransform = newParent;
            if (newParent != null)
                newParent.children.Add(this);
        }

        /// <summary>
        /// The world position: the parent's world position plus the local position scaled by the
        /// parents' scales (a UI canvas scales its children this way).
        /// </summary>
        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.position + Scale(parentTransform.lossyScale, localPosition, false); }
            set { localPosition = parentTransform == null ? value : Scale(parentTransform.lossyScale, value - parentTransform.position, true); }
        }

        Vector3 lossyScale
        {
            get { return parentTransform == null ? localScale : Scale(parentTransform.lossyScale, localScale, false); }
        }

        static Vector3 Scale(Vector3 scale, Vector3 v, bool divide)
        {
            return divide ? new Vector3(v.x / scale.x, v.y / scale.y, v.z / scale.z) : new Vector3(v.x * scale.x, v.y * scale.y, v.z * scale.z);
        }

        /// <summary>
        /// Finds a descendant by a path of child names such as "a/b"; null when there is none.
        /// </summary>
        public Transform Find(string path)
        {
            Transform cur = this;
            foreach (string part in path.Split('/'))
            {
                Transform next = null;
                foreach (Transform child in cur.children)
                {
                    if (child.gameObject.name == part)
                    {
                        next = child;
                        break;
                    }
                }
                if (next == null)
                    return null;
                cur = next;
            }
            return cur;
        }

        /// <summary>
        /// Moves by the given offset in world space.
        /// </summary>
        public void Translate(Vector3 translation)
        {
            position = position + translation;
        }
    }
}
