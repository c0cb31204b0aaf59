// Stand-in for the Unity engine's platform services: Application, PlayerPrefs (kept in a file under
// persistentDataPath), Screen, Input (fed by the host), Debug (prints), Resources (the data files
// under game/Resources, else blank placeholders), WWW (file:// and http:// URLs), Caching,
// AssetBundle, SystemInfo and the attributes the game's files carry.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public sealed class RequireComponent : Attribute { public RequireComponent(Type type) { } }
    [AttributeUsage(AttributeTargets.Class)] public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }

    public enum SystemLanguage { English = 10, German = 14, Unknown = 42 }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        /// <summary>
        /// Settable here and defaulting to a folder under the system temp path, unlike Unity, where
        /// persistentDataPath is read-only.
        /// </summary>
        public static string persistentDataPath { get; set; } = Path.Combine(Path.GetTempPath(), "game-data");
        public static string dataPath { get { return Engine.ProjectPath("game"); } }
        public static bool isPlaying { get { return true; } }
        public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }
        public static string loadedLevelName { get { return Engine.loadedLevelName; } }

        /// <summary>Follows the process's UI culture, as the device's language would.</summary>
        public static SystemLanguage systemLanguage
        {
            get
            {
                string language = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
                // Only German and English are told apart here, and the invariant culture's code
                // counts as English; any other language gives Unknown, whereas Unity reports many
                // more languages.
                return language == "de" ? SystemLanguage.German : language == "en" || language == "iv" ? SystemLanguage.English : SystemLanguage.Unknown;
            }
        }

        public static void LoadLevel(string name) { Engine.LoadLevel(name); }
        /// <summary>
        /// Only logs the URL here; Unity opens it on the device.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("[stand-in] URL opened: " + url); }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, string> _values;
        static string _loadedFrom;

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "playerprefs.txt"); } }

        static Dictionary<string, string> Values
        {
            get
            {
                if (_values == null || _loadedFrom != FilePath)
                {
                    _loadedFrom = FilePath;
                    _values = new Dictionary<string, string>();
                    if (File.Exists(FilePath))
                        foreach (string line in File.ReadAllLines(FilePath))
                        {
                            int tab = line.IndexOf('\t');
                            if (tab > 0) _values[Unescape(line.Substring(0, tab))] = Unescape(line.Substring(tab + 1));
                        }
                }
                return _values;
            }
        }

        static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }
        static string Unescape(string s)
        {
            var sb = new System.Text.StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == '\\' && i + 1 < s.Length)
                {
                    char n = s[++i];
                    sb.Append(n == 't' ? '\t' : n == 'n' ? '\n' : n == 'r' ? '\r' : n);
                }
                else sb.Append(s[i]);
            }
            return sb.ToString();
        }

        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllLines(FilePath, Values.Select(p => Escape(p.Key) + "\t" + Escape(p.Value)));
        }

        /// <summary>
        /// Every change, DeleteAll included, is written to the file at once, unlike Unity, which
        /// writes PlayerPrefs to disk on Save or at quit.
        /// </summary>
        static void Set(string key, string value) { Values[key] = value; Save(); }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void DeleteAll() { Values.Clear(); Save(); }
        public static void SetString(string key, string value) { Set(key, value ?? ""); }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { string v; return Values.TryGetValue(key, out v) ? v : defaultValue; }
        public static void SetInt(string key, int value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { int v; return int.TryParse(GetString(key, null), NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : defaultValue; }
    }

    public static class SleepTimeout { public const int NeverSleep = -1; }

    public static class Screen
    {
        /// <summary>
        /// Settable here with fixed defaults, unlike Unity, where Screen.width and height are
        /// read-only and report the display.
        /// </summary>
        public static int width { get; set; } = 1024;
        public static int height { get; set; } = 768;
        public static int sleepTimeout { get; set; }
    }

    public static class SystemInfo
    {
        public static string operatingSystem { get { return Environment.OSVersion.ToString(); } }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public enum LocationServiceStatus { Stopped, Initializing, Running, Failed }
    public struct LocationInfo { public float latitude, longitude; }

    /// <summary>The device's location service; this machine has none that the user enabled.</summary>
    public class LocationService
    {
        /// <summary>
        /// No location is ever given here: isEnabledByUser is false, Start fails at once and
        /// lastData is all zero.
        /// </summary>
        public bool isEnabledByUser { get { return false; } }
        public LocationServiceStatus status { get; private set; }
        public LocationInfo lastData { get { return new LocationInfo(); } }
        public void Start() { status = LocationServiceStatus.Failed; }
        public void Stop() { status = LocationServiceStatus.Stopped; }
    }

    /// <summary>Touches and the mouse, as the host feeds them frame by frame.</summary>
    public static class Input
    {
        static readonly List<Touch> _touches = new List<Touch>();
        static bool _mouse, _mouseDown, _mouseUp;

        public static bool multiTouchEnabled { get; set; } = true;
        public static LocationService location { get; } = new LocationService();
        public static Vector3 mousePosition { get; private set; }
        public static int touchCount { get { return _touches.Count; } }
        public static Touch GetTouch(int index) { return _touches[index]; }
        public static bool GetMouseButton(int button) { return button == 0 && _mouse; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && _mouseDown; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && _mouseUp; }

        /// <summary>Sets the one finger (and the mouse) for the next frame; null lifts it.</summary>
        public static void Feed(TouchPhase? phase, Vector2 position)
        {
            _touches.Clear();
            _mouseDown = phase == TouchPhase.Began;
            _mouseUp = phase == TouchPhase.Ended;
            _mouse = phase != null && phase != TouchPhase.Ended;
            mousePosition = position;
            if (phase != null) _touches.Add(new Touch { position = position, phase = phase.Value });
        }

        internal static void Clear() { Feed(null, Vector2.zero); }
    }

    public static class Debug
    {
        /// <summary>Where the log goes; the host prints it.</summary>
        public static Action<string> Output = Console.WriteLine;
        /// <summary>Every line logged, for the tests to read.</summary>
        public static readonly List<string> Lines = new List<string>();

        public static void Log(object message)
        {
            string line = message == null ? "Null" : message.ToString();
            Lines.Add(line);
            if (Output != null) Output(line);
        }
        public static void LogWarning(object message) { Log("Warning: " + message); }
        public static void LogError(object message) { Log("Error: " + message); }
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> _loaded = new Dictionary<string, Object>();

        internal static void Clear() { _loaded.Clear(); }

        public static Object Load(string path) { return Load(path, null); }

        /// <summary>
        /// A data file under game/Resources (a plain-text PPM image, read into a Texture2D),
        /// else a blank placeholder of the type asked: a prefab GameObject holding a blank UIFont
        /// (names ending in "Font") or UIAtlas, a blank Texture2D, AudioClip or other asset.
        /// </summary>
        public static Object Load(string path, Type type)
        {
            // Unlike Unity, which gives null for a missing asset, this gives a placeholder
            // whenever a type is given, and results are cached per path and type until Clear.
            string key = path + "|" + type;
            Object asset;
            if (_loaded.TryGetValue(key, out asset) && asset) return asset;
            string file = Engine.ProjectPath("game/Resources/" + path + ".ppm");
            if (File.Exists(file))
            {
                var texture = new Texture2D(2, 2);
                texture.LoadImage(File.ReadAllBytes(file));
                asset = texture;
            }
            else if (type == typeof(GameObject))
            {
                var prefab = new GameObject(path, true);
                var component = prefab.AddComponent(path.EndsWith("Font") ? typeof(UIFont) : typeof(UIAtlas));
                if (component is UIFont) ((UIFont)component).material = new Material { name = path };
                else ((UIAtlas)component).spriteMaterial = new Material { name = path };
                asset = prefab;
            }
            else if (type == null) return null;
            else asset = (Object)Activator.CreateInstance(type.IsAbstract ? typeof(Texture2D) : type, true);
            asset.name = path.Split('/').Last();
            return _loaded[key] = asset;
        }

        public static void UnloadAsset(Object asset) { }
    }

    public sealed class WWW : IDisposable
    {
        static readonly System.Net.Http.HttpClient Http = new System.Net.Http.HttpClient { Timeout = TimeSpan.FromSeconds(10) };

        public string url { get; private set; }
        public byte[] bytes { get; private set; }
        public string error { get; private set; }
        public bool isDone { get; private set; }
        public string text { get { return bytes == null ? "" : System.Text.Encoding.UTF8.GetString(bytes); } }
        public AssetBundle assetBundle { get { return error == null ? new AssetBundle() : null; } }

        /// <summary>A new texture from the bytes on each call, as the engine's WWW gives.</summary>
        public Texture2D texture
        {
            get
            {
                var t = new Texture2D(2, 2);
                if (bytes != null) t.LoadImage(bytes);
                return t;
            }
        }

        /// <summary>
        /// The request completes inside the constructor and blocks the caller, so isDone is already
        /// true, whereas Unity's WWW downloads asynchronously.
        /// </summary>
        public WWW(string url)
        {
            this.url = url;
            try
            {
                if (url.StartsWith("file://"))
                {
                    string path = url.Substring("file://".Length);
                    while (path.StartsWith("//")) path = path.Substring(1);
                    bytes = File.ReadAllBytes(Uri.UnescapeDataString(path));
                }
                else
                {
                    Debug.Log("[stand-in] WWW request: " + url);
                    var response = Http.GetAsync(url).GetAwaiter().GetResult();
                    bytes = response.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
                    if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
                }
            }
            catch (Exception e)
            {
                error = e.Message;
            }
            isDone = true;
        }

        /// <summary>
        /// The version is ignored and nothing is cached, so each call downloads again.
        /// </summary>
        public static WWW LoadFromCacheOrDownload(string url, int version) { return new WWW(url); }
        public void Dispose() { }
    }

    public static class Caching
    {
        public static bool IsVersionCached(string url, int version) { return false; }
    }

    public sealed class AssetBundle : Object
    {
        public Object LoadAsset(string name, Type type) { return Resources.Load(name, type); }
        public void Unload(bool unloadAllLoadedObjects) { }
    }
}
