// Stand-in for the game engine's object model (UnityEngine): objects, game objects, components and
// scripts. It is not the engine: it holds only what the game's scripts call, and Host drives it.
using System;
using System.Collections;
using System.Linq;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal virtual bool gone => false;

        public virtual string name { get => objectName; set => objectName = value; }

        // As in the engine, a destroyed object compares equal to null.
        static bool Gone(Object o) => o is null || o.gone;
        public static bool operator ==(Object a, Object b) => Gone(a) || Gone(b) ? Gone(a) && Gone(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => ReferenceEquals(this, other);
        public override int GetHashCode() => base.GetHashCode();

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Host.Copy(original, position, rotation);
        /// <summary>
        /// Only a GameObject can be destroyed here: a component fails the cast and throws, where
        /// the engine removes just that component, and there is no delayed form.
        /// </summary>
        public static void Destroy(Object obj) => Host.Destroy((GameObject)obj);
        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();
        public static T[] FindObjectsOfType<T>() where T : Object => Host.Live().SelectMany(g => g.components).OfType<T>().ToArray();
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        internal readonly List<Component> components = new List<Component>();
        internal bool inScene, active = true, destroyed;
        internal override bool gone => destroyed;

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            Attach(new Transform());
            if (inScene)
                Host.Enter(this);
        }

        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;
        public bool activeSelf => active;
        internal bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active = value;
            if (inScene && was != activeInHierarchy)
                Host.Activate(this, value);
        }

        public T AddComponent<T>() where T : Component => (T)Attach(Activator.CreateInstance<T>());

        internal Component Attach(Component component)
        {
            component.owner = this;
            components.Add(component);
            if (inScene && activeInHierarchy)
                Host.Wake(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T GetComponentInChildren<T>() => Tree().SelectMany(g => g.components).OfType<T>().FirstOrDefault();

        // This object and its children (the active ones, or all), all the way down.
        internal IEnumerable<GameObject> Tree(bool activeOnly = true) =>
            transform.children.Where(c => c.gameObject.active || !activeOnly).SelectMany(c => c.gameObject.Tree(activeOnly)).Prepend(this);

        public void SendMessage(string methodName)
        {
            if (!Host.Send(this, methodName))
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        public void BroadcastMessage(string methodName, SendMessageOptions options)
        {
            bool received = false;
            foreach (GameObject g in Tree().ToArray())
                received |= Host.Send(g, methodName);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
        }

        public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
        /// <summary>
        /// Any tag string is accepted and an unknown one finds nothing, unlike the engine, which
        /// throws for a tag that is not defined.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) => Host.Live().Where(g => g.tag == tag).ToArray();
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class Component : Object
    {
        internal GameObject owner;
        internal override bool gone => owner.destroyed;

        public GameObject gameObject => owner;
        public Transform transform => owner.transform;
        public string tag { get => owner.tag; set => owner.tag = value; }
        public override string name { get => owner.name; set => owner.name = value; }

        public T GetComponent<T>() => owner.GetComponent<T>();
        public T GetComponentInChildren<T>() => owner.GetComponentInChildren<T>();
        public T[] GetComponentsInChildren<T>(bool includeInactive) => owner.Tree(!includeInactive).SelectMany(g => g.components).OfType<T>().ToArray();
        public void SendMessage(string methodName) => owner.SendMessage(methodName);
    }

    public class Behaviour : Component
    {
        internal bool on = true;

        public bool enabled
        {
            get => on;
            set
            {
                if (on == value)
                    return;
                on = value;
                if (owner != null && owner.inScene && owner.activeInHierarchy)
                {
                    if (value)
                        Host.Wake(this);
                    else
                        Host.Call(this, "OnDisable");
                }
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void Invoke(string methodName, float time) => Host.Schedule(this, methodName, time, -1);
        public void InvokeRepeating(string methodName, float time, float repeatRate) => Host.Schedule(this, methodName, time, repeatRate);
        public void CancelInvoke(string methodName) => Host.invokes.RemoveAll(i => i.owner == this && i.method == methodName);
        public void StartCoroutine(IEnumerator routine) => Host.StartCoroutine(this, routine);
        public static void print(object message) => Console.WriteLine(message);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class ExecuteInEditMode : Attribute { }

    public class UnityException : Exception { }

    public class UnassignedReferenceException : Exception
    {
        public UnassignedReferenceException(string message) : base(message) { }
    }
}
