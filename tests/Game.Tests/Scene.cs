using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The host's part for the tests: a fresh engine, save folder and statics per test, the data
// tables loaded once per process as the game does, objects built by path, frames and keys.
static class Scene
{
    static readonly Dictionary<string, GameObject> made = new Dictionary<string, GameObject>();
    static readonly List<(FieldInfo field, object value)> statics = typeof(ReadJsonFile).Assembly.GetTypes()
        .Where(t => t != typeof(GameConfigure) && t != typeof(ReadJsonFile) && !t.IsGenericTypeDefinition)
        .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
        .Where(f => !f.IsLiteral && !f.IsInitOnly)
        .Select(f => (f, f.GetValue(null))).ToList();

    // Statics survive a scene change, as in Unity: each test starts from a new process's values.
    public static void New()
    {
        Host.Reset();
        Host.Verbose = false;
        made.Clear();
        foreach (var (field, value) in statics) field.SetValue(null, value);
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
        UnityEngine.Random.InitState(7);
    }

    // The eight tables, loaded once per process through ReadJsonFile as the first scene does.
    public static void Tables()
    {
        if (GameConfigure.playerData.dic.Count > 0) return;
        new GameObject("Tables").AddComponent<ReadJsonFile>();
        Frames(0);
        New();
    }

    // A new process after a first launch: the tables loaded and the save that ReadJsonFile seeds,
    // changed by the given key/value pairs.
    public static void Launch(params string[] save)
    {
        New();
        Tables();
        foreach (var (key, value) in new[] { ("plane1", "100101"), ("plane2", "0"), ("plane3", "0"), ("fightplane", "100101"),
            ("gold", "0"), ("bomb", "0"), ("level", "0"), ("passcount", "0"), ("firstlogin", "1") })
            PlayerPrefs.SetString(key, value);
        Save(save);
    }
    public static void Save(params string[] save)
    {
        for (int i = 0; i < save.Length; i += 2) PlayerPrefs.SetString(save[i], save[i + 1]);
    }

    // The object at a slash path, made with its missing parents.
    public static GameObject Obj(string path)
    {
        if (made.TryGetValue(path, out var go) && go != null) return go;
        int cut = path.LastIndexOf('/');
        go = new GameObject(path.Substring(cut + 1));
        if (cut > 0) go.transform.parent = Obj(path.Substring(0, cut)).transform;
        return made[path] = go;
    }
    public static T Add<T>(string path) where T : Component => Obj(path).AddComponent<T>();
    // A focusable button, as the scenes hold them: OnButtonSelect, and a Hand image as child 0.
    public static Button Btn(string path)
    {
        Obj(path).AddComponent<OnButtonSelect>();
        Add<Image>(path + "/Hand").enabled = false;
        return Obj(path).AddComponent<Button>();
    }
    public static Button[] Btns(string parent, params string[] names) => names.Select(n => Btn(parent + "/" + n)).ToArray();
    public static GameObject Hidden(string path)
    {
        var go = Obj(path);
        go.transform.localScale = Vector3.zero;
        return go;
    }
    // A script whose fields are set before its Awake, as a scene file sets them.
    public static T Script<T>(string path, Action<T> init) where T : Component
    {
        var go = Obj(path);
        go.SetActive(false);
        var script = go.AddComponent<T>();
        init(script);
        go.SetActive(true);
        return script;
    }
    public static GameObject Child(GameObject parent, string name)
    {
        var go = new GameObject(name);
        go.transform.parent = parent.transform;
        return go;
    }

    // Runs frames of 1/60 s (at least one) and fails on any script exception.
    public static void Frames(float seconds)
    {
        Host.Step();
        Host.Run(seconds - 1 / 60f);
        if (Host.Errors.Count > 0) throw new Exception("script error", Host.Errors[0]);
    }
    public static void Press(KeyCode key)
    {
        Host.Press(key);
        if (Host.Errors.Count > 0) throw new Exception("script error", Host.Errors[0]);
    }
    public static GameObject Selected => UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject;
}
