// Stand-in for the Unity engine (UnityEngine): objects, components, the life cycle and the frame loop.
// Written from the calls the game's scripts make; the host (examples/Player) drives it through Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.All)] public class SerializeField : Attribute { }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class Object
    {
        static int nextId;
        internal bool destroyed;
        readonly int id = ++nextId;
        string _name = "";
        public virtual string name { get => _name; set => _name = value; }
        public override string ToString() => name + " (" + GetType().Name + ")";
        public override int GetHashCode() => id;
        public override bool Equals(object o) => ReferenceEquals(this, o) || (o == null && destroyed);

        public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
        public static bool operator ==(Object a, Object b)
        {
            bool an = ReferenceEquals(a, null) || a.destroyed, bn = ReferenceEquals(b, null) || b.destroyed;
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);

        public static void Destroy(Object o) => Destroy(o, 0f);
        public static void Destroy(Object o, float t)
        {
            if (!o) return;
            Engine.ScheduleDestroy(o, Time.time + t);
        }
        public static void DestroyImmediate(Object o) { if (o) Engine.DestroyNow(o); }
        public static void DontDestroyOnLoad(Object o)
        {
            var go = o as GameObject ?? (o as Component)?.gameObject;
            // The topmost ancestor is kept, so a call on a child keeps its whole hierarchy through
            // scene changes. Unity applies this only to root objects and warns for others.
            if (go != null) go.transform.root.gameObject.keep = true;
        }
        public static T Instantiate<T>(T original) where T : Object => (T)Engine.Clone(original, null);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Engine.Clone(original, parent);
        public static Object Instantiate(Object original) => Engine.Clone(original, null);
        public static Object Instantiate(Object original, Vector3 pos, Quaternion rot)
        {
            var c = Engine.Clone(original, null);
            var t = (c as GameObject)?.transform ?? (c as Component)?.transform;
            if (t != null) { t.position = pos; t.rotation = rot; }
            return c;
        }
        /// <summary>
        /// Components on every object in the hierarchy are searched, inactive objects included.
        /// Unity's FindObjectOfType by default skips inactive objects.
        /// </summary>
        public static T FindObjectOfType<T>() where T : Object => Engine.AllComponents().OfType<T>().FirstOrDefault();
        public static T[] FindObjectsOfType<T>() where T : Object => Engine.AllComponents().OfType<T>().ToArray();
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfValue = true;
        internal bool keep;
        internal bool prefab;
        public string tag = "Untagged";
        public int layer;
        public Transform transform { get; private set; }

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            prefab = Engine.BuildingPrefab;
            transform = new Transform();
            transform.Attach(this);
            components.Add(transform);
            if (!prefab) Engine.roots.Add(this);
        }

        internal void ReplaceTransform(Transform t)
        {
            var old = transform;
            t.Attach(this);
            t.CopyFrom(old);
            components[components.IndexOf(old)] = t;
            transform = t;
        }

        public bool activeSelf => activeSelfValue;
        public bool activeInHierarchy
        {
            get
            {
                if (destroyed) return false;
                for (var t = transform; t != null; t = t.parent) if (!t.gameObject.activeSelfValue) return false;
                return true;
            }
        }
        [Obsolete] public bool active { get => activeInHierarchy; set => SetActive(value); }
        public GameObject gameObject => this;

        public void SetActive(bool value)
        {
            if (activeSelfValue == value) return;
            activeSelfValue = value;
            Engine.Refresh(this);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            if (type == typeof(Transform)) return transform;
            if (typeof(Transform).IsAssignableFrom(type))
            {
                if (type.IsInstanceOfType(transform)) return transform;
                ReplaceTransform((Transform)Activator.CreateInstance(type, true));
                return transform;
            }
            var c = (Component)Activator.CreateInstance(type, true);
            c.Attach(this);
            components.Add(c);
            Engine.Register(c);
            Engine.Wake(c);
            return c;
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public Component GetComponent(Type type) => components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c));
        public T[] GetComponents<T>() => components.Where(c => !c.destroyed && c is T).Cast<T>().ToArray();
        public T GetComponentInChildren<T>(bool includeInactive = false) => GetComponentsInChildren<T>(includeInactive).FirstOrDefault();
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var list = new List<T>();
            Engine.Walk(transform, t => { if (includeInactive || t.gameObject.activeInHierarchy) list.AddRange(t.gameObject.GetComponents<T>()); });
            return list.ToArray();
        }
        public T GetComponentInParent<T>()
        {
            for (var t = transform; t != null; t = t.parent) { var c = t.gameObject.GetComponent<T>(); if (c != null) return c; }
            return default;
        }

        public void SendMessage(string method, object value = null, SendMessageOptions o = SendMessageOptions.RequireReceiver)
        {
            // The options argument is ignored, so a message that no script answers passes silently
            // here. Unity logs an error for it under RequireReceiver.
            foreach (var c in components.ToArray()) if (c is MonoBehaviour m && !m.destroyed) Engine.CallMethod(m, method, value);
        }
        public void SendMessage(string method, SendMessageOptions o) => SendMessage(method, null, o);

        /// <summary>An active object by name anywhere, or by a path when the name holds '/'.</summary>
        public static GameObject Find(string name)
        {
            if (!name.Contains("/")) return Engine.AllGameObjects().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
            foreach (var r in Engine.roots.ToArray())
            {
                if (!r.activeInHierarchy) continue;
                var f = Engine.FindPath(r.transform, name);
                if (f != null) return f.gameObject;
            }
            return null;
        }
    }

    public class Component : Object
    {
        GameObject go;
        internal virtual void Attach(GameObject g) => go = g;
        public GameObject gameObject => go;
        public virtual Transform transform => go.transform;
        public override string name { get => go != null ? go.name : base.name; set { if (go != null) go.name = value; else base.name = value; } }
        public string tag { get => go.tag; set => go.tag = value; }
        public T GetComponent<T>() => go.GetComponent<T>();
        public Component GetComponent(Type t) => go.GetComponent(t);
        public T[] GetComponents<T>() => go.GetComponents<T>();
        public T GetComponentInChildren<T>(bool includeInactive = false) => go.GetComponentInChildren<T>(includeInactive);
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => go.GetComponentsInChildren<T>(includeInactive);
        public T GetComponentInParent<T>() => go.GetComponentInParent<T>();
        public void SendMessage(string m, object v = null, SendMessageOptions o = SendMessageOptions.RequireReceiver) => go.SendMessage(m, v, o);
    }

    public class Behaviour : Component
    {
        internal bool enabledValue = true;
        public bool enabled
        {
            get => enabledValue;
            set { if (enabledValue == value) return; enabledValue = value; OnEnabledChanged(); }
        }
        internal virtual void OnEnabledChanged() { }
        public bool isActiveAndEnabled => enabledValue && gameObject != null && gameObject.activeInHierarchy;
    }

    public class Coroutine : YieldInstruction
    {
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal MonoBehaviour owner;
        internal bool done;
        internal object wait;
        internal float resumeAt;
        internal bool endOfFrame;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started, enableCalled;
        internal readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal readonly List<(string method, float at, float repeat)> invokes = new List<(string, float, float)>();

        internal override void OnEnabledChanged() => Engine.Refresh(this);

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var co = new Coroutine { owner = this };
            co.stack.Push(routine);
            coroutines.Add(co);
            Engine.Step(co);
            return co;
        }
        public Coroutine StartCoroutine(string method) => StartCoroutine(method, null);
        public Coroutine StartCoroutine(string method, object value)
        {
            var r = Engine.CallMethod(this, method, value);
            return r is IEnumerator e ? StartCoroutine(e) : null;
        }
        public void StopCoroutine(Coroutine c) { if (c != null) { c.done = true; coroutines.Remove(c); } }
        public void StopAllCoroutines() { foreach (var c in coroutines.ToArray()) StopCoroutine(c); }

        public void Invoke(string method, float time) => invokes.Add((method, Time.time + time, -1));
        public void InvokeRepeating(string method, float time, float repeat) => invokes.Add((method, Time.time + time, repeat));
        public void CancelInvoke(string method) => invokes.RemoveAll(i => i.method == method);

        public static void print(object message) => Debug.Log(message);
    }

    public class YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction { internal float seconds; public WaitForSeconds(float s) => seconds = s; }
    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static int frameCount { get; internal set; }
    }
}
