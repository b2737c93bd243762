/*
 * Checks the results screen after a cleared level. The panels slide in, the score counts up with
 * stars and a crown, and the level's best grade is saved. The three buttons lead to the next
 * level, a retry or the exit, each adding the run's gold to the saved gold. Results wires the
 * scene by hand and sets the passScore and passGold statics before the controller runs. Outcomes
 * are read from PlayerPrefs, the static flags and the loaded level name.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ClearTests
{
    // The Clear scene as its scene file holds it, after a run of the given level, score and gold.
    static ClearController Results(string level, int score, int gold = 50, string savedGold = "100", bool newProcess = true)
    {
        // With newProcess false the current PlayerPrefs stay, so a later run can see an earlier
        // grade.
        if (newProcess)
        {
            Scene.New();
            Scene.Tables();
        }
        PlayerPrefs.SetString("level", level);
        PlayerPrefs.SetString("gold", savedGold);
        PlayerPrefs.SetString("fightplane", "100205");
        GameContorller.passScore = score;
        GameContorller.passGold = gold;
        var clear = Scene.Add<ClearController>("Clear");
        foreach (var audio in new[] { "Grade", "TanKuang", "Crown", "Button" }) Scene.Add<AudioSource>("Clear/" + audio);
        clear.gradeAudio = Scene.Obj("Clear/Grade").GetComponent<AudioSource>();
        clear.tanKuangAudio = Scene.Obj("Clear/TanKuang").GetComponent<AudioSource>();
        clear.crownAudio = Scene.Obj("Clear/Crown").GetComponent<AudioSource>();
        clear.buttonAudio = Scene.Obj("Clear/Button").GetComponent<AudioSource>();
        clear.gradeInfoText = Scene.Add<Text>("Canvas/GradeInfoBg/Gold");
        clear.levelText = Scene.Add<Text>("Canvas/LevelBg/Level");
        clear.bestScore = Scene.Add<Text>("Canvas/GradeBg/Best");
        clear.passScoreText = Scene.Add<Text>("Canvas/GradeInfoBg/Score");
        clear.passScoreText.text = "0";
        // Each panel starts at x -20 and its target at x 0 on the same y, so arrival shows as
        // equal positions.
        foreach (var (name, y) in new[] { ("LevelBg", 3), ("GradeBg", 1), ("GradeInfoBg", -1), ("ButtonBg", -3), ("PlayerImage", 0) })
        {
            Scene.Obj("Canvas/" + name).transform.position = new Vector3(-20, y, 0);
            Scene.Obj("Positions/" + name).transform.position = new Vector3(0, y, 0);
        }
        clear.levelBg = Scene.Obj("Canvas/LevelBg");
        clear.gradeBg = Scene.Obj("Canvas/GradeBg");
        clear.gradeInfoBg = Scene.Obj("Canvas/GradeInfoBg");
        clear.buttonBg = Scene.Obj("Canvas/ButtonBg");
        clear.levelBgPos = Scene.Obj("Positions/LevelBg");
        clear.gradeBgPos = Scene.Obj("Positions/GradeBg");
        clear.gradeInfoPos = Scene.Obj("Positions/GradeInfoBg");
        clear.buttonBgPos = Scene.Obj("Positions/ButtonBg");
        clear.playerImagePos = Scene.Obj("Positions/PlayerImage");
        // Three player images start at x 20 with their glow effect disabled.
        clear.playerImage = Enumerable.Range(1, 3).Select(i =>
        {
            var image = Scene.Obj("Canvas/Player" + i);
            image.transform.position = new Vector3(20, 0, 0);
            image.AddComponent<RawImage>();
            var glow = image.AddComponent<PlayerEffect>();
            glow.spriteArray = new[] { new Texture() };
            glow.enabled = false;
            return image;
        }).ToArray();
        clear.starPos = Enumerable.Range(0, 3).Select(i => Scene.Obj("Canvas/GradeInfoBg/Star" + i)).ToArray();
        clear.xingBao = Enumerable.Range(0, 3).Select(i => Scene.Obj("Canvas/GradeInfoBg/Burst" + i)).ToArray();
        clear.crown = Scene.Obj("Canvas/GradeInfoBg/Crown");
        clear.crown.AddComponent<Animator>().enabled = false;
        // Stars, bursts and crown start hidden so that their activation shows the grade reached.
        foreach (var hidden in clear.starPos.Concat(clear.xingBao).Append(clear.crown)) hidden.SetActive(false);
        clear.passDialogArray = new[] { "PassExitButton", "RestButton", "PassButton" }.Select(n => Scene.Btn("Canvas/ButtonBg/" + n)).ToArray();
        return clear;
    }

    [Fact]
    public void ResultsPanelsScoreStarsAndBestGrade()
    {
        var clear = Results("1002", 1200);
        Scene.Frames(0.25f);
        // By 0.25 s the level id 1002 reads 1-2 and the run's 50 gold is shown. Grade 3 is already
        // saved for 1200 points while the score still reads 0.
        Assert.Equal("1-2", clear.levelText.text);
        Assert.Equal("1000", clear.bestScore.text);
        Assert.Equal("50", clear.gradeInfoText.text);
        Assert.Equal(3, PlayerPrefs.GetInt("1002"));
        Assert.Equal("0", clear.passScoreText.text);
        Scene.Frames(0.5f);
        Assert.Equal(clear.levelBgPos.transform.position, clear.levelBg.transform.position);
        // Only the second player image glows and slides into place.
        Assert.True(clear.playerImage[1].GetComponent<PlayerEffect>().enabled);
        Assert.False(clear.playerImage[0].GetComponent<PlayerEffect>().enabled);
        Scene.Frames(0.3f);
        Assert.Equal(clear.playerImagePos.transform.position, clear.playerImage[1].transform.position);
        Assert.Equal(clear.gradeInfoPos.transform.position, clear.gradeInfoBg.transform.position);
        // Mid count-up the score is between 1 and 999, the first star and burst are lit, and the
        // third star is lit only once 500 is reached.
        int shown = int.Parse(clear.passScoreText.text);
        Assert.InRange(shown, 1, 999);
        Assert.True(clear.starPos[0].activeSelf && clear.xingBao[0].activeSelf);
        Assert.Equal(shown >= 500, clear.starPos[2].activeSelf);
        Assert.False(clear.crown.activeSelf);
        Scene.Frames(2.5f);
        // At the end the full 1200 shows with all stars and the animated crown, and focus rests on
        // PassButton.
        Assert.Equal("1200", clear.passScoreText.text);
        Assert.True(clear.starPos[1].activeSelf && clear.starPos[2].activeSelf);
        Assert.True(clear.crown.activeSelf);
        Assert.True(clear.crown.GetComponent<Animator>().GetBool("isStart"));
        Assert.True(clear.crownAudio.isPlaying);
        Assert.Equal(clear.buttonBgPos.transform.position, clear.buttonBg.transform.position);
        Assert.Equal("PassButton", Scene.Selected.name);

        Host.Reset();
        clear = Results("1002", 300, newProcess: false);
        // A long frame over the 0.4 s mark still brings the panels in.
        Scene.Frames(0.38f);
        Host.Step(0.15f);
        Scene.Frames(4);
        Assert.Equal("PassButton", Scene.Selected.name);
        // 300 earns two stars and no crown, and the saved grade 3 is not lowered.
        Assert.Equal("300", clear.passScoreText.text);
        Assert.True(clear.starPos[1].activeSelf);
        Assert.False(clear.starPos[2].activeSelf || clear.crown.activeSelf);
        Assert.Equal(3, PlayerPrefs.GetInt("1002"));
    }

    [Fact]
    public void ResultButtonsNextRetryAndExit()
    {
        // Focus starts on PassButton. Left reaches RestButton, Right wraps to PassExitButton, and
        // three Lefts come round to PassButton. Every choice loads Excess and adds the 50 gold to
        // the saved 100.
        foreach (var (keys, level, isReturn) in new[] { (new KeyCode[0], "1003", false), (new[] { KeyCode.LeftArrow }, "1002", false),
            (new[] { KeyCode.RightArrow }, "1002", true), (new[] { KeyCode.LeftArrow, KeyCode.LeftArrow, KeyCode.LeftArrow }, "1003", false) })
        {
            var clear = Results("1002", 100);
            Scene.Frames(4);
            foreach (var key in keys) Host.Key(key, EventType.KeyUp);
            Host.Key(KeyCode.Return, EventType.KeyUp);
            Scene.Frames(0);
            Assert.Equal("Excess", Application.loadedLevelName);
            Assert.Equal(level, PlayerPrefs.GetString("level"));
            Assert.Equal(isReturn, GameContorller.isReturn);
            Assert.Equal("150", PlayerPrefs.GetString("gold"));
        }
    }

    [Fact]
    public void PassLevelChainEndsAndGradeThresholds()
    {
        // After 1008 the next level is 2001; after 5008 the level resets to 0 and isReturn is set.
        foreach (var (level, next, isReturn) in new[] { ("1008", "2001", false), ("5008", "0", true) })
        {
            Results(level, 10);
            Scene.Frames(2.5f);
            Host.Key(KeyCode.Return, EventType.KeyUp);
            Scene.Frames(0);
            Assert.Equal(next, PlayerPrefs.GetString("level"));
            Assert.Equal(isReturn, GameContorller.isReturn);
        }
        // Level 2003 grades below 1000 as 1, 1000 to 1999 as 2 and 2000 up as 3, checked on both
        // sides of each boundary.
        foreach (var (score, grade) in new[] { (999, 1), (1000, 2), (1999, 2), (2000, 3) })
        {
            Results("2003", score);
            Scene.Frames(0);
            Assert.Equal(grade, PlayerPrefs.GetInt("2003"));
        }
    }
}
