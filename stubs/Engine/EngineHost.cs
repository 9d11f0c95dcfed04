// Part of the Unity engine stand-in (see README): the player loop that the Unity player runs.
// It keeps the live objects, calls the scripts' messages by name (Awake, OnEnable, Start, Update,
// FixedUpdate, LateUpdate, OnDisable, OnDestroy), runs coroutines and Invoke on game time,
// destroys objects at the end of the frame and loads the host's scenes. Not a Unity API: the
// start program (host/) drives it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class SceneDef
    {
        public string name;
        public Action build;
        public SceneDef(string name, Action build) { this.name = name; this.build = build; }
    }

    public static class EngineHost
    {
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        static readonly List<GameObject> live = new List<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
        static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
        static readonly List<MonoBehaviour> pendingAwake = new List<MonoBehaviour>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static int loading;
        static object pendingScene;

        /// <summary>The build's scene list, index by index.</summary>
        public static readonly List<SceneDef> Scenes = new List<SceneDef>();
        /// <summary>Prefabs that Resources.Load hands out by path; others are blank placeholders.</summary>
        public static readonly Dictionary<string, Func<GameObject>> Prefabs = new Dictionary<string, Func<GameObject>>();
        /// <summary>Errors and exceptions logged since the start.</summary>
        public static readonly List<string> Errors = new List<string>();
        public static string SaveFolder = "save";
        public static string ResourcesFolder = "Resources";
        /// <summary>The local server that WWW and other network calls go to, whatever the URL's host.</summary>
        public static string NetworkServer = "http://127.0.0.1:8765";
        public static float FrameStep = 1f / 30f;
        public static bool BuildingAsset { get; private set; }
        public static int ActiveSceneIndex = -1;

        internal class InvokeEntry { public MonoBehaviour target; public string method; public float due; public float repeat; }

        /// <summary>Clears everything: a fresh player, as at the start of the program.</summary>
        public static void Reset()
        {
            // The previous run's objects end with it, so they compare equal to null afterwards.
            foreach (GameObject g in live) { foreach (Component c in g.components) c.destroyed = true; g.destroyed = true; }
            live.Clear(); coroutines.Clear(); invokes.Clear(); destroyQueue.Clear(); pendingAwake.Clear();
            Errors.Clear(); pendingScene = null; loading = 0; ActiveSceneIndex = -1;
            Time.Reset();
            PlayerPrefs.Reload();
        }

        public static void LoadFirstScene() { LoadSceneNow(0); }

        /// <summary>Builds a prefab: the objects made inside are assets, not live objects.</summary>
        public static GameObject BuildAsset(Func<GameObject> make)
        {
            bool was = BuildingAsset;
            BuildingAsset = true;
            try { return make(); } finally { BuildingAsset = was; }
        }

        internal static void Register(GameObject go) { if (!go.isAsset) live.Add(go); }
        internal static IEnumerable<GameObject> LiveObjects() { return live.Where(g => !g.destroyed).ToList(); }

        /// <summary>The live scripts that can receive messages (the engine's own components have none).</summary>
        static IEnumerable<MonoBehaviour> Behaviours()
        {
            return live.Where(g => !g.destroyed).SelectMany(g => g.components.OfType<MonoBehaviour>())
                .Where(mb => mb.GetType().Assembly != typeof(EngineHost).Assembly).ToList();
        }

        // ---- lifecycle ----
        internal static void ComponentAdded(Component c)
        {
            var mb = c as MonoBehaviour;
            if (mb == null || c.gameObject.isAsset) return;
            if (loading > 0) { pendingAwake.Add(mb); return; }
            if (c.gameObject.activeInHierarchy) Wake(mb);
        }

        static void Wake(MonoBehaviour mb)
        {
            if (!mb.awoken)
            {
                mb.awoken = true;
                Call(mb, "Awake");
            }
            if (mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy && !mb.onEnableCalled)
            {
                mb.onEnableCalled = true;
                Call(mb, "OnEnable");
            }
        }

        internal static void Activated(GameObject go)
        {
            if (go.isAsset || loading > 0) return;
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList()) Wake(mb);
        }

        internal static void Deactivated(GameObject go)
        {
            if (go.isAsset) return;
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
            {
                StopCoroutines(mb, c => true);
                if (mb.onEnableCalled) { mb.onEnableCalled = false; Call(mb, "OnDisable"); }
            }
        }

        internal static void EnabledChanged(MonoBehaviour mb, bool on)
        {
            if (mb.gameObject.isAsset || !mb.awoken) return;
            if (on && !mb.onEnableCalled) { mb.onEnableCalled = true; Call(mb, "OnEnable"); }
            if (!on && mb.onEnableCalled) { mb.onEnableCalled = false; Call(mb, "OnDisable"); }
        }

        // ---- messages ----
        internal static MethodInfo FindMethod(Type type, string name, int args)
        {
            var key = (type, name, args);
            MethodInfo m;
            if (methods.TryGetValue(key, out m)) return m;
            for (Type t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethods(All | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args && !x.IsGenericMethod);
            if (m == null && args == 0)
                for (Type t = type; t != null && m == null; t = t.BaseType)
                    m = t.GetMethods(All | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name && x.GetParameters().All(p => p.IsOptional));
            methods[key] = m;
            return m;
        }

        /// <summary>Calls a message by name; an IEnumerator result runs as a coroutine. Returns whether it exists.</summary>
        internal static bool Call(MonoBehaviour mb, string name, object arg = null, bool hasArg = false)
        {
            MethodInfo m = FindMethod(mb.GetType(), name, hasArg ? 1 : 0);
            if (m == null && hasArg) m = FindMethod(mb.GetType(), name, 0);
            if (m == null) return false;
            object[] args = m.GetParameters().Length == 0 ? null : m.GetParameters().Select(p => p.IsOptional && !hasArg ? p.DefaultValue : arg).ToArray();
            try
            {
                object result = m.Invoke(mb, args);
                if (result is IEnumerator e) StartCoroutine(mb, e);
            }
            catch (TargetInvocationException ex) { LogException(ex.InnerException ?? ex); }
            return true;
        }

        internal static bool CallMessage(MonoBehaviour mb, string name, object arg)
        {
            return Call(mb, name, arg, arg != null);
        }

        public static void LogException(Exception ex)
        {
            Errors.Add(ex.ToString());
            Console.WriteLine("Exception: " + ex.GetType().Name + ": " + ex.Message + "\n" + ex.StackTrace);
        }

        // ---- the frame ----
        /// <summary>Runs one frame of the player loop.</summary>
        public static void Frame()
        {
            foreach (MonoBehaviour mb in Behaviours())
                if (!mb.started && mb.awoken && mb.isActiveAndEnabled && !mb.destroyed)
                {
                    mb.started = true;
                    Call(mb, "Start");
                }
            // FixedUpdate runs exactly once per frame, just before Physics.Step, with no catch-up
            // loop; Unity instead runs it zero or more times a frame to keep pace with
            // fixedDeltaTime, so a script here always sees one fixed step per frame whatever the
            // frame's length.
            foreach (MonoBehaviour mb in Behaviours()) if (mb.isActiveAndEnabled && mb.started && !mb.destroyed) Call(mb, "FixedUpdate");
            Physics.Step();
            RunCoroutines(true);
            foreach (MonoBehaviour mb in Behaviours()) if (mb.isActiveAndEnabled && mb.started && !mb.destroyed) Call(mb, "Update");
            RunInvokes();
            RunCoroutines(false);
            foreach (MonoBehaviour mb in Behaviours()) if (mb.isActiveAndEnabled && mb.started && !mb.destroyed) Call(mb, "LateUpdate");
            foreach (var d in destroyQueue.ToList())
                if (Time.time >= d.Value) { destroyQueue.Remove(d); DestroyNow(d.Key); }
            if (pendingScene != null)
            {
                object s = pendingScene;
                pendingScene = null;
                LoadSceneNow(s is int i ? i : Scenes.FindIndex(x => x.name == (string)s));
            }
            // Each frame hands Time.Advance the fixed FrameStep instead of measured real time,
            // unlike Unity, where a frame's deltaTime follows how long the frame really took; with
            // the default 1/30, thirty frames make one second of game time.
            Time.Advance(FrameStep);
        }

        /// <summary>Runs frames until the given seconds of game time have passed (or of real frames, when time stands still).</summary>
        public static void Wait(float seconds)
        {
            float end = Time.time + seconds;
            int frames = (int)Math.Ceiling(seconds / FrameStep) * 4 + 1;
            while (Time.time < end && frames-- > 0) Frame();
        }

        // ---- scenes ----
        internal static void RequestScene(object scene)
        {
            if (scene is string n && Scenes.FindIndex(x => x.name == n) < 0) { Debug.LogError("Scene '" + n + "' couldn't be loaded: not in the build's scene list"); return; }
            if (scene is int i && (i < 0 || i >= Scenes.Count)) { Debug.LogError("Scene with build index " + i + " couldn't be loaded: not in the build's scene list"); return; }
            pendingScene = scene;
        }

        static void LoadSceneNow(int index)
        {
            foreach (GameObject root in LiveObjects().Where(g => g.transform.parent == null && !g.keepOnLoad).ToList()) DestroyNow(root);
            live.RemoveAll(g => g.destroyed);
            ActiveSceneIndex = index;
            Time.LevelLoaded();
            loading++;
            try { Scenes[index].build(); }
            catch (Exception ex) { LogException(ex); }
            finally { loading--; }
            var woken = pendingAwake.ToList();
            pendingAwake.Clear();
            foreach (MonoBehaviour mb in woken) if (!mb.destroyed && mb.gameObject.activeInHierarchy) Wake(mb);
        }

        // ---- destroy ----
        internal static void QueueDestroy(Object obj, float t) { destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + t)); }

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                foreach (Transform t in go.transform.SelfAndDescendants().Reverse().ToList())
                {
                    bool active = t.gameObject.activeInHierarchy;
                    foreach (Component c in t.gameObject.components.ToList()) DestroyComponent(c, active);
                    t.gameObject.destroyed = true;
                }
                go.transform.parent?.children.Remove(go.transform);
                live.RemoveAll(g => g.destroyed);
            }
            else if (obj is Component c)
            {
                if (c is Transform) { DestroyNow(c.gameObject); return; }
                DestroyComponent(c, c.gameObject.activeInHierarchy);
                c.gameObject.components.Remove(c);
            }
            else obj.destroyed = true;
        }

        static void DestroyComponent(Component c, bool active)
        {
            if (c is MonoBehaviour mb && !c.gameObject.isAsset)
            {
                StopCoroutines(mb, x => true);
                invokes.RemoveAll(x => x.target == mb);
                if (mb.onEnableCalled) { mb.onEnableCalled = false; Call(mb, "OnDisable"); }
                if (mb.awoken) Call(mb, "OnDestroy");
            }
            c.destroyed = true;
        }

        // ---- coroutines ----
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) return null;
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var co = new Coroutine(owner, routine);
            coroutines.Add(co);
            co.Step(false);
            return co;
        }

        internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> which)
        {
            foreach (Coroutine c in coroutines.Where(c => c.owner == owner && which(c)).ToList()) { c.done = true; coroutines.Remove(c); }
        }

        static void RunCoroutines(bool fixedPhase)
        {
            foreach (Coroutine c in coroutines.ToList())
            {
                if (c.done || c.owner.destroyed) { coroutines.Remove(c); continue; }
                c.Step(fixedPhase);
                if (c.done) coroutines.Remove(c);
            }
        }

        // ---- invoke ----
        internal static void AddInvoke(MonoBehaviour mb, string method, float time, float repeat)
        {
            invokes.Add(new InvokeEntry { target = mb, method = method, due = Time.time + time, repeat = repeat });
        }
        internal static void CancelInvoke(MonoBehaviour mb, string method) { invokes.RemoveAll(x => x.target == mb && (method == null || x.method == method)); }
        internal static bool IsInvoking(MonoBehaviour mb, string method) { return invokes.Any(x => x.target == mb && (method == null || x.method == method)); }

        static void RunInvokes()
        {
            foreach (InvokeEntry e in invokes.ToList())
            {
                if (e.target.destroyed) { invokes.Remove(e); continue; }
                if (Time.time + 1e-5f < e.due || !invokes.Contains(e)) continue;
                if (e.repeat < 0f) invokes.Remove(e);
                else e.due += Math.Max(e.repeat, FrameStep);
                if (!e.target.gameObject.activeInHierarchy && e.repeat >= 0f) continue;
                Call(e.target, e.method);
            }
        }

        // ---- Instantiate ----
        internal static Object Clone(Object original, Transform parent, Vector3? pos, Quaternion? rot, bool worldStays)
        {
            if ((object)original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject srcRoot = original as GameObject ?? (original as Component)?.gameObject;
            if (srcRoot == null)
            {
                Object copy = original.ShallowCopy();
                copy.name = original.name + "(Clone)";
                return copy;
            }
            var map = new Dictionary<object, object>();
            GameObject root = CloneTree(srcRoot, map);
            root.name = srcRoot.name + "(Clone)";
            if (parent != null) root.transform.SetParent(parent, worldStays && pos == null);
            if (pos != null) { root.transform.position = pos.Value; root.transform.rotation = rot.Value; }
            foreach (object o in map.Values) if (o is Component c && !(c is Transform)) Remap(c, map, 0);
            if (!root.isAsset && loading == 0)
                foreach (Transform t in root.transform.SelfAndDescendants().ToList())
                    if (t.gameObject.activeInHierarchy) Activated(t.gameObject);
            if (loading > 0) foreach (Transform t in root.transform.SelfAndDescendants()) pendingAwake.AddRange(t.gameObject.components.OfType<MonoBehaviour>());
            return original is GameObject ? root : (Object)map[original];
        }

        static GameObject CloneTree(GameObject src, Dictionary<object, object> map)
        {
            var go = new GameObject(src.name);
            map[src] = go;
            go.tag = src.tag;
            go.layer = src.layer;
            go.activeSelf_ = src.activeSelf_;
            if (src.transform is RectTransform srt)
            {
                var rt = (RectTransform)go.AddComponent(typeof(RectTransform));
                rt.anchoredPosition = srt.anchoredPosition; rt.sizeDelta = srt.sizeDelta; rt.anchorMin = srt.anchorMin;
                rt.anchorMax = srt.anchorMax; rt.pivot = srt.pivot;
            }
            go.transform.localPosition = src.transform.localPosition;
            go.transform.localRotation = src.transform.localRotation;
            go.transform.localScale = src.transform.localScale;
            map[src.transform] = go.transform;
            foreach (Component c in src.components.Where(c => !(c is Transform)))
            {
                var copy = (Component)c.ShallowCopy();
                copy.gameObject = go;
                if (copy is MonoBehaviour mb) { mb.awoken = false; mb.started = false; mb.onEnableCalled = false; }
                go.components.Add(copy);
                map[c] = copy;
            }
            foreach (Transform child in src.transform.children)
                CloneTree(child.gameObject, map).transform.SetParent(go.transform, false);
            return go;
        }

        static void Remap(object target, Dictionary<object, object> map, int depth)
        {
            for (Type t = target.GetType(); t != null && t != typeof(Component) && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.FieldType.IsPrimitive || f.FieldType.IsEnum || f.FieldType == typeof(string)) continue;
                    f.SetValue(target, RemapValue(f.GetValue(target), map, depth));
                }
        }

        static object RemapValue(object v, Dictionary<object, object> map, int depth)
        {
            if (v == null) return null;
            object mapped;
            if (map.TryGetValue(v, out mapped)) return mapped;
            if (v is Object) return v;
            if (v is Array a)
            {
                var copy = (Array)a.Clone();
                if (!a.GetType().GetElementType().IsPrimitive)
                    for (int i = 0; i < copy.Length; i++) copy.SetValue(RemapValue(copy.GetValue(i), map, depth + 1), i);
                return copy;
            }
            Type type = v.GetType();
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var list = (IList)Activator.CreateInstance(type);
                foreach (object item in (IList)v) list.Add(RemapValue(item, map, depth + 1));
                return list;
            }
            // Nested serializable objects are copied only four levels down; below that, the clone
            // shares the original's instance, whereas Unity's serializer goes ten levels deep.
            if (depth < 4 && type.IsClass && type.IsSerializable && !(v is Delegate) && type.Assembly != typeof(object).Assembly)
            {
                object copy = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(v, null);
                Remap(copy, map, depth + 1);
                return copy;
            }
            return v;
        }
    }
}
