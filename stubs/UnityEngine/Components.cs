// Stand-in for the Unity engine's built-in components and assets (Renderer, Material, Mesh,
// Texture2D, AudioClip, AudioSource, Camera, Light, Animator) and GUI. There is no renderer or
// sound: each keeps the values the game gives it, and a Texture2D holds real pixels.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    public class Material : Object
    {
        [SerializeField] Dictionary<string, object> _properties = new Dictionary<string, object>();

        public Material() { }
        public Material(Material source) { _properties = new Dictionary<string, object>(source._properties); name = source.name; }

        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }

        T Get<T>(string name, T fallback) { object v; return _properties.TryGetValue(name, out v) ? (T)v : fallback; }
        public void SetColor(string name, Color value) { _properties[name] = value; }
        public Color GetColor(string name) { return Get(name, Color.white); }
        public void SetFloat(string name, float value) { _properties[name] = value; }
        public float GetFloat(string name) { return Get(name, 0f); }
        public void SetTexture(string name, Texture value) { _properties[name] = value; }
        public Texture GetTexture(string name) { return Get<Texture>(name, null); }
    }

    public abstract class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }

    public class Texture2D : Texture
    {
        Color[] _pixels;

        public Texture2D() : this(2, 2) { }
        public Texture2D(int width, int height) { Resize(width, height); }

        void Resize(int w, int h) { width = w; height = h; _pixels = new Color[w * h]; }

        public Color GetPixel(int x, int y)
        {
            x = Math.Max(0, Math.Min(width - 1, x));
            y = Math.Max(0, Math.Min(height - 1, y));
            return _pixels[y * width + x];
        }

        /// <summary>
        /// Reads a plain-text PPM (P3) image into pixels, bottom row first as the engine keeps
        /// them; of a PNG it reads the size only.
        /// </summary>
        public bool LoadImage(byte[] data)
        {
            // Unity decodes the pixels of PNG and JPG data and has no PPM reader; here a PNG only
            // resizes the texture from its header and leaves every pixel at the default Color, and
            // only a P3 PPM yields pixels.
            if (data.Length > 24 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G')
            {
                Resize(BigEndian(data, 16), BigEndian(data, 20));
                return true;
            }
            string text = Encoding.ASCII.GetString(data);
            var tokens = new List<string>();
            foreach (string line in text.Split('\n'))
            {
                string content = line.Split('#')[0];
                tokens.AddRange(content.Split(new[] { ' ', '\t', '\r' }, StringSplitOptions.RemoveEmptyEntries));
            }
            if (tokens.Count < 4 || tokens[0] != "P3") return false;
            int w = int.Parse(tokens[1]), h = int.Parse(tokens[2]);
            float max = float.Parse(tokens[3], CultureInfo.InvariantCulture);
            Resize(w, h);
            for (int row = 0; row < h; row++)
                for (int x = 0; x < w; x++)
                {
                    int i = 4 + (row * w + x) * 3;
                    _pixels[(h - 1 - row) * w + x] = new Color(int.Parse(tokens[i]) / max, int.Parse(tokens[i + 1]) / max, int.Parse(tokens[i + 2]) / max, 1);
                }
            return true;
        }

        static int BigEndian(byte[] d, int i) { return d[i] << 24 | d[i + 1] << 16 | d[i + 2] << 8 | d[i + 3]; }
    }

    public class Mesh : Object
    {
        public Vector3[] vertices { get; set; } = new Vector3[0];
        public Vector3[] normals { get; set; } = new Vector3[0];
        public Vector2[] uv { get; set; } = new Vector2[0];
        public int[] triangles { get; set; } = new int[0];
        public void Clear() { vertices = new Vector3[0]; normals = new Vector3[0]; uv = new Vector2[0]; triangles = new int[0]; }
        /// <summary>
        /// Does nothing here; no bounds are kept.
        /// </summary>
        public void RecalculateBounds() { }
    }

    public class MeshFilter : Component
    {
        [SerializeField] Mesh _mesh;
        public Mesh mesh { get { return _mesh ?? (_mesh = new Mesh()); } set { _mesh = value; } }
    }

    public class Renderer : Component
    {
        [SerializeField] Material _material;
        Material _instance;
        public bool enabled { get; set; } = true;
        public bool castShadows { get; set; } = true;
        public bool receiveShadows { get; set; } = true;
        public Material sharedMaterial { get { return _material ?? (_material = new Material()); } set { _material = value; } }
        /// <summary>This renderer's own copy of the shared material, made on first use.</summary>
        public Material material { get { return _instance ?? (_instance = new Material(sharedMaterial)); } set { _instance = value; } }
    }

    public class MeshRenderer : Renderer { }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class BoxCollider : Collider { }
    public class SkinnedMeshRenderer : Renderer { }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public bool loop { get; set; }
        public bool isPlaying { get; private set; }
        /// <summary>
        /// No sound is made: Play only sets isPlaying when a clip is set, and isPlaying never turns
        /// false by itself as it would when a clip ends; PlayOneShot does nothing.
        /// </summary>
        public void Play() { isPlaying = clip != null; }
        public void Stop() { isPlaying = false; }
        public void PlayOneShot(AudioClip clip) { }
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// Gives the first live Camera found, tagged or not, unlike Unity, which returns the first
        /// enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main { get { return (Camera)Object.FindObjectsOfType(typeof(Camera)).FirstOrNull(); } }
        public float fieldOfView { get; set; } = 60f;
        public float orthographicSize { get; set; } = 5f;
        public Rect rect { get; set; } = new Rect(0, 0, 1, 1);

        /// <summary>A perspective projection onto a Screen.width x Screen.height screen.</summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 p = transform.InverseTransformPoint(position);
            float f = Screen.height / 2f / Mathf.Abs((float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2));
            if (Mathf.Abs(p.z) < 1e-5f) return new Vector3(Screen.width / 2f, Screen.height / 2f, p.z);
            return new Vector3(Screen.width / 2f + p.x * f / p.z, Screen.height / 2f + p.y * f / p.z, p.z);
        }
    }

    static class ArrayExtensions
    {
        public static Object FirstOrNull(this Object[] array) { return array.Length > 0 ? array[0] : null; }
    }

    public enum LightShadows { None, Hard, Soft }

    public class Light : Behaviour
    {
        public LightShadows shadows { get; set; }
    }

    /// <summary>
    /// Keeps the parameters that the game sets and its speed. The clips' curves
    /// are art and are not here: a curve parameter the game reads answers 0. The clips' animation
    /// events are: while a bool parameter (a state) that the game set stays true, each event given
    /// for that state is sent to the GameObject when the state has run for the event's time.
    /// </summary>
    public class Animator : MonoBehaviour
    {
        readonly Dictionary<string, object> _parameters = new Dictionary<string, object>();
        readonly Dictionary<string, float> _stateTime = new Dictionary<string, float>();
        [SerializeField] List<KeyValuePair<string, KeyValuePair<string, float>>> _events = new List<KeyValuePair<string, KeyValuePair<string, float>>>();
        public float speed { get; set; } = 1f;

        /// <summary>An animation event of the state's clip: the method sent and the seconds into the state.</summary>
        public void AddEvent(string state, string method, float time)
        {
            _events.Add(new KeyValuePair<string, KeyValuePair<string, float>>(state, new KeyValuePair<string, float>(method, time)));
        }

        void Update()
        {
            foreach (string state in _events.Select(e => e.Key).Distinct().ToList())
            {
                if (!GetBool(state)) { _stateTime.Remove(state); continue; }
                float before;
                _stateTime.TryGetValue(state, out before);
                float after = before + Time.deltaTime * speed;
                _stateTime[state] = after;
                foreach (var e in _events.Where(e => e.Key == state && e.Value.Value > before && e.Value.Value <= after).ToList())
                    gameObject.SendMessage(e.Value.Key, null, SendMessageOptions.DontRequireReceiver);
            }
        }

        T Get<T>(string name) { object v; return _parameters.TryGetValue(name, out v) ? (T)v : default(T); }
        public void SetFloat(string name, float value) { _parameters[name] = value; }
        public float GetFloat(string name) { return Get<float>(name); }
        public void SetBool(string name, bool value) { _parameters[name] = value; }
        public bool GetBool(string name) { return Get<bool>(name); }
        /// <summary>
        /// Does nothing here; Unity switches the Animator to the named state.
        /// </summary>
        public void Play(string stateName) { }
    }

    public static class GUI
    {
        public static Color color { get; set; }
        public static void Label(Rect position, string text) { }
        /// <summary>
        /// Nothing is drawn, and Button never reports a click, unlike Unity's immediate-mode GUI.
        /// </summary>
        public static bool Button(Rect position, string text) { return false; }
        public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect) { return scrollPosition; }
        public static void EndScrollView() { }
    }
}
