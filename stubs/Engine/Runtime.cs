// Part of the Unity engine stand-in (see README): game time, coroutines and their yield
// instructions, scenes, Application, PlayerPrefs kept in a file of the save folder, Resources
// read from the Resources/ folder, Debug printing to standard output, and the script attributes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        /// <summary>
        /// The value set is ignored in this stub, so the fixed step always stays
        /// EngineHost.FrameStep; in Unity, setting fixedDeltaTime changes the interval between
        /// fixed updates.
        /// </summary>
        public static float fixedDeltaTime { get { return EngineHost.FrameStep; } set { } }
        public static float timeScale = 1f;
        public static int frameCount { get; private set; }
        /// <summary>
        /// This stub counts only the game-time steps given to Advance, unlike Unity, where
        /// realtimeSinceStartup measures wall-clock time since startup.
        /// </summary>
        public static float realtimeSinceStartup { get { return unscaledTime; } }
        public static float timeSinceLevelLoad { get { return time - levelLoadTime; } }
        static float levelLoadTime;

        internal static void Reset() { time = 0f; unscaledTime = 0f; frameCount = 0; timeScale = 1f; deltaTime = EngineHost.FrameStep; unscaledDeltaTime = EngineHost.FrameStep; }
        internal static void LevelLoaded() { levelLoadTime = time; }
        internal static void Advance(float step)
        {
            unscaledDeltaTime = step;
            deltaTime = step * timeScale;
            unscaledTime += step;
            time += deltaTime;
            frameCount++;
        }
    }

    public class YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public sealed class WaitForFixedUpdate : YieldInstruction { }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
        /// <summary>
        /// Progress here is only 0 or 1, unlike Unity, which also reports intermediate loading
        /// progress.
        /// </summary>
        public float progress { get { return isDone ? 1f : 0f; } }
        /// <summary>
        /// This flag is stored but never read in this stub; in Unity, setting it false keeps a
        /// loaded scene from activating.
        /// </summary>
        public bool allowSceneActivation { get; set; } = true;
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        object waitingOn;
        float waitUntil;
        internal bool done;
        internal string methodName;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; stack.Push(routine); }
        internal bool Holds(IEnumerator routine) { return stack.Contains(routine); }

        bool Waiting(bool fixedPhase)
        {
            switch (waitingOn)
            {
                case null: return fixedPhase;
                case WaitForSeconds _: return fixedPhase || Time.time + 1e-5f < waitUntil;
                case WaitForFixedUpdate _: return !fixedPhase;
                case Coroutine c: return fixedPhase || !c.done;
                case AsyncOperation a: return fixedPhase || !a.isDone;
                case WWW w: return fixedPhase || !w.isDone;
                default: return fixedPhase;
            }
        }

        internal void Step(bool fixedPhase)
        {
            if (done || Waiting(fixedPhase)) return;
            waitingOn = null;
            while (stack.Count > 0)
            {
                IEnumerator top = stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception ex) { EngineHost.LogException(ex); done = true; return; }
                if (done) return;
                if (!more) { stack.Pop(); continue; }
                object y = top.Current;
                if (y is IEnumerator nested) { stack.Push(nested); continue; }
                waitingOn = y;
                if (y is WaitForSeconds ws) waitUntil = Time.time + ws.seconds;
                return;
            }
            done = true;
        }
    }

    public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer, LinuxEditor }

    public static class Application
    {
        /// <summary>
        /// Fixed at Android and writable in this stub, unlike Unity, where platform is read-only
        /// and reports the platform the game runs on.
        /// </summary>
        public static RuntimePlatform platform = RuntimePlatform.Android;
        public static string persistentDataPath { get { Directory.CreateDirectory(EngineHost.SaveFolder); return Path.GetFullPath(EngineHost.SaveFolder); } }
        public static string dataPath { get { return Path.GetFullPath(EngineHost.ResourcesFolder); } }
        public static bool isPlaying { get { return true; } }
        public static bool quitRequested { get; private set; }
        public static string loadedLevelName { get { return SceneManager.GetActiveScene().name; } }
        public static int loadedLevel { get { return SceneManager.GetActiveScene().buildIndex; } }
        /// <summary>
        /// Quit only sets quitRequested and logs a line here, unlike a Unity player, which closes
        /// the application.
        /// </summary>
        public static void Quit() { quitRequested = true; Debug.Log("Application.Quit"); }
        public static void LoadLevel(int index) { SceneManager.LoadScene(index); }
        public static void LoadLevel(string name) { SceneManager.LoadScene(name); }
        /// <summary>
        /// The URL is only logged here; Unity opens it in the system's browser or handler.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;
        /// <summary>
        /// Prefs are kept as escaped, tab-separated lines in a text file in the save folder, unlike
        /// Unity, which stores them in the platform's own preference store.
        /// </summary>
        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

        /// <summary>Forgets the values read, so the next read takes them from the save folder (stand-in only).</summary>
        public static void Reload() { values = null; }

        static Dictionary<string, string> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, string>();
                if (File.Exists(FilePath))
                    foreach (string line in File.ReadAllLines(FilePath))
                    {
                        int tab = line.IndexOf('\t');
                        if (tab > 0) values[Uri.UnescapeDataString(line.Substring(0, tab))] = Uri.UnescapeDataString(line.Substring(tab + 1));
                    }
                return values;
            }
        }

        static void Set(string key, string value)
        {
            Values[key] = value;
            // Each Set writes the whole file at once, unlike Unity, which writes preferences to
            // disk on Save or when the application quits.
            Save();
        }

        public static void Save()
        {
            File.WriteAllLines(FilePath, Values.Select(kv => Uri.EscapeDataString(kv.Key) + "\t" + Uri.EscapeDataString(kv.Value)));
        }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void DeleteKey(string key) { if (Values.Remove(key)) Save(); }
        public static void DeleteAll() { Values.Clear(); Save(); }
        public static void SetInt(string key, int value) { Set(key, "i" + value); }
        public static void SetFloat(string key, float value) { Set(key, "f" + value.ToString("R", System.Globalization.CultureInfo.InvariantCulture)); }
        public static void SetString(string key, string value) { Set(key, "s" + value); }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue)
        {
            string v;
            return Values.TryGetValue(key, out v) && v.StartsWith("i") ? int.Parse(v.Substring(1)) : defaultValue;
        }
        public static float GetFloat(string key) { return GetFloat(key, 0f); }
        public static float GetFloat(string key, float defaultValue)
        {
            string v;
            return Values.TryGetValue(key, out v) && v.StartsWith("f") ? float.Parse(v.Substring(1), System.Globalization.CultureInfo.InvariantCulture) : defaultValue;
        }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue)
        {
            string v;
            return Values.TryGetValue(key, out v) && v.StartsWith("s") ? v.Substring(1) : defaultValue;
        }
    }

    public class TextAsset : Object
    {
        readonly string content;
        readonly byte[] data;
        public TextAsset() : this("") { }
        public TextAsset(string text) { content = text; data = System.Text.Encoding.UTF8.GetBytes(text); }
        internal TextAsset(byte[] bytes) { data = bytes; content = System.Text.Encoding.UTF8.GetString(bytes); }
        public string text { get { return content; } }
        public byte[] bytes { get { return data; } }
    }

    public static class Resources
    {
        static readonly string[] textEndings = { ".txt", ".json", ".xml", ".bytes", ".csv", "" };

        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static Object Load(string path, Type type)
        {
            if (type == typeof(TextAsset) || type == typeof(Object))
            {
                foreach (string ending in textEndings)
                {
                    string file = Path.Combine(EngineHost.ResourcesFolder, path + ending);
                    if (File.Exists(file)) return new TextAsset(File.ReadAllBytes(file)) { name = Path.GetFileName(path) };
                }
                if (type == typeof(TextAsset)) return null;
            }
            Func<GameObject> make;
            if (EngineHost.Prefabs.TryGetValue(path, out make))
            {
                GameObject prefab = EngineHost.BuildAsset(make);
                if (type == typeof(Object) || type == typeof(GameObject)) return prefab;
                return prefab.GetComponent(type);
            }
            if (type == typeof(Object) || type == typeof(GameObject))
                return EngineHost.BuildAsset(() => new GameObject(Path.GetFileName(path)));
            if (typeof(Component).IsAssignableFrom(type))
                return EngineHost.BuildAsset(() => new GameObject(Path.GetFileName(path))).AddComponent(type);
            var asset = (Object)Activator.CreateInstance(type);
            asset.name = Path.GetFileName(path);
            return asset;
        }
        /// <summary>
        /// Always an empty array in this stub, unlike Unity, which returns every asset found at the
        /// path.
        /// </summary>
        public static T[] LoadAll<T>(string path) where T : Object { return new T[0]; }
        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDone = true }; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void Log(object message, Object context) { Log(message); }
        public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
        public static void LogWarning(object message, Object context) { LogWarning(message); }
        public static void LogError(object message) { EngineHost.Errors.Add(message + ""); Console.WriteLine("Error: " + message); }
        public static void LogError(object message, Object context) { LogError(message); }
        public static void LogException(Exception exception) { EngineHost.LogException(exception); }
        public static void LogFormat(string format, params object[] args) { Log(string.Format(format, args)); }
        /// <summary>
        /// The DrawRay, DrawLine and Break methods do nothing in this stub, unlike the Unity
        /// editor, which draws gizmo lines in the Scene view and pauses play for Break.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration) { }
        public static void DrawLine(Vector3 start, Vector3 end) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }
        public static void Break() { }
    }

    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0, m_Type1;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
        public RequireComponent(Type requiredComponent, Type requiredComponent2) { m_Type0 = requiredComponent; m_Type1 = requiredComponent2; }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
        public bool IsValid() { return buildIndex >= 0; }
    }

    public enum LoadSceneMode { Single, Additive }

    public static class SceneManager
    {
        public static Scene GetActiveScene()
        {
            int i = EngineHost.ActiveSceneIndex;
            return new Scene { buildIndex = i, name = i >= 0 && i < EngineHost.Scenes.Count ? EngineHost.Scenes[i].name : "" };
        }
        public static int sceneCountInBuildSettings { get { return EngineHost.Scenes.Count; } }
        public static void LoadScene(int sceneBuildIndex) { EngineHost.RequestScene(sceneBuildIndex); }
        public static void LoadScene(string sceneName) { EngineHost.RequestScene(sceneName); }
        /// <summary>
        /// The mode is ignored, so Additive also replaces the active scene here, unlike Unity,
        /// where Additive loads the scene alongside those already open.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode) { LoadScene(sceneBuildIndex); }
        public static void LoadScene(string sceneName, LoadSceneMode mode) { LoadScene(sceneName); }
        /// <summary>
        /// The returned operation starts as not done, and this method does not mark it done, unlike
        /// Unity, where the operation finishes once the scene has loaded.
        /// </summary>
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) { LoadScene(sceneBuildIndex); return new AsyncOperation(); }
        public static AsyncOperation LoadSceneAsync(string sceneName) { LoadScene(sceneName); return new AsyncOperation(); }
    }
}
