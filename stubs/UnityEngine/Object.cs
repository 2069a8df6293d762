// Stand-in for Unity: objects, game objects, components and behaviours, with only the members the scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        // A copy of a component gets a game object of its own, placed where the original is.
        public static T Instantiate<T>(T original) where T : Object
        {
            // A shallow copy of the component alone, on a new object with a copied transform,
            // unlike Unity, which clones the whole game object with its children and all its
            // components.
            T copy = (T)original.MemberwiseClone();
            if (copy is Component component)
            {
                Transform place = (Transform)component.transform.MemberwiseClone();
                component.gameObject = new GameObject(place);
                component.gameObject.components.Add(component);
            }
            return copy;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public GameObject() : this(new RectTransform()) { }

        internal GameObject(Transform transform)
        {
            this.transform = transform;
            transform.gameObject = this;
            components.Add(transform);
        }

        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;

        /// <summary>
        /// Only sets the flag: no OnEnable or OnDisable runs, unlike Unity.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        // A type the object lacks is added blank the first time it is asked for.
        public T GetComponent<T>() where T : Component => GetComponents<T>(1)[0];

        internal T[] GetComponents<T>(int atLeast) where T : Component
        {
            while (components.OfType<T>().Count() < atLeast)
            {
                T component = (T)Activator.CreateInstance(typeof(T));
                component.gameObject = this;
                components.Add(component);
            }
            return components.OfType<T>().ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
        /// <summary>
        /// Searches only the object itself, not its children. GetComponentsInChildren always
        /// returns at least three, adding blank ones to reach that count, unlike Unity, which
        /// returns only those that exist.
        /// </summary>
        public T GetComponentInChildren<T>() where T : Component => gameObject.GetComponent<T>();
        public T[] GetComponentsInChildren<T>() where T : Component => gameObject.GetComponents<T>(3);
    }

    public class Transform : Component
    {
        public Transform parent { get; private set; }
        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

        public void SetParent(Transform parent) => this.parent = parent;
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition { get; set; }
        public Vector2 sizeDelta { get; set; }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public MonoBehaviour() => FrameLoop.behaviours.Add(this);

        public void StartCoroutine(IEnumerator routine) => FrameLoop.Step(routine);
        public void InvokeRepeating(string methodName, float time, float repeatRate) => FrameLoop.invokes.Add(new FrameLoop.Repeat { behaviour = this, method = methodName, due = FrameLoop.Now + time, rate = repeatRate });
        public void CancelInvoke(string methodName) => FrameLoop.invokes.RemoveAll(i => i.behaviour == this && i.method == methodName);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class HideInInspector : Attribute { }
}
