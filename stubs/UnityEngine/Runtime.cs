// Stand-in for the Unity engine's services and built-in components (UnityEngine): Application, Resources,
// PlayerPrefs, Debug, Camera, Physics and colliders, renderers, audio, animation, particles, WWW, bundles.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        /// <summary>The profile folder; the host or a test points it elsewhere.</summary>
        public static string persistentDataPath = Path.Combine(Path.GetTempPath(), "unity-player");
        /// <summary>
        /// Starts at 30 here, whereas Unity's default is -1.
        /// </summary>
        public static int targetFrameRate = 30;
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static bool isPlaying => true;
        public static readonly List<string> OpenedUrls = new List<string>();
        /// <summary>
        /// Records the link in OpenedUrls and prints it instead of opening it as Unity would.
        /// </summary>
        public static void OpenURL(string url) { OpenedUrls.Add(url); Engine.Print("[url] " + url); }
        public static void LoadLevel(string name) => Engine.RequestScene(name);
        public static AsyncOperation LoadLevelAsync(string name) => Engine.RequestSceneAsync(name);
        public static string loadedLevelName => Engine.ActiveScene.name;
    }

    public class AsyncOperation : YieldInstruction
    {
        internal string sceneName;
        public bool allowSceneActivation = true;
        public bool isDone { get; internal set; }
        public float progress => isDone ? 1f : 0.9f;
    }

    public class TextAsset : Object
    {
        public TextAsset(string text) { this.text = text; bytes = Encoding.UTF8.GetBytes(text); }
        public string text { get; }
        public byte[] bytes { get; }
    }

    public static class Resources
    {
        static readonly string[] textExtensions = { ".xml", ".txt", ".json", ".bytes", ".csv" };
        /// <summary>The folder the game's Resources were copied to.</summary>
        public static string Root = Path.Combine(AppContext.BaseDirectory, "Resources");
        static readonly Dictionary<(string, Type), Object> art = new Dictionary<(string, Type), Object>();
        internal static void ClearCache() => art.Clear();

        public static Object Load(string path) => Load(path, typeof(Object));
        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));
        public static Object Load(string path, Type type)
        {
            if (type == typeof(Object) || typeof(GameObject).IsAssignableFrom(type) || typeof(Component).IsAssignableFrom(type))
            {
                var p = Engine.Prefab(path);
                if (p != null) return type == typeof(Object) || type == typeof(GameObject) ? p : p.GetComponent(type);
            }
            if (type == typeof(Object) || type == typeof(TextAsset))
            {
                var file = textExtensions.Select(e => Path.Combine(Root, path + e)).FirstOrDefault(File.Exists);
                if (file != null) return new TextAsset(File.ReadAllText(file)) { name = Path.GetFileNameWithoutExtension(file) };
            }
            return Placeholder(path, type);
        }

        // Art that is not here (textures, sprites, audio, materials, animator controllers) is a blank placeholder.
        static Object Placeholder(string path, Type type)
        {
            Type t = type == typeof(Texture) ? typeof(Texture2D) : type;
            if (!(t == typeof(Texture2D) || t == typeof(Sprite) || t == typeof(AudioClip) || t == typeof(Material) || t == typeof(RuntimeAnimatorController)))
                return null;
            if (!art.TryGetValue((path, t), out var o))
                art[(path, t)] = o = (Object)Activator.CreateInstance(t);
            o.name = path.Substring(path.LastIndexOf('/') + 1);
            return o;
        }

        /// <summary>
        /// Returns only text files with the listed extensions, as TextAsset and sorted by ordinal
        /// name, whereas Unity loads every asset of type T in the folder.
        /// </summary>
        public static T[] LoadAll<T>(string folder) where T : Object
        {
            var dir = Path.Combine(Root, folder.TrimEnd('/'));
            if (!Directory.Exists(dir)) return new T[0];
            return Directory.GetFiles(dir).Where(f => textExtensions.Contains(Path.GetExtension(f)))
                .OrderBy(f => f, StringComparer.Ordinal)
                .Select(f => new TextAsset(File.ReadAllText(f)) { name = Path.GetFileNameWithoutExtension(f) })
                .OfType<T>().ToArray();
        }
        /// <summary>
        /// Does nothing here, whereas Unity frees the asset's memory.
        /// </summary>
        public static void UnloadAsset(Object o) { }
        public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation { isDone = true };
    }

    public class AssetBundle : Object
    {
        public static AssetBundle LoadFromFile(string path) => File.Exists(path) ? new AssetBundle { name = path } : null;
        /// <summary>
        /// Ignores the bundle and loads the name from Resources, unlike Unity, which loads it from
        /// the bundle's contents.
        /// </summary>
        public Object LoadAsset(string name) => Resources.Load(name);
        public void Unload(bool all) { }
    }

    public class WWW : IDisposable
    {
        readonly float readyAt;
        string errorValue;
        byte[] data;
        /// <summary>
        /// Reads only a local file, at once, in the constructor, whereas Unity fetches the URL over
        /// the network; isDone turns true once Time.time passes the creation time.
        /// </summary>
        public WWW(string url)
        {
            this.url = url;
            readyAt = Time.time;
            var path = url.StartsWith("file://") ? url.Substring(7) : url;
            if (File.Exists(path)) data = File.ReadAllBytes(path);
            else errorValue = "Couldn't open " + url;
        }
        public string url { get; }
        public bool isDone => Time.time > readyAt;
        public string error => isDone ? errorValue : null;
        public byte[] bytes => data;
        public string text => data == null ? "" : Encoding.UTF8.GetString(data);
        public AssetBundle assetBundle => data == null ? null : new AssetBundle { name = url };
        public void Dispose() { }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, string> values = new Dictionary<string, string>();
        static string loadedFrom;
        static string File_ => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");
        static Dictionary<string, string> Values
        {
            get
            {
                if (loadedFrom != File_)
                {
                    loadedFrom = File_;
                    values = File.Exists(File_) ? File.ReadAllLines(File_).Select(l => l.Split('\t')).Where(p => p.Length == 2)
                        .ToDictionary(p => p[0], p => Uri.UnescapeDataString(p[1])) : new Dictionary<string, string>();
                }
                return values;
            }
        }
        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllLines(File_, Values.Select(p => p.Key + "\t" + Uri.EscapeDataString(p.Value)));
        }
        public static string GetString(string key, string def = "") => Values.TryGetValue(key, out var v) ? v : def;
        /// <summary>
        /// Writes the whole file on every set, whereas Unity keeps changes in memory until Save or
        /// quit.
        /// </summary>
        public static void SetString(string key, string v) { Values[key] = v; Save(); }
        /// <summary>Forgets the values in memory; they are read again from the profile folder.</summary>
        public static void DeleteAll() { values = new Dictionary<string, string>(); loadedFrom = null; }
    }

    public static class SystemInfo
    {
        /// <summary>Stable on one machine; a test may set another device.</summary>
        public static string deviceUniqueIdentifier = MachineId();
        static string MachineId()
        {
            try { if (File.Exists("/etc/machine-id")) return File.ReadAllText("/etc/machine-id").Trim(); } catch { }
            return Environment.MachineName;
        }
    }

    public static class Screen
    {
        public static int width = 1280, height = 720;
    }

    public static class Debug
    {
        public static void Log(object m) => Engine.Print(m?.ToString() ?? "Null");
        public static void LogError(object m) => Engine.Print("[error] " + m);
        public static void LogException(Exception e) => Engine.Exception(e);
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
        public float aspect => (float)Screen.width / Screen.height;
        public static Camera main =>
            Engine.AllGameObjects().Where(g => g.activeInHierarchy && g.tag == "MainCamera")
                .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
        float TanHalf => (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
        public Ray ScreenPointToRay(Vector3 p)
        {
            float nx = p.x / Screen.width * 2 - 1, ny = p.y / Screen.height * 2 - 1;
            var dir = new Vector3(nx * TanHalf * aspect, ny * TanHalf, 1);
            return new Ray(transform.position, transform.rotation * dir);
        }
        public Vector3 WorldToScreenPoint(Vector3 w)
        {
            var l = Quaternion.Inverse(transform.rotation) * (w - transform.position);
            if (Math.Abs(l.z) < 1e-6f) l.z = 1e-6f;
            return new Vector3((l.x / l.z / (TanHalf * aspect) + 1) / 2 * Screen.width, (l.y / l.z / TanHalf + 1) / 2 * Screen.height, l.z);
        }
        public Vector3 ScreenToWorldPoint(Vector3 s)
        {
            float nx = s.x / Screen.width * 2 - 1, ny = s.y / Screen.height * 2 - 1;
            var l = new Vector3(nx * TanHalf * aspect * s.z, ny * TanHalf * s.z, s.z);
            return transform.position + transform.rotation * l;
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        internal virtual bool Hit(Ray localRay, out float t) { t = 0; return false; }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public Vector3 size = Vector3.one;
        internal override bool Hit(Ray r, out float t)
        {
            t = 0;
            float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
            for (int i = 0; i < 3; i++)
            {
                float lo = center[i] - size[i] / 2, hi = center[i] + size[i] / 2, o = r.origin[i], d = r.direction[i];
                if (Math.Abs(d) < 1e-9f) { if (o < lo || o > hi) return false; continue; }
                float a = (lo - o) / d, b = (hi - o) / d;
                if (a > b) (a, b) = (b, a);
                tmin = Math.Max(tmin, a); tmax = Math.Min(tmax, b);
                if (tmin > tmax) return false;
            }
            if (tmax < 0) return false;
            // A ray that starts inside a box hits it at distance 0, whereas Unity's Raycast does
            // not detect colliders that contain the origin.
            t = Math.Max(tmin, 0);
            return true;
        }
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hit) => Raycast(ray, out hit, float.PositiveInfinity);
        /// <summary>
        /// layerMask is ignored, so every enabled collider on an active object is tested.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance, int layerMask = -1)
        {
            hit = default;
            float best = maxDistance;
            bool found = false;
            foreach (var c in Engine.AllComponents().OfType<Collider>())
            {
                if (!c.enabled || !c.gameObject.activeInHierarchy) continue;
                var t = c.transform;
                var lo = t.InverseTransformPoint(ray.origin);
                var ld = t.InverseTransformPoint(ray.origin + ray.direction) - lo;
                float len = ld.magnitude;
                if (len < 1e-9f || !c.Hit(new Ray(lo, ld), out var lt)) continue;
                var point = t.TransformPoint(lo + ld / len * lt);
                float dist = Vector3.Distance(ray.origin, point);
                if (dist <= best) { best = dist; found = true; hit = new RaycastHit { collider = c, point = point, distance = dist }; }
            }
            return found;
        }
    }

    public class Texture : Object { public int width = 64, height = 64; }
    public class Texture2D : Texture { }
    public class Sprite : Object { }
    public class Material : Object
    {
        public Texture mainTexture;
        public Color color = Color.white;
        public int renderQueue = 2000;
        public Material() { }
        public Material(Material m) { mainTexture = m.mainTexture; color = m.color; renderQueue = m.renderQueue; name = m.name; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        Material instance;
        public Material sharedMaterial = new Material();
        public Material material
        {
            get => instance ?? (instance = new Material(sharedMaterial));
            set => instance = value;
        }
    }
    public class MeshRenderer : Renderer { }
    public class SpriteRenderer : Renderer { public Sprite sprite; public Color color = Color.white; }

    public class AudioClip : Object { public float length = 1f; }
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        float endsAt = -1;
        public bool isPlaying => clip != null && (loop ? endsAt >= 0 : Time.time < endsAt);
        public void Play() { endsAt = clip == null ? -1 : Time.time + clip.length; }
    }

    public class AnimationClip : Object { public float length = 1f; }
    public class RuntimeAnimatorController : Object
    {
        public AnimationClip[] clips;
        public AnimationClip[] animationClips => clips ?? (clips = new[] { new AnimationClip { name = name } });
    }
    public struct AnimatorStateInfo
    {
        public float normalizedTime, length;
        public int shortNameHash;
        internal string stateName;
    }
    public struct AnimatorClipInfo { public AnimationClip clip; }

    public class Animator : Behaviour
    {
        public float speed = 1;
        public RuntimeAnimatorController runtimeAnimatorController;
        float normalized, lastTime;
        string state;
        AnimationClip Clip => runtimeAnimatorController?.animationClips.FirstOrDefault(c => state == null || c.name == state)
            ?? runtimeAnimatorController?.animationClips.FirstOrDefault();
        void Advance()
        {
            var clip = Clip;
            if (clip != null && enabled && gameObject.activeInHierarchy) normalized += (Time.time - lastTime) * speed / Math.Max(clip.length, 1e-3f);
            lastTime = Time.time;
        }
        public void Play(string name, int layer = -1, float normalizedTime = 0) { Advance(); state = name; normalized = normalizedTime; }
        /// <summary>
        /// The hash is ignored, so the current state name stays as it was, whereas Unity switches
        /// to the state with that hash.
        /// </summary>
        public void Play(int hash, int layer = -1, float normalizedTime = 0) { Advance(); normalized = normalizedTime; }
        /// <summary>Advances the animation by t seconds of its own.</summary>
        public void Update(float t) { Advance(); var c = Clip; if (c != null) normalized += t * speed / Math.Max(c.length, 1e-3f); }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer)
        {
            Advance();
            var clip = Clip;
            var n = state ?? clip?.name ?? "";
            // shortNameHash comes from string.GetHashCode, so it won't match Animator.StringToHash
            // as it does in Unity.
            return new AnimatorStateInfo { normalizedTime = normalized, length = clip?.length ?? 0, shortNameHash = n.GetHashCode(), stateName = n };
        }
        public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layer)
        {
            var c = Clip;
            return c == null ? new AnimatorClipInfo[0] : new[] { new AnimatorClipInfo { clip = c } };
        }
    }

    public class ParticleSystem : Component
    {
        public bool loop;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public void Simulate(float t) { isPlaying = false; }
    }
}

namespace UnityEngine
{
    public class Font : Object { }
}
