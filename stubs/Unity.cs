// Stand-in for the Unity engine, which is not on these machines: the part of its runtime that the
// game's scripts call (objects, components, messages, coroutines, scenes, time, physics, prefs),
// plain but doing what the scripts rely on. See ../../shared/DESIGN.md. Not Unity's own code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Tests")]

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        private string _name;

        public virtual string name { get => _name; set => _name = value; }

        // Like Unity, a destroyed object counts as null and false.
        public static implicit operator bool(Object o) => o is not null && !o.destroyed;
        public static bool operator ==(Object a, Object b) => a ? ReferenceEquals(a, b) : !b;
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => ReferenceEquals(this, other);
        public override int GetHashCode() => base.GetHashCode();

        internal Object Clone() => (Object)MemberwiseClone();

        /// <summary>Copies the whole hierarchy; references inside it point at the copies.</summary>
        public static T Instantiate<T>(T original, Transform parent = null) where T : Object
        {
            var source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var map = new Dictionary<Object, Object>();
            var copy = Engine.Copy(source, map, parent);
            copy.name = source.name + "(Clone)";
            foreach (var component in map.Values.OfType<Component>().Where(c => c is not Transform))
                Engine.Remap(component, map);
            copy.SetActive(source.activeSelf);
            return (T)map[original];
        }

        // At once, not at the end of the frame as in Unity.
        public static void Destroy(Object obj) => DestroyImmediate(obj);

        /// <summary>
        /// Never sends OnDestroy, and a destroyed component gets no OnDisable either, whereas Unity
        /// sends OnDisable to an enabled behaviour on an active object and OnDestroy to one that
        /// has woken.
        /// </summary>
        public static void DestroyImmediate(Object obj)
        {
            if (obj is GameObject go)
            {
                Engine.DestroyAll(go);
                Engine.Detach(go);
            }
            else if (obj is Component c)
            {
                c.gameObject.components.Remove(c);
                c.destroyed = true;
            }
            else if (obj is not null) obj.destroyed = true;
        }

        public static T FindObjectOfType<T>() where T : Object =>
            Engine.Objects().SelectMany(g => g.components).OfType<T>().FirstOrDefault();

        public static void DontDestroyOnLoad(Object target)
        {
            var go = target as GameObject ?? ((Component)target).gameObject;
            Engine.Detach(go);
            Engine.SetScene(go, Engine.keep);
            Engine.keep.roots.Add(go);
        }
    }

    public sealed class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal Engine.SceneData scene;
        internal bool active = true;
        public int layer;

        public Transform transform { get; private set; }
        public GameObject gameObject => this;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            transform = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            transform.gameObject = this;
            this.components.Add(transform);
            scene = Engine.building ?? Engine.active;
            scene?.roots.Add(this);
            foreach (var type in components.Where(t => t != typeof(RectTransform)))
                AddComponent(type);
        }

        public bool activeSelf => active;

        public bool activeInHierarchy =>
            active && !destroyed && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (active == value) return;
            bool was = activeInHierarchy;
            active = value;
            if (was != activeInHierarchy) Engine.Activate(this, !was);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (!components.Any(r.m_Type0.IsInstanceOfType)) AddComponent(r.m_Type0);
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            Engine.Serialise(c);
            components.Add(c);
            if (c is Behaviour b && activeInHierarchy) Engine.Wake(b);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public T GetComponentInChildren<T>()
        {
            if (activeInHierarchy && GetComponent<T>() is T found) return found;
            foreach (var child in transform.children)
                if (child.gameObject.GetComponentInChildren<T>() is T inChild) return inChild;
            return default;
        }

        /// <summary>
        /// Compares the whole name only, while Unity's GameObject.Find also treats a name
        /// containing '/' as a path down the hierarchy.
        /// </summary>
        public static GameObject Find(string name) => Engine.Objects().FirstOrDefault(g => g.name == name);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
    }

    public class Behaviour : Component
    {
        private bool _enabled = true;
        internal bool awoken, started;

        public bool enabled
        {
            get => _enabled;
            set
            {
                if (_enabled == value) return;
                _enabled = value;
                if (awoken && gameObject.activeInHierarchy) Engine.Send(this, value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            var type = routine.GetType().Name;
            var co = new Coroutine { owner = this, routine = routine, name = type.Substring(1, Math.Max(0, type.IndexOf('>') - 1)) };
            Engine.coroutines.Add(co);
            Engine.Step(co);
            return co;
        }

        /// <summary>
        /// Stops every coroutine of this behaviour whose iterator method has this name, while
        /// Unity's string form only stops coroutines that were started with StartCoroutine(string).
        /// </summary>
        public void StopCoroutine(string methodName)
        {
            foreach (var co in Engine.coroutines.Where(c => ReferenceEquals(c.owner, this) && c.name == methodName))
                co.done = true;
        }

        public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Time.time + time));

        public static void print(object message) => Debug.Log(message);
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            var o = Activator.CreateInstance<T>();
            Engine.Serialise(o);
            return o;
        }
    }

    public class Transform : Component
    {
        internal List<Transform> children = new List<Transform>();
        private Transform _parent;
        // World values ignore the parents' rotation and scale, as DESIGN.md allows.
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent => _parent;
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        public Vector3 position
        {
            get => _parent is null ? localPosition : _parent.position + localPosition;
            set => localPosition = _parent is null ? value : value - _parent.position;
        }

        public Quaternion rotation
        {
            get => _parent is null ? localRotation : _parent.rotation * localRotation;
            set => localRotation = _parent is null ? value : Quaternion.Inverse(_parent.rotation) * value;
        }

        public Vector3 forward => rotation * Vector3.forward;

        public void SetParent(Transform parent, bool worldPositionStays = true)
        {
            var (pos, rot) = (position, rotation);
            bool was = gameObject.activeInHierarchy;
            Engine.Detach(gameObject);
            _parent = parent;
            if (parent is null) gameObject.scene?.roots.Add(gameObject);
            else
            {
                parent.children.Add(this);
                Engine.SetScene(gameObject, parent.gameObject.scene);
            }
            if (worldPositionStays) (position, rotation) = (pos, rot);
            if (was != gameObject.activeInHierarchy) Engine.Activate(gameObject, !was);
        }
    }

    public class RectTransform : Transform
    {
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string name;
        internal int frame;
        internal float wakeAt;
        internal bool done;
    }

    public class YieldInstruction
    {
    }

    public class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
        /// <summary>
        /// Stays at 0.9 until the load is done, while Unity's progress rises from 0 as the scene
        /// loads.
        /// </summary>
        public float progress => isDone ? 1f : 0.9f;
    }

    /// <summary>The player loop: scenes, messages, frames, coroutines and invokes.</summary>
    public static class Engine
    {
        public class SceneData
        {
            public string name;
            public List<GameObject> roots = new List<GameObject>();
            internal bool awake, unloading;
        }

        public const float FrameTime = 0.05f;
        public static readonly List<SceneData> loaded = new List<SceneData>();
        internal static SceneData keep, active, building;
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<(MonoBehaviour owner, string method, float time)> invokes = new();
        internal static readonly List<(AsyncOperation op, int index, bool additive, int frame)> loads = new();
        internal static readonly List<(string name, Action build)> scenes = new();
        private static readonly Dictionary<(Type, string), MethodInfo> methods = new();

        /// <summary>A fresh start: no scenes, objects, prefs or time.</summary>
        public static void Reset()
        {
            foreach (var root in loaded.SelectMany(s => s.roots)) MarkDestroyed(root);
            foreach (var list in new IList[] { loaded, coroutines, invokes, loads, scenes }) list.Clear();
            keep = new SceneData { name = "DontDestroyOnLoad", awake = true };
            loaded.Add(keep);
            active = building = null;
            PlayerPrefs.saved.Clear();
            Time.timeScale = 1;
            Time.time = Time.deltaTime = 0;
            Time.frameCount = Screen.sleepTimeout = 0;
        }

        public static void Register(string name, Action build) => scenes.Add((name, build));

        public static int IndexOf(string name) => scenes.FindIndex(s => s.name == name);

        /// <summary>Builds the scene, then wakes its active objects, as Unity deserialises first.</summary>
        public static void Load(int index, bool additive = false)
        {
            if (!additive)
            {
                foreach (var s in loaded.Where(s => s != keep).ToList())
                {
                    s.unloading = true;
                    foreach (var root in s.roots.ToList())
                        DestroyAll(root);
                    loaded.Remove(s);
                }
            }
            var scene = new SceneData { name = scenes[index].name };
            loaded.Add(scene);
            if (!additive) active = scene;
            building = scene;
            try { scenes[index].build(); }
            finally { building = null; }
            scene.awake = true;
            foreach (var root in scene.roots.ToList())
                if (root.activeSelf) Activate(root, true);
        }

        /// <summary>Sends OnDisable where the object was active, then marks it and all under it destroyed.</summary>
        internal static void DestroyAll(GameObject root)
        {
            bool was = root.activeInHierarchy;
            root.destroyed = true;
            if (was) Activate(root, false);
            MarkDestroyed(root);
        }

        public static void Frame()
        {
            Time.frameCount++;
            Time.deltaTime = FrameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            var live = Behaviours();
            foreach (var b in live.Where(b => !b.started))
                if (Running(b))
                {
                    b.started = true;
                    Send(b, "Start");
                }
            foreach (var b in live)
                if (b.started && Running(b)) Send(b, "Update");
            foreach (var i in invokes.Where(i => i.time <= Time.time).ToList())
            {
                invokes.Remove(i);
                if (i.owner) Send(i.owner, i.method);
            }
            foreach (var co in coroutines.ToList())
                if (!co.done && Time.frameCount >= co.frame && Time.time >= co.wakeAt) Step(co);
            coroutines.RemoveAll(c => c.done);
            GUI.drawn.Clear();
            foreach (var b in Behaviours())
                if (Running(b)) Send(b, "OnGUI");
            foreach (var l in loads.Where(l => l.frame <= Time.frameCount).ToList())
            {
                loads.Remove(l);
                Load(l.index, l.additive);
                l.op.isDone = true;
            }
        }

        internal static AsyncOperation Queue(int index, bool additive, int frames)
        {
            var op = new AsyncOperation();
            if (index < 0 || index >= scenes.Count)
                Debug.LogError("Scene " + index + " couldn't be loaded because it has not been added to the build settings");
            else loads.Add((op, index, additive, Time.frameCount + frames));
            return op;
        }

        /// <summary>Active objects of the loaded scenes, depth first.</summary>
        public static IEnumerable<GameObject> Objects() => loaded.ToList().SelectMany(s => s.roots.ToList()).SelectMany(Tree);

        private static IEnumerable<GameObject> Tree(GameObject g) => g.activeInHierarchy
            ? g.transform.children.ToList().SelectMany(c => Tree(c.gameObject)).Prepend(g)
            : Enumerable.Empty<GameObject>();

        private static List<Behaviour> Behaviours() => Objects().SelectMany(g => g.components.OfType<Behaviour>()).ToList();

        private static bool Running(Behaviour b) => b && b.enabled && b.gameObject.activeInHierarchy && Live(b.gameObject);

        private static bool Live(GameObject g) => g.scene is not null && g.scene.awake && !g.scene.unloading;

        internal static void Activate(GameObject go, bool on)
        {
            if (go.scene is null || !go.scene.awake || (on && go.scene.unloading)) return;
            foreach (var c in go.components.OfType<Behaviour>().ToList())
            {
                if (go.activeInHierarchy != on) return;
                if (on) Wake(c);
                else if (c.awoken && c.enabled) Send(c, "OnDisable");
            }
            if (!on)
                foreach (var co in coroutines.Where(co => ReferenceEquals(co.owner.gameObject, go)))
                    co.done = true;
            foreach (var child in go.transform.children.ToList())
                if (child.gameObject.activeSelf && go.activeInHierarchy == on) Activate(child.gameObject, on);
        }

        internal static void Wake(Behaviour b)
        {
            if (!Live(b.gameObject)) return;
            if (!b.awoken)
            {
                b.awoken = true;
                Send(b, "Awake");
            }
            if (b.enabled && b.gameObject.activeInHierarchy) Send(b, "OnEnable");
        }

        /// <summary>Calls a message by name, whatever its access; an exception is logged, as Unity does.</summary>
        internal static void Send(Component c, string message)
        {
            if (!methods.TryGetValue((c.GetType(), message), out var m))
            {
                for (var t = c.GetType(); m == null && t != typeof(Component); t = t.BaseType)
                    m = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                methods[(c.GetType(), message)] = m;
            }
            if (m != null) Call(() => m.Invoke(c, null));
        }

        public static void Call(Action action)
        {
            try { action(); }
            catch (Exception e) { Debug.LogError(e is TargetInvocationException ? e.InnerException : e); }
        }

        internal static void Step(Coroutine co)
        {
            bool more = false;
            Call(() => more = co.routine.MoveNext());
            if (!more || co.done)
            {
                co.done = true;
                return;
            }
            co.frame = Time.frameCount + 1;
            co.wakeAt = co.routine.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
        }

        internal static void Detach(GameObject go)
        {
            if (go.transform.parent is null) go.scene?.roots.Remove(go);
            else go.transform.parent.children.Remove(go.transform);
        }

        internal static void SetScene(GameObject go, SceneData scene)
        {
            go.scene = scene;
            foreach (var child in go.transform.children) SetScene(child.gameObject, scene);
        }

        internal static void MarkDestroyed(GameObject go)
        {
            go.destroyed = true;
            foreach (var c in go.components) c.destroyed = true;
            foreach (var child in go.transform.children) MarkDestroyed(child.gameObject);
        }

        /// <summary>Makes a prefab: an asset of no scene, which gets no messages.</summary>
        public static GameObject MakeAsset(GameObject go)
        {
            Detach(go);
            SetScene(go, null);
            return go;
        }

        internal static GameObject Copy(GameObject source, Dictionary<Object, Object> map, Transform parent)
        {
            var go = new GameObject(source.name, source.transform is RectTransform ? new[] { typeof(RectTransform) } : Type.EmptyTypes);
            go.active = false;
            go.layer = source.layer;
            map[source] = go;
            map[source.transform] = go.transform;
            go.transform.SetParent(parent, false);
            (go.transform.localPosition, go.transform.localRotation, go.transform.localScale) =
                (source.transform.localPosition, source.transform.localRotation, source.transform.localScale);
            foreach (var c in source.components.Where(c => c is not Transform))
            {
                var copy = (Component)c.Clone();
                copy.gameObject = go;
                if (copy is Behaviour b) b.awoken = b.started = false;
                go.components.Add(copy);
                map[c] = copy;
            }
            foreach (var child in source.transform.children.ToList())
                Copy(child.gameObject, map, go.transform).active = child.gameObject.active;
            return go;
        }

        internal static void Remap(Component c, Dictionary<Object, Object> map)
        {
            object Map(object v) => v is Object o && map.TryGetValue(o, out var m) ? m : v;
            for (var t = c.GetType(); t != typeof(Object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    var v = f.GetValue(c);
                    if (v is Events.UnityEventBase e) f.SetValue(c, e.Copy(Map));
                    else if (v is IList list)
                    {
                        var copy = list is Array a ? (IList)a.Clone() : (IList)Activator.CreateInstance(v.GetType());
                        for (int i = 0; i < list.Count; i++)
                            if (list is Array) copy[i] = Map(list[i]);
                            else copy.Add(Map(list[i]));
                        f.SetValue(c, copy);
                    }
                    else f.SetValue(c, Map(v));
                }
        }

        /// <summary>As Unity's serialiser: null arrays, lists and events of serialised fields become empty ones.</summary>
        internal static void Serialise(Object o)
        {
            for (var t = o.GetType(); t != typeof(Object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && f.GetValue(o) == null)
                    {
                        if (f.FieldType.IsArray) f.SetValue(o, Array.CreateInstance(f.FieldType.GetElementType(), 0));
                        else if (typeof(Events.UnityEventBase).IsAssignableFrom(f.FieldType) || (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>)))
                            f.SetValue(o, Activator.CreateInstance(f.FieldType));
                    }
        }
    }
}
