// Stand-in for the Unity engine's object model: Object, GameObject, Component, MonoBehaviour,
// Transform and coroutines, with only the members the game's scripts call. Engine.cs drives them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// No == is defined here, so a destroyed object still compares unequal to null, unlike Unity,
    /// where a destroyed Object compares equal to null.
    /// </summary>
    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void Destroy(Object obj) { Engine.doomed.Add(obj); }

        public static void DontDestroyOnLoad(Object target)
        {
            (target as GameObject ?? ((Component)target).gameObject).keep = true;
        }

        /// <summary>An active copy in the scene, with children and components; references that
        /// pointed inside the original point inside the copy.</summary>
        public static T Instantiate<T>(T original) where T : Object { return (T)Engine.Copy(original); }

        internal Object Shallow() { return (Object)MemberwiseClone(); }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool active = true, keep, inScene = true;
        public string tag = "Untagged";
        public Transform transform { get; private set; }

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this, name = name };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            Engine.Show(this, value ? "shown" : "hidden", transform.parent == null || transform.parent.gameObject.activeInHierarchy);
            if (value) Engine.Wake(this);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            // The name is copied once here; in Unity a component's name is its GameObject's name,
            // so renaming the object later changes it too.
            c.name = name;
            components.Add(c);
            Engine.Wake(this);
            return c;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        /// <summary>This object first, then its active children, depth first.</summary>
        public T GetComponentInChildren<T>()
        {
            var own = GetComponent<T>();
            if (own != null) return own;
            foreach (var child in transform.children)
            {
                if (!child.gameObject.activeInHierarchy) continue;
                var found = child.gameObject.GetComponentInChildren<T>();
                if (found != null) return found;
            }
            return default(T);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        /// <summary>Runs the routine at once up to its first yield.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            // This starts the routine even on an inactive object, whereas Unity refuses to start a
            // coroutine there and logs an error.
            var c = new Coroutine { owner = this, routine = routine };
            Engine.routines.Add(c);
            c.Step();
            return c;
        }

        /// <summary>Starts a routine by its method name, private ones too.</summary>
        public Coroutine StartCoroutine(string methodName)
        {
            return StartCoroutine((IEnumerator)Engine.Method(GetType(), methodName).Invoke(this, null));
        }
    }

    public class Transform : Component
    {
        internal List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }
        public Vector3 localScale = new Vector3(1, 1, 1);
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }

        public void SetParent(Transform newParent)
        {
            if (parent != null) parent.children.Remove(this);
            parent = newParent;
            if (parent != null) parent.children.Add(this);
        }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal object wait;
        internal double until;
        internal bool done;

        internal bool Ready
        {
            get
            {
                if (wait is WaitForSeconds) return Time.now >= until;
                var inner = wait as Coroutine;
                return inner == null || inner.done;
            }
        }

        internal void Step()
        {
            try
            {
                if (!routine.MoveNext()) { done = true; return; }
                wait = routine.Current;
                var seconds = wait as WaitForSeconds;
                if (seconds != null) until = Time.now + seconds.seconds;
            }
            catch (Exception e)
            {
                done = true;
                Engine.Report(e);
            }
        }
    }
}
