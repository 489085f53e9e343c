// Stand-in for the Unity player's runtime: the scene list, the frame loop (Start, Update,
// coroutines, Destroy, scene loads), key presses, clicks and the renderer's printed lines.
// The host and the tests drive it; it is no part of Unity's API.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Coroutine> routines = new List<Coroutine>();
        internal static List<Object> doomed = new List<Object>();
        internal static HashSet<KeyCode> pressed = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
        static readonly Dictionary<int, Action> builders = new Dictionary<int, Action>();
        static readonly ConcurrentQueue<Action> posted = new ConcurrentQueue<Action>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        internal static int nextScene = -1;
        static bool building;

        public static int Scene { get; private set; } = -1;
        public static bool QuitRequested { get; internal set; }
        /// <summary>Where every printed line goes.</summary>
        public static Action<string> Output = Console.WriteLine;

        public static void Register(int index, Action builder) { builders[index] = builder; }

        /// <summary>Forgets every object, routine, key and message, and reads PlayerPrefs again.</summary>
        public static void Reset()
        {
            objects.Clear();
            routines.Clear();
            doomed.Clear();
            pressed.Clear();
            down.Clear();
            while (posted.TryDequeue(out _)) { }
            nextScene = -1;
            Scene = -1;
            QuitRequested = false;
            Time.now = 0;
            Time.timeScale = 1;
            PlayerPrefs.Reload();
            Network.Disconnect();
        }

        /// <summary>Destroys every object but the DontDestroyOnLoad ones and runs the scene's builder.</summary>
        public static void Load(int index)
        {
            foreach (var o in objects.Where(o => !o.keep && o.transform.parent == null).ToList()) Kill(o);
            Scene = index;
            building = true;
            try { builders[index](); }
            finally { building = false; }
            foreach (var line in Shown(false)) Print(line);
        }

        /// <summary>One frame: messages from other threads, Start, Update, coroutines, then the
        /// end of the frame (Destroy and a pending scene load).</summary>
        public static void Step(float deltaTime)
        {
            Time.deltaTime = deltaTime * Time.timeScale;
            Time.now += Time.deltaTime;
            down = pressed;
            pressed = new HashSet<KeyCode>();
            while (posted.TryDequeue(out var action)) Call(action);
            foreach (var mb in Behaviours().Where(b => !b.started))
            {
                mb.started = true;
                Send(mb, "Start");
            }
            foreach (var mb in Behaviours().Where(b => b.started)) Send(mb, "Update");
            foreach (var c in routines.ToList())
            {
                // Coroutines keep running here while their object is inactive, whereas Unity stops
                // every coroutine of a GameObject when it is deactivated.
                if (!c.done && c.Ready) c.Step();
            }
            routines.RemoveAll(c => c.done);
            foreach (var o in doomed.ToList())
            {
                var go = o as GameObject;
                if (go != null) Kill(go);
                else ((Component)o).gameObject.components.Remove((Component)o);
            }
            doomed.Clear();
            down.Clear();
            if (nextScene >= 0)
            {
                var n = nextScene;
                nextScene = -1;
                Load(n);
            }
        }

        public static void Press(KeyCode key) { pressed.Add(key); }

        /// <summary>Clicks the nth active object of that name: every pointer handler on it gets
        /// down, up and click. False when there is no such object.</summary>
        public static bool Click(string name, int nth = 1)
        {
            var go = objects.Where(o => o.name == name && o.activeInHierarchy).Skip(nth - 1).FirstOrDefault();
            if (go == null) return false;
            var data = new PointerEventData();
            foreach (var c in go.components.ToList())
            {
                var pointerDown = c as IPointerDownHandler;
                var pointerUp = c as IPointerUpHandler;
                var click = c as IPointerClickHandler;
                if (pointerDown != null) Call(() => pointerDown.OnPointerDown(data));
                if (pointerUp != null) Call(() => pointerUp.OnPointerUp(data));
                if (click != null) Call(() => click.OnPointerClick(data));
            }
            return true;
        }

        /// <summary>The active object of that name, or null.</summary>
        public static GameObject Find(string name)
        {
            return objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }

        /// <summary>Runs the action on the main loop at the next frame; safe from any thread.</summary>
        public static void Post(Action action) { posted.Enqueue(action); }

        /// <summary>Sends a message to every active MonoBehaviour that has it.</summary>
        public static void Broadcast(string message)
        {
            foreach (var mb in Behaviours()) Send(mb, message);
        }

        /// <summary>The texts and toggles shown now, and with cards the pictures shown too.</summary>
        public static IEnumerable<string> Shown(bool cards) { return Describe(objects, cards); }

        static IEnumerable<string> Describe(IEnumerable<GameObject> list, bool cards)
        {
            foreach (var go in list.Where(o => o.activeInHierarchy).ToList())
            {
                var text = go.GetComponent<Text>();
                var image = go.GetComponent<Image>();
                var toggle = go.GetComponent<Toggle>();
                if (text != null && !string.IsNullOrEmpty(text.text)) yield return go.name + ": " + text.text;
                else if (toggle != null) yield return go.name + ": " + (toggle.isOn ? "on" : "off");
                else if (cards && image != null && image.sprite != null && image.color.a > 0)
                    yield return go.name + ": [" + image.sprite.name + "]";
            }
        }

        public static void Print(string line) { Output(line); }

        /// <summary>The renderer's line for a change that can be seen.</summary>
        internal static void Show(GameObject go, string change, bool visible)
        {
            if (building || !visible || !go.inScene || go.destroyed) return;
            Print(go.name + ": " + change);
            if (change == "shown") foreach (var line in Describe(Tree(go), true)) Print("  " + line);
        }

        static IEnumerable<GameObject> Tree(GameObject go)
        {
            return new[] { go }.Concat(go.transform.children.SelectMany(c => Tree(c.gameObject)));
        }

        internal static void Report(Exception e)
        {
            if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
            var at = (e.StackTrace ?? "").Split('\n').FirstOrDefault() ?? "";
            Print(e.GetType().Name + ": " + e.Message + " " + at.Trim());
        }

        internal static void Call(Action action)
        {
            try { action(); }
            catch (Exception e) { Report(e); }
        }

        internal static MethodInfo Method(Type type, string name)
        {
            var key = type.FullName + "." + name;
            if (!methods.TryGetValue(key, out var m))
            {
                for (var t = type; t != null && m == null; t = t.BaseType)
                    m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                methods[key] = m;
            }
            return m;
        }

        static void Send(MonoBehaviour mb, string message)
        {
            var m = Method(mb.GetType(), message);
            if (m != null && !mb.gameObject.destroyed) Call(() => m.Invoke(mb, null));
        }

        static List<MonoBehaviour> Behaviours()
        {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>())
                .Where(b => b.enabled).ToList();
        }

        /// <summary>Awake for the scripts of an object that is in the scene and active, and of its
        /// active children.</summary>
        internal static void Wake(GameObject go)
        {
            if (!go.inScene || !go.activeInHierarchy) return;
            // Only Awake is sent here, while Unity follows Awake with OnEnable for each enabled
            // script.
            foreach (var mb in go.components.OfType<MonoBehaviour>().Where(b => !b.awoken).ToList())
            {
                mb.awoken = true;
                Send(mb, "Awake");
            }
            foreach (var child in go.transform.children.ToList()) Wake(child.gameObject);
        }

        static void Kill(GameObject go)
        {
            // Unity sends OnDestroy to the scripts of a destroyed object, but this stub sends no
            // message when it kills one.
            go.destroyed = true;
            objects.Remove(go);
            foreach (var child in go.transform.children.ToList()) Kill(child.gameObject);
            go.transform.SetParent(null);
            foreach (var c in routines.Where(r => r.owner.gameObject == go)) c.done = true;
        }

        /// <summary>Takes an object and its children out of the scene, as a prefab.</summary>
        public static GameObject Prefab(GameObject go)
        {
            go.inScene = false;
            objects.Remove(go);
            foreach (var child in go.transform.children) Prefab(child.gameObject);
            return go;
        }

        internal static Object Copy(Object original)
        {
            var map = new Dictionary<Object, Object>();
            // Only a GameObject can be copied here, because a component original fails this cast;
            // Unity's Instantiate also takes a component, copies its whole GameObject and returns
            // the copied component.
            var root = (GameObject)original;
            var copy = CopyTree(root, map);
            foreach (var c in map.Values.OfType<Component>())
            {
                for (var t = c.GetType(); t != typeof(Component); t = t.BaseType)
                {
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        var value = f.GetValue(c);
                        if (value is Object && map.ContainsKey((Object)value)) f.SetValue(c, map[(Object)value]);
                        else if (value is Events.UnityEventBase) f.SetValue(c, ((Events.UnityEventBase)value).Copy());
                    }
                }
            }
            Wake(copy);
            return copy;
        }

        static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name + "(Clone)") { tag = source.tag, active = source.active };
            map[source] = go;
            map[source.transform] = go.transform;
            go.transform.localScale = source.transform.localScale;
            foreach (var c in source.components.Where(c => !(c is Transform)))
            {
                // Shallow copies every field, private and non-serialized ones too, and leaves
                // lists and other non-Object references shared with the original; Unity's
                // Instantiate copies only serialized fields and gives serialized lists their own
                // copies.
                var cc = (Component)c.Shallow();
                cc.gameObject = go;
                var mb = cc as MonoBehaviour;
                if (mb != null) mb.awoken = mb.started = false;
                go.components.Add(cc);
                map[c] = cc;
            }
            foreach (var child in source.transform.children)
            {
                var cgo = CopyTree(child.gameObject, map);
                cgo.name = child.gameObject.name;
                cgo.transform.SetParent(go.transform);
            }
            return go;
        }
    }
}
