// The start: plays the host's part for the first scene (the start screen). It builds the objects
// that ReadJsonFile, StartInterface and IGamePay look up, runs frames in real time, turns each
// KeyCode name read from standard input into a key press, and prints what the game does.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

static class Program
{
    /// <summary>
    /// Parenting through Transform.parent takes the new object off the scene roots and keeps its
    /// world position, which here is the origin.
    /// </summary>
    static GameObject Obj(string name, Transform parent = null)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.parent = parent;
        return go;
    }

    /// <summary>
    /// Builds a selectable button in this order: an OnButtonSelect, a child named Hand with an
    /// Image, then the Button. The Button is returned so the caller can put it into
    /// StartInterface's fields.
    /// </summary>
    static Button FocusButton(string name, Transform canvas)
    {
        var go = Obj(name, canvas);
        go.AddComponent<OnButtonSelect>();
        Obj("Hand", go.transform).AddComponent<Image>();
        return go.AddComponent<Button>();
    }

    static void Main()
    {
        // GAME_SAVE_DIR wins when it is set; otherwise the save goes in .tvshooter under the
        // user's home folder, fixed before any component is made.
        Application.persistentDataPath = Environment.GetEnvironmentVariable("GAME_SAVE_DIR")
            ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".tvshooter");
        Console.WriteLine("save folder: " + Application.persistentDataPath);
        // Read before the first frame runs the scene, so the report below describes the save as it
        // was found at launch.
        bool firstLaunch = PlayerPrefs.GetString("firstlogin") == "";

        // Scene 0, as its scene file would hold it.
        Obj("ReadJsonFile").AddComponent<ReadJsonFile>();
        var canvas = Obj("Canvas").transform;
        var bg = Obj("Bg", canvas);
        foreach (var pos in new[] { "LeftPos", "RightPos", "CenterPos" }) Obj(pos, bg.transform);
        var pay = Obj("IGamePay");
        // The AudioSource goes on first, so it already exists when IGamePay awakes, which happens
        // inside AddComponent on an active object.
        var music = pay.AddComponent<AudioSource>();
        pay.AddComponent<IGamePay>();
        // Its isPlaying is checked after every frame below, to report the moment the music stops.
        music.Play();
        var screenObj = Obj("StartInterface");
        screenObj.AddComponent<AudioSource>();
        var screen = screenObj.AddComponent<StartInterface>();
        // These fields are set after StartInterface has already awoken, so its Awake saw them
        // unset; its Start runs later, at a frame step.
        screen.startGame = FocusButton("StartButton", canvas);
        screen.exitButton = FocusButton("ExitButton", canvas);
        screen.iGamePay = pay;
        screen.lightAudio = Obj("LightAudio").AddComponent<AudioSource>();
        screen.pink = Obj("Pink", canvas);
        screen.green = Obj("Green", canvas);
        screen.yellow = Obj("Yellow", canvas);

        Host.Step();
        Console.WriteLine(firstLaunch ? "save: first launch, seeded" : "save: found");
        foreach (var key in new[] { "plane1", "plane2", "plane3", "fightplane", "gold", "bomb", "passcount" })
            Console.WriteLine($"  {key} = {PlayerPrefs.GetString(key)}");
        Console.WriteLine($"tables: zidan {GameConfigure.bulletData.dic.Count}, zhujiao {GameConfigure.playerData.dic.Count}, " +
            $"diren {GameConfigure.enemyData.dic.Count}, jineng {GameConfigure.skillData.dic.Count}, guanka {GameConfigure.levelData.dic.Count}, " +
            $"diaoluo {GameConfigure.dropData.dic.Count}, duihua {GameConfigure.talkData.dic.Count}, daodan {GameConfigure.dandohData.dic.Count}");

        var lines = new ConcurrentQueue<string>();
        bool inputEnded = false;
        // Console reads block, so a background thread feeds trimmed lines into a thread-safe
        // queue; as a background thread it does not keep the process alive once Main returns.
        new Thread(() =>
        {
            string line;
            while ((line = Console.In.ReadLine()) != null) lines.Enqueue(line.Trim());
            inputEnded = true;
        }) { IsBackground = true }.Start();

        // Keys come at least half a second of game time apart, the first one after a second, as a
        // person presses them; after input ends the game gets two more seconds.
        const float frame = 1 / 60f;
        float time = 0, nextKey = 1, endAt = float.MaxValue;
        GameObject focus = null;
        bool musicOn = music.isPlaying;
        int sounds = Host.Sounds.Count;
        while (time < endAt)
        {
            // A line waits in the queue until its key is due; a blank or unknown line does not
            // move nextKey, so the next line can be taken on the following frame.
            if (time >= nextKey && lines.TryDequeue(out var name))
            {
                if (Enum.TryParse(name, out KeyCode key) || int.TryParse(name, out var code) && (key = (KeyCode)code) != 0)
                {
                    Console.WriteLine("key: " + name);
                    Host.Press(key);
                    // Example: a key at 1.0 s makes the next one wait until 1.5 s.
                    nextKey = time + 0.5f;
                }
                else if (name != "") Console.WriteLine("unknown key: " + name);
            }
            // Set only once: with a key at 3.0 s and input ending at 3.2 s, endAt is max(3.2, 3.5)
            // + 2 = 5.5 s.
            if (inputEnded && lines.IsEmpty && endAt == float.MaxValue) endAt = Math.Max(time, nextKey) + 2;

            Host.Step(frame);
            time += frame;
            // Sleeping about one frame (16 ms after truncation) keeps game time close to real
            // time.
            Thread.Sleep((int)(frame * 1000));

            var selected = EventSystem.current.currentSelectedGameObject;
            // Prints only a change to a new selection, never a loss of focus.
            if (selected != focus && selected != null) Console.WriteLine("focus: " + selected.name);
            focus = selected;
            // Prints only the sounds added since the last frame, by skipping the count seen
            // before.
            foreach (var sound in Host.Sounds.Skip(sounds)) Console.WriteLine("sound: " + sound);
            sounds = Host.Sounds.Count;
            if (musicOn && !music.isPlaying) Console.WriteLine("music: off");
            musicOn = music.isPlaying;
            // The run ends on the first scene request, naming the level if a name is set,
            // otherwise its index.
            if (Host.SceneLoads > 0)
            {
                Console.WriteLine("scene requested: " + (Application.loadedLevelName != "" ? Application.loadedLevelName : Application.loadedLevel.ToString()));
                return;
            }
            if (Application.quitRequested)
            {
                Console.WriteLine("quit requested");
                return;
            }
        }
        // Reached when time passes endAt with no scene change and no quit.
        Console.WriteLine("input ended");
    }
}
