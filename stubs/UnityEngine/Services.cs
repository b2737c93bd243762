// Stand-in for Unity's services: Application (scene loads, quit, persistentDataPath),
// AsyncOperation, PlayerPrefs (saved to a file), Resources (host-registered assets, text assets,
// blank art placeholders), assets, Input, Event, KeyCode, Debug, and Host, the host-side calls
// that play the engine's part for the start program and the tests.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public enum RuntimePlatform { Android = 11 }

    public static class Application
    {
        static string dataPath = Path.Combine(Path.GetTempPath(), "unity-standin");
        public static string persistentDataPath
        {
            get { Directory.CreateDirectory(dataPath); return dataPath; }
            set { dataPath = value; PlayerPrefs.Reload(); }
        }
        public static RuntimePlatform platform => RuntimePlatform.Android;
        public static int loadedLevel { get; private set; }
        public static string loadedLevelName { get; private set; } = "";
        public static bool quitRequested { get; internal set; }

        // The scene changes at the end of the frame; the host then builds the next scene.
        public static void LoadLevel(int index) => Request(index, "");
        public static void LoadLevel(string name) => Request(-1, name);
        static void Request(int index, string name) => Engine.pendingLoad = () => Loaded(index, name);
        internal static void Loaded(int index, string name)
        {
            loadedLevel = index;
            loadedLevelName = name;
            Host.SceneLoads++;
        }
        public static AsyncOperation LoadLevelAsync(int index) => new AsyncOperation(index);
        public static void Quit() => quitRequested = true;
        internal static void Reset()
        {
            loadedLevel = 0;
            loadedLevelName = "";
            quitRequested = false;
        }
    }

    public class AsyncOperation
    {
        readonly int scene;
        bool allow = true, loaded;
        internal AsyncOperation(int scene)
        {
            this.scene = scene;
            Engine.pendingLoad = Load;
        }
        void Load()
        {
            loaded = true;
            Application.Loaded(scene, "");
        }
        public float progress => loaded ? 1 : 0.9f;
        // While activation is held back the scene waits; it loads at the end of the frame in
        // which this is set true.
        public bool allowSceneActivation
        {
            get => allow;
            set
            {
                allow = value;
                if (!loaded) Engine.pendingLoad = value ? Load : null;
            }
        }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, JsonElement> values;
        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
        static Dictionary<string, JsonElement> Values
        {
            get
            {
                if (values != null) return values;
                return values = File.Exists(FilePath)
                    ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FilePath))
                    : new Dictionary<string, JsonElement>();
            }
        }
        internal static void Reload() => values = null;

        public static void SetString(string key, string value) => Values[key] = JsonSerializer.SerializeToElement(value);
        public static void SetInt(string key, int value) => Values[key] = JsonSerializer.SerializeToElement(value);
        public static string GetString(string key) =>
            Values.TryGetValue(key, out var v) && v.ValueKind == JsonValueKind.String ? v.GetString() : "";
        public static int GetInt(string key) =>
            Values.TryGetValue(key, out var v) && v.ValueKind == JsonValueKind.Number ? v.GetInt32() : 0;
        public static void DeleteKey(string key) => Values.Remove(key);
        public static void Save() => File.WriteAllText(FilePath, JsonSerializer.Serialize(Values));
    }

    public class TextAsset : Object
    {
        public string text { get; }
        public TextAsset(string text) { this.text = text; }
    }
    public class Sprite : Object { }
    public class Texture : Object { }
    public class AudioClip : Object { }

    public static class Resources
    {
        internal static readonly Dictionary<string, Object> registered = new Dictionary<string, Object>();
        static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();

        public static Object Load(string path) => Load(path, typeof(Object));
        public static Object Load(string path, Type type)
        {
            if (registered.TryGetValue(path, out var asset))
                return type.IsInstanceOfType(asset) ? asset : null;
            // The scripts load sounds untyped and cast them: the Audio folder holds clips.
            if (type == typeof(Object) && path.StartsWith("Audio/")) type = typeof(AudioClip);
            string key = type.Name + ":" + path;
            if (cache.TryGetValue(key, out var found)) return found;
            foreach (var ext in new[] { ".json", ".txt" })
            {
                string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ext);
                if (File.Exists(file) && type.IsAssignableFrom(typeof(TextAsset)))
                    return cache[key] = new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) };
            }
            // Missing art is a blank placeholder named after the path.
            if (type == typeof(Sprite) || type == typeof(Texture) || type == typeof(AudioClip))
            {
                var blank = (Object)Activator.CreateInstance(type);
                blank.name = path.Substring(path.LastIndexOf('/') + 1);
                return cache[key] = blank;
            }
            return null;
        }
        public static void UnloadUnusedAssets() { }
    }

    public enum EventType { KeyDown = 4, KeyUp = 5 }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Return = 13, Escape = 27, V = 118,
        UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276,
        Menu = 319, JoystickButton0 = 330, JoystickButton1 = 331,
    }

    public class Event
    {
        public static Event current { get; internal set; }
        public EventType type { get; internal set; }
        public KeyCode keyCode { get; internal set; }
        public bool isKey => type == EventType.KeyDown || type == EventType.KeyUp;
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        public static bool GetKey(KeyCode key) => held.Contains(key);
    }

    public static class Debug
    {
        public static void Log(object message) { if (Host.Verbose) Console.WriteLine(message); }
    }

    // The host's side of the engine: what a scene file, the physics engine, animation clips and
    // the player loop do in Unity, called by the start program and the tests.
    public static class Host
    {
        public static bool Verbose = true;
        public static int SceneLoads;
        public static readonly List<Exception> Errors = new List<Exception>();
        public static readonly List<string> Sounds = new List<string>();

        public static void Step(float seconds = 1 / 60f) => Engine.Step(seconds);
        public static void Run(float seconds, float frame = 1 / 60f)
        {
            for (float t = 0; t < seconds - 1e-6f; t += frame) Engine.Step(frame);
        }
        public static void Key(KeyCode key, EventType type) => Engine.SendKey(key, type);
        public static void Press(KeyCode key)
        {
            Engine.SendKey(key, EventType.KeyDown);
            Engine.SendKey(key, EventType.KeyUp);
        }
        // A prefab asset: built by the host, never part of the scene, cloned by Instantiate.
        public static GameObject Prefab(string path)
        {
            var go = new GameObject(path.Substring(path.LastIndexOf('/') + 1), false) { asset = true };
            Resources.registered[path] = go;
            return go;
        }
        // Trigger messages go to both sides of a contact, as the physics engine sends them: only
        // between active objects whose colliders are enabled.
        public static bool Touch(GameObject a, GameObject b, string message = "OnTriggerEnter2D")
        {
            Collider2D ca = a.GetComponent<Collider2D>(), cb = b.GetComponent<Collider2D>();
            if (ca == null || cb == null || !ca.isActiveAndEnabled || !cb.isActiveAndEnabled) return false;
            a.SendMessage(message, cb);
            b.SendMessage(message, ca);
            return true;
        }
        internal static void Fail(Exception e)
        {
            Errors.Add(e);
            if (Verbose) Console.WriteLine(e);
        }
        // A fresh process: no objects, assets, time, keys or selection; PlayerPrefs re-read.
        public static void Reset()
        {
            Engine.Reset();
            Resources.registered.Clear();
            Application.Reset();
            PlayerPrefs.Reload();
            EventSystems.EventSystem.current.Reset();
            AndroidJavaObject.Calls.Clear();
            Time.timeScale = 1;
            Time.scaledTime = Time.unscaledTime = 0;
            Errors.Clear();
            Sounds.Clear();
            SceneLoads = 0;
        }
    }
}
