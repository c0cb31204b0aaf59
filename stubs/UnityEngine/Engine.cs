// Stand-in for the Unity player's runtime: the frame loop that sends the engine's messages
// (Awake, OnEnable, Start, FixedUpdate, Update, LateUpdate, OnDisable, OnDestroy,
// OnLevelWasLoaded), coroutines, Time, Destroy, Instantiate and scene loading. Scenes are not
// files: the host registers each one as code that adds its root components; the engine then gives
// their still-empty serialized fields blank placeholders, as the editor's scene would hold them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float timeScale { get; set; } = 1f;
        public static int frameCount { get; internal set; }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float _seconds;
        public WaitForSeconds(float seconds) { _seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour _owner;
        internal IEnumerator _routine;
        internal string _methodName;
        internal Func<bool> _ready;
        internal bool _done;
    }

    public static class Engine
    {
        const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static readonly Assembly StubAssembly = typeof(Engine).Assembly;

        static readonly List<GameObject> _objects = new List<GameObject>();
        static readonly List<Coroutine> _coroutines = new List<Coroutine>();
        static readonly List<KeyValuePair<float, Object>> _toDestroy = new List<KeyValuePair<float, Object>>();
        static readonly List<MonoBehaviour> _deferred = new List<MonoBehaviour>();
        static readonly List<Action> _posted = new List<Action>();
        static readonly Dictionary<(Type, string, int), MethodInfo> _methods = new Dictionary<(Type, string, int), MethodInfo>();
        static readonly Dictionary<int, KeyValuePair<string, Action>> _scenes = new Dictionary<int, KeyValuePair<string, Action>>();
        static int _deferDepth;
        static int _pendingLevel = -1;
        static float _fixedTime;

        /// <summary>The length of one frame that the host runs.</summary>
        public static float FrameLength = 1f / 60f;
        /// <summary>Every exception that a message or coroutine of the game threw, as the player logs it.</summary>
        public static readonly List<Exception> Errors = new List<Exception>();

        static string _projectRoot;

        /// <summary>A path under the project's root (the folder that holds game).</summary>
        public static string ProjectPath(string relative)
        {
            if (_projectRoot == null)
            {
                var dir = new System.IO.DirectoryInfo(AppContext.BaseDirectory);
                while (dir != null && !System.IO.Directory.Exists(System.IO.Path.Combine(dir.FullName, "game"))) dir = dir.Parent;
                _projectRoot = dir != null ? dir.FullName : System.IO.Directory.GetCurrentDirectory();
            }
            return System.IO.Path.Combine(_projectRoot, relative);
        }

        /// <summary>Runs the action at the start of the next frame, as a message from another thread arrives.</summary>
        public static void Post(Action action) { _posted.Add(action); }

        public static string loadedLevelName { get; private set; }

        internal static void Register(GameObject go) { _objects.Add(go); }
        internal static GameObject[] LiveObjects() { return _objects.Where(g => !g._destroyed).ToArray(); }

        /// <summary>A prefab: a GameObject asset that is not in the scene; Instantiate makes live copies.</summary>
        public static GameObject Prefab(string name) { return new GameObject(name, true); }

        /// <summary>Every live GameObject of the scene (not prefabs), active or not.</summary>
        public static GameObject[] AllGameObjects() { return LiveObjects(); }

        /// <summary>Destroys everything and clears the clock: a fresh player for the next run.</summary>
        public static void Reset()
        {
            foreach (var go in LiveObjects()) if (go.transform.parent == null) DestroyNow(go);
            _objects.Clear(); _coroutines.Clear(); _posted.Clear(); _toDestroy.Clear(); _deferred.Clear(); _scenes.Clear();
            _deferDepth = 0; _pendingLevel = -1; _fixedTime = 0;
            Time.time = 0; Time.deltaTime = 0; Time.frameCount = 0;
            Errors.Clear();
            Debug.Lines.Clear();
            Input.Clear();
            Resources.Clear();
        }

        // ---- scenes -------------------------------------------------------------------------

        /// <summary>Registers a scene by build index and name; build adds its root components.</summary>
        public static void RegisterScene(int buildIndex, string name, Action build)
        {
            _scenes[buildIndex] = new KeyValuePair<string, Action>(name, build);
        }

        /// <summary>Loads the first scene, as the player does at launch.</summary>
        public static void Boot(int buildIndex) { DoLoadLevel(buildIndex, false); }

        internal static void LoadLevel(string name)
        {
            var scene = _scenes.FirstOrDefault(s => s.Value.Key == name);
            if (scene.Value.Key == null) { Debug.LogError("Level '" + name + "' couldn't be loaded"); return; }
            _pendingLevel = scene.Key;
        }

        static void DoLoadLevel(int index, bool notify)
        {
            foreach (var go in LiveObjects())
                if (go.transform.parent == null && !go._dontDestroyOnLoad) DestroyNow(go);
            loadedLevelName = _scenes[index].Key;
            _deferDepth++;
            try { _scenes[index].Value(); }
            finally
            {
                for (int i = 0; i < _deferred.Count; i++) FillSerializedFields(_deferred[i]);
                EndDefer();
            }
            if (notify)
                foreach (var mb in Behaviours(false)) if (mb._awoken) Send(mb, "OnLevelWasLoaded", index);
        }

        /// <summary>
        /// Gives the serialized fields (public, or [SerializeField]) that are still null the blank
        /// placeholders that the editor's scene would hold: the existing component of a game type,
        /// else a new child GameObject named after the field holding a new component; a blank
        /// GameObject, hidden until the game shows it; a blank asset; an empty string, array or list.
        /// </summary>
        public static void FillSerializedFields(MonoBehaviour mb)
        {
            // Unlike Unity, where an unassigned GameObject, component or asset reference stays
            // null at runtime, such fields get new child GameObjects, components or assets here;
            // only fields declared in game types are visited, because the loop stops at the first
            // type of this assembly.
            for (Type t = mb.GetType(); t.Assembly != StubAssembly; t = t.BaseType)
                foreach (var f in t.GetFields(Members))
                {
                    if (!IsSerialized(f) || f.GetValue(mb) != null) continue;
                    object value = Placeholder(mb, f.FieldType, f.Name);
                    if (value != null) f.SetValue(mb, value);
                }
        }

        static object Placeholder(MonoBehaviour owner, Type type, string name)
        {
            if (type == typeof(string)) return "";
            if (type.IsArray) return Array.CreateInstance(type.GetElementType(), 0);
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) return Activator.CreateInstance(type);
            if (type == typeof(GameObject))
            {
                var blank = Child(owner, name);
                blank.SetActive(false);
                return blank;
            }
            if (typeof(Component).IsAssignableFrom(type))
            {
                if (type == typeof(Transform)) return Child(owner, name).transform;
                if (type.IsAbstract) type = Concrete(type);
                if (type == null) return null;
                if (type.Assembly != StubAssembly)
                {
                    var existing = LiveObjects().SelectMany(g => g._components).FirstOrDefault(c => type.IsInstanceOfType(c));
                    if (existing != null) return existing;
                }
                return Child(owner, name).AddComponent(type);
            }
            if (typeof(Object).IsAssignableFrom(type))
            {
                if (type.IsAbstract) type = typeof(Texture2D);
                var asset = (Object)Activator.CreateInstance(type, true);
                asset.name = name;
                return asset;
            }
            if (type.IsClass && type.IsSerializable && !typeof(Delegate).IsAssignableFrom(type) && type.GetConstructor(Type.EmptyTypes) != null)
                return Activator.CreateInstance(type);
            return null;
        }

        static Type Concrete(Type type)
        {
            if (type == typeof(Renderer)) return typeof(MeshRenderer);
            return StubAssembly.GetTypes().Concat(type.Assembly.GetTypes())
                .FirstOrDefault(t => type.IsAssignableFrom(t) && !t.IsAbstract);
        }

        static GameObject Child(MonoBehaviour owner, string name)
        {
            var go = new GameObject(name);
            go.transform.SetParent(owner.transform, false);
            return go;
        }

        static bool IsSerialized(FieldInfo f)
        {
            if (f.IsStatic || f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute))) return false;
            if (typeof(Delegate).IsAssignableFrom(f.FieldType)) return false;
            return f.IsPublic || f.IsDefined(typeof(SerializeField));
        }

        // ---- lifecycle ----------------------------------------------------------------------

        internal static void ComponentAdded(Component c)
        {
            var mb = c as MonoBehaviour;
            if (mb == null || c.gameObject._isAsset) return;
            if (_deferDepth > 0) _deferred.Add(mb);
            else if (c.gameObject.activeInHierarchy) Wake(mb);
        }

        static void EndDefer()
        {
            if (--_deferDepth > 0) return;
            var list = _deferred.ToArray();
            _deferred.Clear();
            foreach (var mb in list)
                if (!mb._destroyed && mb.gameObject.activeInHierarchy) Wake(mb);
        }

        static void Wake(MonoBehaviour mb)
        {
            if (mb._awoken || mb._destroyed) return;
            mb._awoken = true;
            Send(mb, "Awake");
            if (mb.enabled && !mb._destroyed && mb.gameObject.activeInHierarchy) Enable(mb);
        }

        static void Enable(MonoBehaviour mb)
        {
            if (mb._onEnableCalled) return;
            mb._onEnableCalled = true;
            Send(mb, "OnEnable");
        }

        static void Disable(MonoBehaviour mb)
        {
            if (!mb._onEnableCalled) return;
            mb._onEnableCalled = false;
            Send(mb, "OnDisable");
        }

        internal static void ActiveChanged(GameObject go, bool nowActive)
        {
            if (go._isAsset || !go._activeSelf) return;
            foreach (var c in go._components.ToArray())
            {
                var mb = c as MonoBehaviour;
                if (mb == null || mb._destroyed) continue;
                if (nowActive)
                {
                    if (!mb._awoken) { if (_deferDepth == 0) Wake(mb); }
                    else if (mb.enabled) Enable(mb);
                }
                else
                {
                    Disable(mb);
                    StopCoroutines(mb, co => true);
                }
            }
            foreach (Transform child in go.transform) ActiveChanged(child.gameObject, nowActive);
        }

        internal static void EnabledChanged(Behaviour b)
        {
            var mb = b as MonoBehaviour;
            if (mb == null || !mb._awoken || !mb.gameObject.activeInHierarchy) return;
            if (mb.enabled) Enable(mb); else Disable(mb);
        }

        // ---- the frame loop -----------------------------------------------------------------

        /// <summary>Runs one frame of game time.</summary>
        public static void Frame() { Frame(FrameLength); }
        public static void Frame(float length)
        {
            Time.frameCount++;
            Time.deltaTime = length * Time.timeScale;
            Time.time += Time.deltaTime;
            var posted = _posted.ToArray();
            _posted.Clear();
            foreach (var action in posted)
            {
                try { action(); }
                catch (Exception e) { LogException(e); }
            }
            var live = Behaviours(true);
            foreach (var mb in live)
                if (!mb._started && mb._awoken && !mb._destroyed && mb.isActiveAndEnabled)
                {
                    mb._started = true;
                    var routine = Send(mb, "Start") as IEnumerator;
                    if (routine != null) StartCoroutine(mb, routine, null);
                }
            float frameDelta = Time.deltaTime;
            Time.deltaTime = Time.fixedDeltaTime;
            // During these steps Time.deltaTime reads fixedDeltaTime, as in Unity, but Time.time
            // stays at the frame's time, whereas in Unity Time.time inside FixedUpdate gives the
            // fixed-step time.
            for (_fixedTime += frameDelta; _fixedTime >= Time.fixedDeltaTime; _fixedTime -= Time.fixedDeltaTime)
                SendToStarted(live, "FixedUpdate");
            Time.deltaTime = frameDelta;
            SendToStarted(live, "Update");
            RunCoroutines();
            SendToStarted(live, "LateUpdate");
            foreach (var pair in _toDestroy.ToArray())
                if (pair.Key <= Time.time) { _toDestroy.Remove(pair); DestroyNow(pair.Value); }
            if (_pendingLevel >= 0)
            {
                int level = _pendingLevel;
                _pendingLevel = -1;
                DoLoadLevel(level, true);
            }
        }

        static void SendToStarted(List<MonoBehaviour> behaviours, string message)
        {
            foreach (var mb in behaviours)
                if (mb._started && !mb._destroyed && Method(mb.GetType(), message, 0) != null && mb.isActiveAndEnabled) Send(mb, message);
        }

        /// <summary>Runs frames until the given seconds of game time have passed.</summary>
        public static void Run(float seconds)
        {
            float end = Time.time + seconds;
            while (Time.time < end - 1e-4f) Frame();
        }

        static List<MonoBehaviour> Behaviours(bool activeOnly)
        {
            var list = new List<MonoBehaviour>();
            foreach (var go in LiveObjects())
                if (!activeOnly || go.activeInHierarchy)
                    foreach (var c in go._components) if (c is MonoBehaviour && !c._destroyed) list.Add((MonoBehaviour)c);
            return list;
        }

        // ---- messages -----------------------------------------------------------------------

        static MethodInfo Method(Type type, string name, int parameters)
        {
            var key = (type, name, parameters);
            MethodInfo m;
            if (_methods.TryGetValue(key, out m)) return m;
            for (Type t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethods(Members).FirstOrDefault(x => x.Name == name && x.GetParameters().Length == parameters);
            return _methods[key] = m;
        }

        internal static object Send(MonoBehaviour mb, string message, params object[] args)
        {
            var m = Method(mb.GetType(), message, args.Length) ?? (args.Length > 0 ? Method(mb.GetType(), message, 0) : null);
            if (m == null || mb._destroyed) return null;
            return Invoke(mb, m, m.GetParameters().Length == 0 ? new object[0] : args);
        }

        internal static bool SendMessage(MonoBehaviour mb, string name, object value)
        {
            var m = Method(mb.GetType(), name, 1) ?? Method(mb.GetType(), name, 0);
            if (m == null) return false;
            Invoke(mb, m, m.GetParameters().Length == 0 ? new object[0] : new[] { value });
            return true;
        }

        internal static object Call(MonoBehaviour mb, string name, object[] args)
        {
            var m = Method(mb.GetType(), name, args.Length);
            if (m == null) { Debug.LogError("Method " + name + " not found on " + mb.GetType().Name); return null; }
            return Invoke(mb, m, args);
        }

        static object Invoke(object target, MethodInfo m, object[] args)
        {
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e) { LogException(e.InnerException); return null; }
        }

        public static void LogException(Exception e)
        {
            Errors.Add(e);
            var frames = (e.StackTrace ?? "").Split('\n').Where(l => !l.Contains(" System.") && !l.Contains("InvokeStub_")).Take(4);
            Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + string.Join("\n", frames));
        }

        // ---- coroutines ---------------------------------------------------------------------

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            var co = new Coroutine { _owner = owner, _routine = routine, _methodName = methodName };
            if (routine == null) { co._done = true; return co; }
            _coroutines.Add(co);
            Step(co);
            return co;
        }

        static void Step(Coroutine co)
        {
            try
            {
                if (!co._routine.MoveNext()) { Finish(co); return; }
            }
            catch (Exception e) { LogException(e); Finish(co); return; }
            object current = co._routine.Current;
            int frame = Time.frameCount;
            float start = Time.time;
            if (current is WaitForSeconds)
            {
                float seconds = ((WaitForSeconds)current)._seconds;
                co._ready = () => Time.time >= start + seconds - 1e-5f;
            }
            else if (current is Coroutine)
            {
                var inner = (Coroutine)current;
                co._ready = () => inner._done;
            }
            else if (current is WWW)
            {
                var www = (WWW)current;
                co._ready = () => www.isDone;
            }
            else if (current is IEnumerator)
            {
                var inner = StartCoroutine(co._owner, (IEnumerator)current, null);
                co._ready = () => inner._done;
            }
            else co._ready = () => Time.frameCount > frame;
        }

        static void Finish(Coroutine co)
        {
            co._done = true;
            _coroutines.Remove(co);
        }

        static void RunCoroutines()
        {
            foreach (var co in _coroutines.ToArray())
            {
                if (co._done) continue;
                if (co._owner._destroyed) { Finish(co); continue; }
                if (co._ready()) Step(co);
            }
        }

        internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> which)
        {
            foreach (var co in _coroutines.ToArray())
                if (co._owner == (object)owner && which(co)) Finish(co);
        }

        // ---- destroy and instantiate --------------------------------------------------------

        internal static void Destroy(Object obj, float delay)
        {
            if (!ReferenceEquals(obj, null)) _toDestroy.Add(new KeyValuePair<float, Object>(Time.time + delay, obj));
        }

        internal static void DestroyNow(Object obj)
        {
            if (ReferenceEquals(obj, null) || obj._destroyed) return;
            var go = obj as GameObject;
            var c = obj as Component;
            if (go != null)
            {
                foreach (Transform child in go.transform) DestroyNow(child.gameObject);
                foreach (var comp in go._components.ToArray()) DestroyComponent(comp);
                if (go.transform.parent != null) go.transform.parent._children.Remove(go.transform);
                go._destroyed = true;
                _objects.Remove(go);
            }
            else if (c != null && !(c is Transform))
            {
                DestroyComponent(c);
                c.gameObject._components.Remove(c);
            }
            else obj._destroyed = true;
        }

        static void DestroyComponent(Component c)
        {
            var mb = c as MonoBehaviour;
            if (mb != null)
            {
                if (mb.gameObject.activeInHierarchy) Disable(mb);
                StopCoroutines(mb, co => true);
                if (mb._awoken) Send(mb, "OnDestroy");
            }
            c._destroyed = true;
        }

        internal static Object Instantiate(Object original)
        {
            var go = original as GameObject;
            var comp = original as Component;
            var map = new Dictionary<Object, Object>();
            _deferDepth++;
            try
            {
                var copy = Copy(go ?? comp.gameObject, null, map);
                copy.name += "(Clone)";
                foreach (var pair in map.ToArray())
                    if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, map);
            }
            finally { EndDefer(); }
            return map[original];
        }

        static GameObject Copy(GameObject src, Transform parent, Dictionary<Object, Object> map)
        {
            var dst = new GameObject(src.name);
            dst._activeSelf = src._activeSelf;
            dst.layer = src.layer;
            map[src] = dst;
            map[src.transform] = dst.transform;
            if (parent != null) dst.transform.SetParent(parent, false);
            dst.transform.localPosition = src.transform.localPosition;
            dst.transform.localRotation = src.transform.localRotation;
            dst.transform.localScale = src.transform.localScale;
            foreach (var c in src._components)
                if (!(c is Transform)) map[c] = dst.AddComponent(c.GetType());
            foreach (Transform child in src.transform) Copy(child.gameObject, dst.transform, map);
            return dst;
        }

        static void CopyFields(Object src, Object dst, Dictionary<Object, Object> map)
        {
            // Only public or SerializeField fields are copied, and the walk stops at
            // MonoBehaviour, Behaviour and Component, so auto-properties of built-in components
            // such as Renderer.enabled or AudioSource.clip keep their defaults in the copy, unlike
            // Unity's Instantiate, which copies them.
            for (Type t = src.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(Members))
                    if (IsSerialized(f)) f.SetValue(dst, Remap(f.GetValue(src), map));
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            var obj = value as Object;
            if (!ReferenceEquals(obj, null)) { Object mapped; return map.TryGetValue(obj, out mapped) ? mapped : obj; }
            var array = value as Array;
            if (array != null)
            {
                var copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++) copy.SetValue(Remap(array.GetValue(i), map), i);
                return copy;
            }
            var list = value as IList;
            if (list != null && value.GetType().IsGenericType)
            {
                var copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (var item in list) copy.Add(Remap(item, map));
                return copy;
            }
            return value;
        }
    }
}
