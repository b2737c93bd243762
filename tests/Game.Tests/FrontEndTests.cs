/*
 * Covers the screens before play: the start screen's focus, start and quit, and the first launch
 * that seeds PlayerPrefs and loads the data tables. It also covers the loading screen's count-up
 * and its targets, and the level title card. Each test builds its objects by hand, steps time and
 * reads Host.SceneLoads and the loaded level index to check scene changes.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FrontEndTests
{
    /// <summary>
    /// Builds a focusable button with an OnButtonSelect and a Hand image child.
    /// </summary>
    static Button FocusButton(string name)
    {
        var button = Scene.Add<Button>("Canvas/" + name);
        Scene.Obj("Canvas/" + name).AddComponent<OnButtonSelect>();
        Scene.Obj("Canvas/" + name + "/Hand").AddComponent<Image>();
        return button;
    }

    static StartInterface StartScreen(out AudioSource music)
    {
        Scene.New();
        foreach (var pos in new[] { "LeftPos", "RightPos", "CenterPos" }) Scene.Obj("Canvas/Bg/" + pos);
        // The IGamePay object carries the menu music, already playing, so the test can see it
        // stop.
        music = Scene.Add<AudioSource>("IGamePay");
        Scene.Obj("IGamePay").AddComponent<IGamePay>();
        music.Play();
        var screen = Scene.Add<StartInterface>("StartInterface");
        Scene.Obj("StartInterface").AddComponent<AudioSource>();
        screen.startGame = FocusButton("StartButton");
        screen.exitButton = FocusButton("ExitButton");
        screen.iGamePay = Scene.Obj("IGamePay");
        screen.lightAudio = Scene.Add<AudioSource>("Light");
        screen.pink = Scene.Obj("Pink");
        screen.green = Scene.Obj("Green");
        screen.yellow = Scene.Obj("Yellow");
        return screen;
    }

    [Fact]
    public void StartScreenFocusStartAndQuit()
    {
        var screen = StartScreen(out var music);
        Scene.Frames(0.5f);
        // After 0.5 s Return selects the start button and stores its name under the name key; the
        // arrows then move both together.
        Scene.Press(KeyCode.Return);
        Scene.Frames(0.6f);
        Assert.Equal(screen.startGame.gameObject, Scene.Selected);
        Assert.Equal("StartButton", PlayerPrefs.GetString("name"));

        Scene.Press(KeyCode.DownArrow);
        Assert.Equal(screen.exitButton.gameObject, Scene.Selected);
        Assert.Equal("ExitButton", PlayerPrefs.GetString("name"));
        Scene.Press(KeyCode.UpArrow);
        Assert.Equal(screen.startGame.gameObject, Scene.Selected);
        Assert.Equal("StartButton", PlayerPrefs.GetString("name"));

        Assert.Null(screen.lightAudio.clip);
        Assert.True(music.isPlaying);
        // Starting swaps the menu music for the kaishiyouxi sound and disables the music source.
        Scene.Press(KeyCode.Return);
        Assert.Equal("kaishiyouxi", screen.lightAudio.clip.name);
        Assert.True(screen.lightAudio.isPlaying);
        Assert.False(music.isPlaying);
        Assert.False(music.enabled);
        // Down after the start moves neither the focus nor the choice.
        Scene.Press(KeyCode.DownArrow);
        Scene.Press(KeyCode.Return);
        Assert.Equal(screen.startGame.gameObject, Scene.Selected);
        Assert.False(Application.quitRequested);
        // The load of level 2 comes between 1.4 and 1.55 s after starting.
        Scene.Frames(1.4f);
        Assert.Equal(0, Host.SceneLoads);
        Scene.Frames(0.15f);
        Assert.Equal(1, Host.SceneLoads);
        Assert.Equal(2, Application.loadedLevel);

        StartScreen(out _);
        Scene.Frames(0.5f);
        // On a fresh start screen Escape requests quit.
        Scene.Press(KeyCode.Escape);
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void FirstLaunchSeedsTheSaveAndTheTablesLoadOnce()
    {
        Scene.New();
        Scene.Add<ReadJsonFile>("ReadJsonFile");
        // The first frame writes these defaults for a new save.
        Scene.Frames(0);
        foreach (var (key, value) in new[] { ("plane1", "100101"), ("fightplane", "100101"), ("plane2", "0"), ("plane3", "0"),
            ("gold", "0"), ("bomb", "0"), ("passcount", "0"), ("level", "0"), ("firstlogin", "1") })
            Assert.Equal(value, PlayerPrefs.GetString(key));
        PlayerPrefs.SetString("gold", "500");
        PlayerPrefs.Save();

        // A second ReadJsonFile keeps the saved gold of 500 rather than reseeding it.
        Host.Reset();
        new GameObject("ReadJsonFile").AddComponent<ReadJsonFile>();
        Scene.Frames(0);
        Assert.Equal("500", PlayerPrefs.GetString("gold"));
        // The loaded tables answer lookups by id; 100111 and 1009 have no rows and give null.
        Assert.Equal(40, GameConfigure.levelData.dic.Count);
        Assert.Equal(0, GameConfigure.playerData.getPlayerInfoForID(100110).xiayijiID);
        Assert.Equal(100206, GameConfigure.playerData.getPlayerInfoForID(100205).xiayijiID);
        Assert.Equal(11, GameConfigure.levelData.getLevelInfoForID(2003).xuhao);
        Assert.Equal(2005, GameConfigure.skillData.getSkillInfoForID(205).dandaoID);
        Assert.Equal(300101, GameConfigure.bulletData.getBulltInfoForID(401).moxingID);
        Assert.Equal(1, GameConfigure.enemyData.getEnemyInfoForID(3008).zhonglei);
        Assert.Equal(1002, GameConfigure.dropData.getDropInfoForID(2).wupinID2);
        Assert.Equal(3, GameConfigure.talkData.getTalkInfoForID(5).chuxianType);
        Assert.Equal(4, GameConfigure.dandohData.getDandohInfoForID(4).fangxiang);
        Assert.Null(GameConfigure.playerData.getPlayerInfoForID(100111));
        Assert.Null(GameConfigure.levelData.getLevelInfoForID(1009));
    }

    static Login LoadingScreen()
    {
        var login = Scene.Add<Login>("Login");
        Scene.Obj("Login").AddComponent<AudioSource>();
        login.count = Scene.Add<Text>("Canvas/Count");
        login.loadingBar = Scene.Add<Image>("Canvas/Bar");
        login.loadingSlider = Scene.Add<Slider>("Canvas/Slider");
        return login;
    }

    [Fact]
    public void LoadingScreenCountsToFullThenLoadsTheScene()
    {
        Scene.New();
        PlayerPrefs.SetString("fightplane", "100205");
        StartInterface.isStartGame = false;
        var login = LoadingScreen();
        Scene.Frames(0);
        // The first frame shows 2% on text, bar and slider alike and starts the chuji2 track.
        Assert.Equal("2%", login.count.text);
        Assert.Equal(0.02f, login.loadingBar.fillAmount, 4);
        Assert.Equal(0.02f, login.loadingSlider.value, 4);
        var music = login.GetComponent<AudioSource>();
        Assert.Equal("chuji2", music.clip.name);
        Assert.True(music.isPlaying);
        // Counts up one frame at a time, capped at 200 frames; the load to level 3 happens on the
        // frame after 100%.
        for (int i = 0; i < 200 && login.count.text != "100%"; i++) Scene.Frames(0);
        Assert.Equal("100%", login.count.text);
        Assert.Equal(1f, login.loadingSlider.value, 4);
        Assert.Equal(0, Host.SceneLoads);
        Scene.Frames(0);
        Assert.Equal(1, Host.SceneLoads);
        Assert.Equal(3, Application.loadedLevel);

        // With isReturn set the screen loads level 1 instead, clears the flag and plays no music.
        GameContorller.isReturn = true;
        music = LoadingScreen().GetComponent<AudioSource>();
        Scene.Frames(2);
        Assert.Equal(1, Application.loadedLevel);
        Assert.False(GameContorller.isReturn);
        Assert.Null(music.clip);

        // isStartGame true also leads to level 1; this is the test's third load.
        StartInterface.isStartGame = true;
        LoadingScreen();
        Scene.Frames(2);
        Assert.Equal(3, Host.SceneLoads);
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void LevelTitleShowsChapterAndStageThenLoadsScene2()
    {
        Scene.New();
        Scene.Tables();
        // With LevelButton5 stored, 1001 is in level.txt as soon as the title is added.
        PlayerPrefs.SetString("name", "LevelButton5");
        var title = Scene.Add<LevelName>("LevelName");
        title.collyText = Scene.Add<Text>("Canvas/Chapter");
        title.levelText = Scene.Add<Text>("Canvas/Stage");
        Assert.Equal("1001", File.ReadAllText(Path.Combine(Application.persistentDataPath, "level.txt")).Trim());
        // Chapter 1 and stage 1 show by 1.9 s; level 2 loads before 2.05 s and the name key is
        // cleared.
        Scene.Frames(1.9f);
        Assert.Equal("1", title.collyText.text);
        Assert.Equal("1", title.levelText.text);
        Assert.Equal(0, Host.SceneLoads);
        Scene.Frames(0.15f);
        Assert.Equal(2, Application.loadedLevel);
        Assert.Equal("", PlayerPrefs.GetString("name"));

        // Chapters of eight, as the level ids: 2003 is 2-3, and the sixth stage 1006 is 1-6.
        foreach (var (level, chapter, stage) in new[] { ("2003", "2", "3"), ("1006", "1", "6") })
        {
            // Writes the id with a trailing newline, which the title still reads as the level.
            File.WriteAllText(Path.Combine(Application.persistentDataPath, "level.txt"), level + "\n");
            title = Scene.Add<LevelName>("LevelName");
            title.collyText = Scene.Add<Text>("Canvas/Chapter");
            title.levelText = Scene.Add<Text>("Canvas/Stage");
            Scene.Frames(0);
            Assert.Equal((chapter, stage), (title.collyText.text, title.levelText.text));
        }
    }
}
