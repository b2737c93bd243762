using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    [Fact]
    public void M1_MainMenuMovesBetweenTheScreens()
    {
        var m = MenuScene.Open();
        Assert.Equal("ShotsButton", Scene.Selected.name);
        m.Key(KeyCode.UpArrow, 0);
        Assert.Equal("ShopButton", Scene.Selected.name);
        m.Key(KeyCode.UpArrow, 0);
        m.Key(KeyCode.UpArrow, 0);
        Assert.Equal("ShotsButton", Scene.Selected.name);
        m.Key(KeyCode.DownArrow, 0);
        Assert.Equal("PlaneButton", Scene.Selected.name);
        Assert.Equal("PlaneButton", PlayerPrefs.GetString("name"));

        m.Key(KeyCode.UpArrow, 0);
        foreach (var (button, panel) in new[] { ("ShotsButton", m.menu.levelSelectBg), ("ShopButton", m.menu.shoppBg), ("PlaneButton", m.menu.planeBg) })
        {
            if (button != "ShotsButton") m.Key(KeyCode.UpArrow, 0);
            m.Key(KeyCode.Return);
            Assert.Equal(m.Center.position, panel.transform.position);
            Assert.Equal(m.menu.leftPos.position, m.menu.bg.transform.position);
            m.Key(KeyCode.Escape);
            Assert.Equal(m.Center.position, m.menu.bg.transform.position);
            Assert.Equal(m.menu.rightPos.position, panel.transform.position);
            Assert.Equal(button, Scene.Selected.name);
        }

        m.Key(KeyCode.Escape);
        Assert.Equal(Vector3.one, Scene.Obj("Canvas/Bg/ExitPrompt").transform.localScale);
        m.Key(KeyCode.UpArrow, 0);
        m.Key(KeyCode.DownArrow, 0);
        Assert.Equal("ExitPromptConfirmButton", Scene.Selected.name);
    }

    [Fact]
    public void M2_ExitPromptQuitsOrCloses()
    {
        var m = MenuScene.Open();
        var prompt = Scene.Obj("Canvas/Bg/ExitPrompt").transform;
        m.Key(KeyCode.Escape);
        Assert.Equal(Vector3.one, prompt.localScale);
        m.Key(KeyCode.RightArrow, 0);
        Assert.Equal("ExitPromptConcelButton", Scene.Selected.name);
        m.Key(KeyCode.Return);
        Assert.Equal(Vector3.zero, prompt.localScale);
        Assert.Equal("ShotsButton", Scene.Selected.name);
        Assert.False(Application.quitRequested);
        m.Key(KeyCode.Escape);
        m.Key(KeyCode.Return);
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void M3_LeftAndRightChooseTheFightingPlane()
    {
        var m = MenuScene.Open("plane2", "100204");
        foreach (var (key, fight) in new[] { (KeyCode.RightArrow, "100204"), (KeyCode.RightArrow, "100301"), (KeyCode.RightArrow, "100301"),
            (KeyCode.LeftArrow, "100204"), (KeyCode.LeftArrow, "100101"), (KeyCode.LeftArrow, "100101") })
        {
            m.Key(key, 0.1f);
            Assert.Equal(fight, PlayerPrefs.GetString("fightplane"));
        }
        Assert.Equal("100101", GameObject.FindGameObjectWithTag("PlayerIcon").name);
    }

    [Fact]
    public void M4_PlaneScreenBrowsesThePlanesWithTheirLevelAndStats()
    {
        var m = MenuScene.Open("plane1", "100104", "plane2", "100207", "gold", "4321");
        m.Key(KeyCode.DownArrow, 0);
        m.Key(KeyCode.Return);
        Assert.Equal(m.Center.position, m.menu.planeBg.transform.position);
        Assert.Equal("UpgradeButton", Scene.Selected.name);
        void Shows(string id, string level, string pips)
        {
            Assert.Equal(id, GameObject.FindGameObjectWithTag("PlayerIcon").name);
            Assert.Equal(level, m.planes.levelText.text);
            Assert.Equal(pips, string.Join(",", System.Array.ConvertAll(m.planes.levelShowArray, p => p.sprite.name)));
            var row = GameConfigure.playerData.getPlayerInfoForID(int.Parse(id));
            Assert.Equal(row.shengMing / 100f, m.bars.hpArray.fillAmount, 4);
            Assert.Equal(row.gongJi / 100f, m.bars.damageArray.fillAmount, 4);
            Assert.Equal(row.suDu / 100f, m.bars.speedArray.fillAmount, 4);
        }
        Shows("100104", "Lv.4", "low,low,low,low,empty");
        Assert.Equal("4321", m.planes.gold.text);
        Assert.Equal("4321", m.planes.goldArray[0].text);
        m.Key(KeyCode.DownArrow, 0.1f);
        Shows("100207", "Lv.7", "high,high,low,low,low");
        m.Key(KeyCode.DownArrow, 0.1f);
        Shows("100301", "Lv.1", "low,empty,empty,empty,empty");
        m.Key(KeyCode.DownArrow, 0.1f);
        Shows("100104", "Lv.4", "low,low,low,low,empty");
        m.Key(KeyCode.UpArrow, 0.1f);
        Shows("100301", "Lv.1", "low,empty,empty,empty,empty");
    }

    [Fact]
    public void M5_UpgradePlanesWithGold()
    {
        var m = MenuScene.Open("plane1", "100104", "fightplane", "100104", "plane2", "100203", "gold", "9000");
        m.Key(KeyCode.DownArrow, 0);
        m.Key(KeyCode.Return);
        m.Key(KeyCode.Return, 0.1f);
        Assert.Equal("5000", PlayerPrefs.GetString("gold"));
        Assert.Equal("100105", PlayerPrefs.GetString("plane1"));
        Assert.Equal("100105", PlayerPrefs.GetString("fightplane"));
        Assert.True(m.planes.upgradeHint.transform.localScale.x > 0);

        m.Key(KeyCode.DownArrow, 0.1f);
        m.Key(KeyCode.Return, 0.1f);
        Assert.Equal("2000", PlayerPrefs.GetString("gold"));
        Assert.Equal("100204", PlayerPrefs.GetString("plane2"));
        Assert.Equal("100105", PlayerPrefs.GetString("fightplane"));

        m.Key(KeyCode.Return);
        Assert.Equal("2000", PlayerPrefs.GetString("gold"));
        Assert.Equal(Vector3.one, m.planes.BuyGoldPrompt.transform.localScale);
        Assert.Equal("IntensifyShoppingButtonBuyGold", Scene.Selected.name);
        m.Key(KeyCode.RightArrow, 0);
        m.Key(KeyCode.Return);
        Assert.Equal(Vector3.zero, m.planes.BuyGoldPrompt.transform.localScale);

        m.Key(KeyCode.DownArrow, 0.1f);
        Assert.Equal("CombatButton2", Scene.Selected.name);
        m.Key(KeyCode.RightArrow, 0);
        m.Key(KeyCode.Return, 0.5f);
        Assert.True(m.planes.notBuyHint.transform.localScale.x > 0);
        Assert.Equal("0", PlayerPrefs.GetString("plane3"));

        m = MenuScene.Open("plane1", "100110", "fightplane", "100110", "gold", "9000");
        m.Key(KeyCode.DownArrow, 0);
        m.Key(KeyCode.Return);
        m.Key(KeyCode.Return, 0.5f);
        Assert.True(m.planes.levelHint.transform.localScale.x > 0);
        Assert.Equal("9000", PlayerPrefs.GetString("gold"));
        Assert.Equal("100110", PlayerPrefs.GetString("plane1"));
    }

    [Fact]
    public void M6_BuyPlane2WithGold()
    {
        var m = MenuScene.Open("gold", "2000");
        m.Key(KeyCode.DownArrow, 0);
        m.Key(KeyCode.Return);
        m.Key(KeyCode.DownArrow, 0.1f);
        Assert.Equal("CombatButton1", Scene.Selected.name);
        m.Key(KeyCode.Return, 0.1f);
        Assert.Equal("500", PlayerPrefs.GetString("gold"));
        Assert.Equal("100201", PlayerPrefs.GetString("plane2"));
        Assert.Equal("UpgradeButton", Scene.Selected.name);

        m = MenuScene.Open("gold", "1000");
        m.Key(KeyCode.DownArrow, 0);
        m.Key(KeyCode.Return);
        m.Key(KeyCode.DownArrow, 0.1f);
        m.Key(KeyCode.Return);
        Assert.Equal("1000", PlayerPrefs.GetString("gold"));
        Assert.Equal("0", PlayerPrefs.GetString("plane2"));
        Assert.Equal(Vector3.one, m.planes.BuyGoldPrompt.transform.localScale);
    }
}
