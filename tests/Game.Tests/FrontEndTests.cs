using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FrontEndTests
{
    static Button FocusButton(string name)
    {
        var button = Scene.Add<Button>("Canvas/" + name);
        Scene.Obj("Canvas/" + name).AddComponent<OnButtonSelect>();
        Scene.Obj("Canvas/" + name + "/Hand").AddComponent<Image>();
        return button;
    }

    [Fact]
    public void F2_StartScreenFocusStartAndQuit()
    {
        Scene.New();
        var clip = new AudioClip { name = "kaishiyouxi" };
        Host.Register("Audio/kaishiyouxi", clip);
        foreach (var pos in new[] { "LeftPos", "RightPos", "CenterPos" }) Scene.Obj("Canvas/Bg/" + pos);
        var music = Scene.Add<AudioSource>("IGamePay");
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

        Scene.Frames(0.5f);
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
        Assert.False(Application.quitRequested);
        Scene.Press(KeyCode.Escape);
        Assert.True(Application.quitRequested);

        Assert.Null(screen.lightAudio.clip);
        Assert.True(music.isPlaying);
        Scene.Press(KeyCode.Return);
        Assert.Same(clip, screen.lightAudio.clip);
        Assert.True(screen.lightAudio.isPlaying);
        Assert.False(music.isPlaying);
        Assert.False(music.enabled);
        Scene.Frames(1.4f);
        Assert.Equal(0, Host.SceneLoads);
        Scene.Frames(0.15f);
        Assert.Equal(1, Host.SceneLoads);
        Assert.Equal(2, Application.loadedLevel);
    }
}
