// Stand-in for the Unity engine's player loop (no Unity API): the host (examples/Player, tests) registers
// scenes and prefabs here and runs frames; Awake/OnEnable/Start/Update/coroutines/Invoke/Destroy and scene
// changes happen as the engine would run them, with a game clock that only frames advance.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Scene { public string name; }

    public static class Engine
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<(Object obj, float at)> destroyQueue = new List<(Object, float)>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<string, Action<GameObject>> prefabBuilders = new Dictionary<string, Action<GameObject>>();
        static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        static readonly Dictionary<(Type, string), MethodInfo> methodCache = new Dictionary<(Type, string), MethodInfo>();
        static int deferWake;
        static string pendingScene;
        static AsyncOperation pendingOp;
        internal static float levelLoadTime;

        public static bool BuildingPrefab { get; private set; }
        public static Scene ActiveScene { get; private set; }
        /// <summary>Every Debug line, error and exception a script produced, in order.</summary>
        public static readonly List<string> Logs = new List<string>();
        public static readonly List<string> Errors = new List<string>();
        /// <summary>Where printed lines go (the console by default).</summary>
        public static Action<string> Output = Console.WriteLine;
        /// <summary>Called each frame after the scripts' Update (tween engines hook in here).</summary>
        public static event Action OnFrame;

        internal static void Print(string line) { Logs.Add(line); Output?.Invoke(line); }
        internal static void Error(string line) { Errors.Add(line); Print(line); }

        /// <summary>Forgets everything: objects, scenes, prefabs, the clock, prefs and logs.</summary>
        public static void Reset()
        {
            foreach (var r in roots.ToArray()) DestroyNow(r);
            roots.Clear(); behaviours.Clear(); destroyQueue.Clear(); scenes.Clear(); prefabBuilders.Clear(); prefabs.Clear();
            Logs.Clear(); Errors.Clear(); OnFrame = null; pendingScene = null; pendingOp = null; deferWake = 0;
            Time.time = 0; Time.deltaTime = 0; Time.frameCount = 0; ActiveScene = default;
            PlayerPrefs.DeleteAll();
            Resources.ClearCache();
        }

        public static void RegisterScene(string name, Action build) => scenes[name] = build;
        public static void RegisterPrefab(string path, Action<GameObject> build) { prefabBuilders[path] = build; prefabs.Remove(path); }

        internal static GameObject Prefab(string path)
        {
            if (prefabs.TryGetValue(path, out var p)) return p;
            if (!prefabBuilders.TryGetValue(path, out var build)) return null;
            BuildingPrefab = true;
            try { p = new GameObject(path.Substring(path.LastIndexOf('/') + 1)); build(p); }
            finally { BuildingPrefab = false; }
            return prefabs[path] = p;
        }

        /// <summary>Loads a scene at once (the host's first scene).</summary>
        public static void LoadScene(string name) { pendingScene = name; SwitchScene(); }

        internal static void RequestScene(string name) => pendingScene = name;
        internal static AsyncOperation RequestSceneAsync(string name)
        {
            var op = new AsyncOperation { sceneName = name };
            if (name != null && scenes.ContainsKey(name)) pendingOp = op; else Error("Scene '" + name + "' is not built yet");
            return op;
        }

        static void SwitchScene()
        {
            var name = pendingScene; pendingScene = null;
            if (!scenes.TryGetValue(name, out var build)) { Error("Scene '" + name + "' is not built yet"); return; }
            foreach (var r in roots.ToArray()) if (!r.keep) DestroyNow(r);
            destroyQueue.RemoveAll(d => !d.obj);
            ActiveScene = new Scene { name = name };
            levelLoadTime = Time.time;
            Print("[scene] " + name);
            deferWake++;
            try { build(); }
            finally { deferWake--; }
            foreach (var r in roots.ToArray()) Refresh(r);
        }

        /// <summary>Runs one frame of dt seconds of game time.</summary>
        public static void Frame(float dt = 1f / 30f)
        {
            Time.deltaTime = dt; Time.time += dt; Time.frameCount++;
            foreach (var m in behaviours.ToArray())
                if (!m.destroyed && !m.started && m.awoken && m.isActiveAndEnabled)
                {
                    m.started = true;
                    if (CallMethod(m, "Start") is IEnumerator e) m.StartCoroutine(e);
                }
            foreach (var m in behaviours.ToArray())
                if (!m.destroyed && m.started && m.isActiveAndEnabled) CallMethod(m, "Update");
            foreach (var m in behaviours.ToArray())
            {
                if (m.destroyed || m.invokes.Count == 0) continue;
                foreach (var inv in m.invokes.ToArray())
                {
                    if (inv.at > Time.time || m.destroyed || !m.invokes.Contains(inv)) continue;
                    m.invokes.Remove(inv);
                    if (inv.repeat >= 0) m.invokes.Add((inv.method, inv.at + Math.Max(inv.repeat, dt), inv.repeat));
                    CallMethod(m, inv.method);
                }
            }
            RunCoroutines(false);
            OnFrame?.Invoke();
            foreach (var m in behaviours.ToArray())
                if (!m.destroyed && m.started && m.isActiveAndEnabled) CallMethod(m, "LateUpdate");
            RunCoroutines(true);
            foreach (var d in destroyQueue.ToArray())
                if (d.at <= Time.time) { destroyQueue.Remove(d); if (d.obj) DestroyNow(d.obj); }
            behaviours.RemoveAll(b => b.destroyed);
            if (pendingOp != null && pendingOp.allowSceneActivation)
            {
                var op = pendingOp; pendingOp = null;
                pendingScene = op.sceneName; SwitchScene();
                op.isDone = true;
            }
            if (pendingScene != null) SwitchScene();
        }

        /// <summary>Runs frames of 1/30 s until the given game time has passed.</summary>
        public static void Run(float seconds)
        {
            int n = Math.Max(1, (int)Math.Round(seconds * 30));
            for (int i = 0; i < n; i++) Frame();
        }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (var m in behaviours.ToArray())
            {
                if (m.destroyed || m.coroutines.Count == 0) continue;
                foreach (var co in m.coroutines.ToArray())
                {
                    if (co.done || m.destroyed || co.endOfFrame != endOfFrame) continue;
                    if (co.resumeAt > Time.time) continue;
                    if (co.wait is Coroutine c && !c.done) continue;
                    if (co.wait is AsyncOperation a && !a.isDone) continue;
                    if (co.wait is WWW w && !w.isDone) continue;
                    Step(co);
                }
            }
        }

        internal static void Step(Coroutine co)
        {
            co.wait = null; co.resumeAt = 0; co.endOfFrame = false;
            while (!co.done)
            {
                if (co.stack.Count == 0) { co.done = true; co.owner.coroutines.Remove(co); return; }
                var e = co.stack.Peek();
                bool moved;
                try { moved = e.MoveNext(); }
                catch (Exception ex) { Exception(ex); co.done = true; co.owner.coroutines.Remove(co); return; }
                if (!moved) { co.stack.Pop(); continue; }
                switch (e.Current)
                {
                    case IEnumerator inner: co.stack.Push(inner); continue;
                    case Coroutine c: co.wait = c; return;
                    case WaitForSeconds w: co.resumeAt = Time.time + w.seconds; return;
                    case WaitForEndOfFrame _: co.endOfFrame = true; return;
                    case AsyncOperation a: co.wait = a; return;
                    case WWW w: co.wait = w; return;
                    default: co.resumeAt = Time.time + 1e-6f; return;
                }
            }
        }

        internal static void Register(Component c)
        {
            if (c is MonoBehaviour m && !c.gameObject.prefab) behaviours.Add(m);
        }

        internal static void Wake(Component c) { if (c is MonoBehaviour m) Refresh(m); }

        internal static void Refresh(GameObject go) => Walk(go.transform, t =>
        {
            foreach (var c in t.gameObject.components.ToArray()) if (c is MonoBehaviour m) Refresh(m);
        });

        internal static void Refresh(MonoBehaviour m)
        {
            var go = m.gameObject;
            if (m.destroyed || go == null || go.prefab || deferWake > 0) return;
            bool active = go.activeInHierarchy;
            if (active && !m.awoken) { m.awoken = true; CallMethod(m, "Awake"); }
            bool on = m.awoken && m.enabledValue && go.activeInHierarchy && !m.destroyed;
            if (on && !m.enableCalled) { m.enableCalled = true; CallMethod(m, "OnEnable"); }
            else if (!on && m.enableCalled)
            {
                m.enableCalled = false;
                if (!go.activeInHierarchy) m.StopAllCoroutines();
                CallMethod(m, "OnDisable");
            }
        }

        internal static void Walk(Transform t, Action<Transform> f)
        {
            f(t);
            foreach (var c in t.children.ToArray()) Walk(c, f);
        }

        internal static IEnumerable<GameObject> AllGameObjects()
        {
            var list = new List<GameObject>();
            foreach (var r in roots.ToArray()) Walk(r.transform, t => list.Add(t.gameObject));
            return list;
        }
        internal static IEnumerable<Component> AllComponents() => AllGameObjects().SelectMany(g => g.components.ToArray());

        internal static void ScheduleDestroy(Object o, float at) => destroyQueue.Add((o, at));

        internal static void DestroyNow(Object o)
        {
            if (o is GameObject go)
            {
                Walk(go.transform, t =>
                {
                    foreach (var c in t.gameObject.components.ToArray()) KillComponent(c);
                    t.gameObject.destroyed = true;
                });
                go.transform.DetachFromParent();
                roots.Remove(go);
            }
            else if (o is Component c && !(c is Transform)) { KillComponent(c); c.gameObject.components.Remove(c); }
            else o.destroyed = true;
        }

        static void KillComponent(Component c)
        {
            if (c.destroyed) return;
            if (c is MonoBehaviour m)
            {
                if (m.enableCalled) { m.enableCalled = false; CallMethod(m, "OnDisable"); }
                if (m.awoken) CallMethod(m, "OnDestroy");
                m.StopAllCoroutines(); m.invokes.Clear();
            }
            c.destroyed = true;
        }

        internal static Transform FindPath(Transform root, string path)
        {
            if (path.StartsWith("/")) path = path.Substring(1);
            var parts = path.Split('/');
            if (root.name != parts[0]) return null;
            var t = root;
            for (int i = 1; i < parts.Length && t != null; i++) t = t.Find(parts[i]);
            return t;
        }

        static MethodInfo FindMethod(Type type, string name, int args)
        {
            if (methodCache.TryGetValue((type, name + args), out var mi)) return mi;
            for (var t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                mi = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args);
                if (mi != null) break;
            }
            return methodCache[(type, name + args)] = mi;
        }

        /// <summary>Calls a script's method by name as the engine does (private too); exceptions are logged, not thrown.</summary>
        public static object CallMethod(MonoBehaviour m, string name, object arg = null)
        {
            var mi = (arg != null ? FindMethod(m.GetType(), name, 1) : null) ?? FindMethod(m.GetType(), name, 0);
            if (mi == null && arg == null) mi = FindMethod(m.GetType(), name, 1);
            if (mi == null) return null;
            try { return mi.Invoke(m, mi.GetParameters().Length == 0 ? null : new[] { arg }); }
            catch (TargetInvocationException ex) { Exception(ex.InnerException); return null; }
        }

        internal static void Exception(Exception ex) => Error(ex.GetType().Name + ": " + ex.Message + "\n" + ex.StackTrace);

        // ---- Instantiate: copies a hierarchy with its components and serialized fields ----
        internal static Object Clone(Object original, Transform parent)
        {
            var srcGo = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            deferWake++;
            GameObject copy;
            bool wasPrefab = BuildingPrefab; BuildingPrefab = false;
            try
            {
                copy = CopyTree(srcGo, null, map);
                foreach (var pair in map.ToArray())
                    if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
                copy.name = srcGo.name + "(Clone)";
                if (parent != null) copy.transform.SetParent(parent, false);
                else { copy.transform.position = srcGo.transform.position; copy.transform.rotation = srcGo.transform.rotation; }
            }
            finally { deferWake--; BuildingPrefab = wasPrefab; }
            Refresh(copy);
            return (Object)map[original];
        }

        static GameObject CopyTree(GameObject src, Transform parent, Dictionary<object, object> map)
        {
            var go = new GameObject(src.name) { tag = src.tag, layer = src.layer };
            go.activeSelfValue = src.activeSelfValue;
            map[src] = go;
            if (src.transform.GetType() != typeof(Transform)) go.ReplaceTransform((Transform)Activator.CreateInstance(src.transform.GetType(), true));
            go.transform.CopyLocal(src.transform);
            if (src.transform is RectTransform rs) { var rt = (RectTransform)go.transform; rt.sizeDelta = rs.sizeDelta; rt.anchoredPosition = rs.anchoredPosition; }
            map[src.transform] = go.transform;
            if (parent != null) go.transform.SetParent(parent, false);
            foreach (var c in src.components)
            {
                if (c is Transform || c.destroyed) continue;
                var n = (Component)Activator.CreateInstance(c.GetType(), true);
                n.Attach(go);
                go.components.Add(n);
                Register(n);
                map[c] = n;
            }
            foreach (var child in src.transform.children) CopyTree(child.gameObject, go.transform, map);
            return go;
        }

        static void CopyFields(Component from, Component to, Dictionary<object, object> map)
        {
            for (var t = from.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                bool engineType = t.Assembly == typeof(Engine).Assembly;
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsNotSerialized || f.IsInitOnly && !engineType) continue;
                    if (!engineType && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                    if (!engineType && typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
                    f.SetValue(to, Remap(f.GetValue(from), map));
                }
            }
            if (to is Behaviour tb && from is Behaviour fb) tb.enabledValue = fb.enabledValue;
        }

        static object Remap(object v, Dictionary<object, object> map)
        {
            switch (v)
            {
                case null: return null;
                case Object o: return map.TryGetValue(o, out var m) ? m : o;
                case string _: return v;
                case Array a:
                    var na = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                    for (int i = 0; i < a.Length; i++) na.SetValue(Remap(a.GetValue(i), map), i);
                    return na;
                case IList l when v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>):
                    var nl = (IList)Activator.CreateInstance(v.GetType());
                    foreach (var e in l) nl.Add(Remap(e, map));
                    return nl;
                case ICloneableForCopy c: return c.CloneFor(x => Remap(x, map));
                // Other reference values, such as instances of plain serializable classes, are
                // shared by the original and the copy. Unity's Instantiate gives the copy its own
                // instances of serializable class fields.
                default: return v;
            }
        }
    }

    /// <summary>Engine-side values that Instantiate copies with their references pointed into the copy.</summary>
    public interface ICloneableForCopy { object CloneFor(Func<object, object> remap); }
}
