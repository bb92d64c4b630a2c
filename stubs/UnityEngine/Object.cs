// Stand-in for the Unity engine: Object, GameObject, Component, Behaviour, MonoBehaviour, Transform
// and RectTransform, with the members that the scripts and the player call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
        internal virtual bool alive => true;

        public static implicit operator bool(Object o) => (object)o != null && o.alive;

        public static void Destroy(Object obj)
        {
            // Only a GameObject is queued; destroying a component does nothing here, whereas Unity
            // removes that component.
            if (obj is GameObject go)
                Engine.destroyed.Add(go);
        }

        public static T Instantiate<T>(T original) where T : Object => Instantiate(original, null);

        // Copies the hierarchy with its components; references inside it point at the copy.
        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            var map = new Dictionary<Object, Object>();
            // Only a GameObject can be copied here; Unity also takes a component and returns the
            // copied one.
            var copy = Copy(original as GameObject, map);
            copy.name = original.name + "(Clone)";
            foreach (var (from, to) in map)
                if (from is Component && !(from is Transform))
                    for (var type = from.GetType(); type != typeof(Component); type = type.BaseType)
                        foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        {
                            var value = field.GetValue(from);
                            if (type != typeof(MonoBehaviour) && !(value is UnityEventBase))
                                field.SetValue(to, value is Object o && map.TryGetValue(o, out var inCopy) ? inCopy : value);
                        }
            copy.transform.SetParent(parent, false);
            Engine.Wake(copy);
            return (T)(Object)copy;
        }

        static GameObject Copy(GameObject original, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(original.name, original.transform.GetType()) { tag = original.tag, activeSelf = original.activeSelf };
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localEulerAngles = original.transform.localEulerAngles;
            copy.transform.localScale = original.transform.localScale;
            map[original] = copy;
            map[original.transform] = copy.transform;
            foreach (var component in original.components.Where(c => !(c is Transform)))
                map[component] = copy.AddComponent(component.GetType());
            foreach (Transform child in original.transform)
                Copy(child.gameObject, map).transform.SetParent(copy.transform, false);
            return copy;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed;
        public string tag { get; set; } = "Untagged";
        public bool activeSelf { get; internal set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public Transform transform { get; }
        public GameObject gameObject => this;
        internal override bool alive => !destroyed;

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            transform = (Transform)AddComponent(components.FirstOrDefault(typeof(Transform).IsAssignableFrom) ?? typeof(Transform));
            foreach (var type in components.Where(t => !typeof(Transform).IsAssignableFrom(t)))
                AddComponent(type);
            Engine.scene.Add(this);
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
            if (value)
                Engine.Wake(this);
            else
                Engine.Stop(this);
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T GetComponentInChildren<T>()
        {
            if (!activeInHierarchy)
                return default;
            var found = GetComponent<T>();
            return found != null ? found : transform.children.Select(c => c.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        // A serialized array or list that the scene leaves empty is empty, not null.
        internal Component AddComponent(Type type)
        {
            // Unity sends Awake at once when a component is added to an active object; this stub
            // does not send it here.
            var component = (Component)Activator.CreateInstance(type, true);
            component.gameObject = this;
            foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                if ((field.IsPublic || field.IsDefined(typeof(SerializeField))) && field.GetValue(component) == null)
                {
                    if (field.FieldType.IsArray)
                        field.SetValue(component, Array.CreateInstance(field.FieldType.GetElementType(), 0));
                    else if (field.FieldType.IsGenericType && field.FieldType.GetGenericTypeDefinition() == typeof(List<>))
                        field.SetValue(component, Activator.CreateInstance(field.FieldType));
                }
            components.Add(component);
            return component;
        }

        public static GameObject FindWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();

        public static GameObject FindGameObjectWithTag(string tag) => FindWithTag(tag);

        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Engine.scene.Where(go => go.activeInHierarchy && go.tag == tag).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        internal override bool alive => gameObject.alive;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        internal readonly List<Coroutine> coroutines = new List<Coroutine>();

        // Runs to the first yield at once, then on over the frames.
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine { routine = routine };
            coroutines.Add(coroutine);
            if (!Engine.Step(coroutine))
                coroutines.Remove(coroutine);
            return coroutine;
        }

        public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Engine.time + time));
    }

    public sealed class Coroutine
    {
        internal IEnumerator routine;
        internal int frame;
        internal double until;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class Transform : Component, IEnumerable
    {
        internal Transform parent;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition, localEulerAngles, localScale = Vector3.one;

        public Vector3 position
        {
            // The parent's rotation and scale are ignored, unlike Unity, which applies them to a
            // world position.
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public void SetParent(Transform parent) => SetParent(parent, true);

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            var world = position;
            this.parent?.children.Remove(this);
            this.parent = parent;
            parent?.children.Add(this);
            if (worldPositionStays)
                position = world;
        }

        /// <summary>
        /// Moves along the parent's axes without this object's rotation, whereas Unity's Translate
        /// moves in local space by default.
        /// </summary>
        public void Translate(float x, float y, float z) => localPosition += new Vector3(x, y, z);

        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition
        {
            // Anchors and pivot are ignored: anchoredPosition is just the local position here.
            get => new Vector2(localPosition.x, localPosition.y);
            set => localPosition = new Vector3(value.x, value.y, localPosition.z);
        }
    }
}
