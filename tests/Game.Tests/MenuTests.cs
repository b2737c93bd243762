/*
 * Drives the menu through MenuScene with key presses. It checks the focused object, panel
 * positions and scales, the PlayerPrefs save, billing requests and scene loads. Each test opens a
 * menu from a seeded save and presses keys through Key, with a wait sized to the animation it must
 * outlast. Purchases are checked in two steps: first the request read through Bill with the save
 * unchanged, then the delivered goods after PayOk is called on the pay component. Open starts from
 * a new process state each time, while Reopen keeps the save and the load counter.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    [Fact]
    public void MainMenuMovesBetweenTheScreens()
    {
        // With the default save, focus starts on ShotsButton.
        var m = MenuScene.Open();
        Assert.Equal("ShotsButton", Scene.Selected.name);
        // A wait of 0 runs one frame, which is enough for the focus to move.
        m.Key(KeyCode.UpArrow, 0);
        Assert.Equal("ShopButton", Scene.Selected.name);
        m.Key(KeyCode.UpArrow, 0);
        m.Key(KeyCode.UpArrow, 0);
        Assert.Equal("ShotsButton", Scene.Selected.name);
        m.Key(KeyCode.DownArrow, 0);
        Assert.Equal("PlaneButton", Scene.Selected.name);
        // The save key name holds the focused main button.
        Assert.Equal("PlaneButton", PlayerPrefs.GetString("name"));

        // Up from PlaneButton wraps to ShotsButton, so the loop starts there.
        m.Key(KeyCode.UpArrow, 0);
        foreach (var (button, panel) in new[] { ("ShotsButton", m.menu.levelSelectBg), ("ShopButton", m.menu.shoppBg), ("PlaneButton", m.menu.planeBg) })
        {
            // Escape gives focus back to the button that opened the screen. One Up then reaches
            // the next pair: Shots, then Shop, then Plane.
            if (button != "ShotsButton") m.Key(KeyCode.UpArrow, 0);
            // After 0.6 s the screen sits at the center and Bg at the left anchor.
            m.Key(KeyCode.Return);
            Assert.Equal(m.Center.position, panel.transform.position);
            Assert.Equal(m.menu.leftPos.position, m.menu.bg.transform.position);
            // Escape slides the two back: Bg to the center, and the screen to the right anchor.
            m.Key(KeyCode.Escape);
            Assert.Equal(m.Center.position, m.menu.bg.transform.position);
            Assert.Equal(m.menu.rightPos.position, panel.transform.position);
            Assert.Equal(button, Scene.Selected.name);
        }

        // Escape on the main menu opens the exit prompt.
        m.Key(KeyCode.Escape);
        Assert.Equal(Vector3.one, Scene.Obj("Canvas/Bg/ExitPrompt").transform.localScale);
        // After an Up and a Down, focus is on the prompt's confirm button, not on a main-menu
        // button.
        m.Key(KeyCode.UpArrow, 0);
        m.Key(KeyCode.DownArrow, 0);
        Assert.Equal("ExitPromptConfirmButton", Scene.Selected.name);
    }

    [Fact]
    public void ExitPromptQuitsOrCloses()
    {
        var m = MenuScene.Open();
        var prompt = Scene.Obj("Canvas/Bg/ExitPrompt").transform;
        // The prompt opens at full scale.
        m.Key(KeyCode.Escape);
        Assert.Equal(Vector3.one, prompt.localScale);
        // Right moves focus to the prompt's cancel button.
        m.Key(KeyCode.RightArrow, 0);
        Assert.Equal("ExitPromptConcelButton", Scene.Selected.name);
        // Cancel closes the prompt, gives focus back to ShotsButton and does not quit.
        m.Key(KeyCode.Return);
        Assert.Equal(Vector3.zero, prompt.localScale);
        Assert.Equal("ShotsButton", Scene.Selected.name);
        Assert.False(Application.quitRequested);
        // The reopened prompt focuses its confirm button, so Return now quits.
        m.Key(KeyCode.Escape);
        m.Key(KeyCode.Return);
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void LeftAndRightChooseTheFightingPlane()
    {
        // Plane 2 is owned at save ID 100204, and plane 3 keeps the default 0.
        var m = MenuScene.Open("plane2", "100204");
        // Each press moves one plane and saves it as fightplane. Plane 3 is saved as 100301 even
        // though its save is 0, and a press past either end leaves the choice as it was.
        foreach (var (key, fight) in new[] { (KeyCode.RightArrow, "100204"), (KeyCode.RightArrow, "100301"), (KeyCode.RightArrow, "100301"),
            (KeyCode.LeftArrow, "100204"), (KeyCode.LeftArrow, "100101"), (KeyCode.LeftArrow, "100101") })
        {
            m.Key(key, 0.1f);
            Assert.Equal(fight, PlayerPrefs.GetString("fightplane"));
        }
        // The icon found by tag is plane 1 again.
        Assert.Equal("100101", GameObject.FindGameObjectWithTag("PlayerIcon").name);
    }

    [Fact]
    public void PlaneScreenBrowsesThePlanesWithTheirLevelAndStats()
    {
        // Plane 1 is at 100104, plane 2 at 100207, plane 3 is unowned, and there are 4321 gold.
        var m = MenuScene.Open("plane1", "100104", "plane2", "100207", "gold", "4321");
        m.Key(KeyCode.DownArrow, 0);
        m.Key(KeyCode.Return);
        Assert.Equal(m.Center.position, m.menu.planeBg.transform.position);
        // Entering the plane screen focuses UpgradeButton.
        Assert.Equal("UpgradeButton", Scene.Selected.name);
        void Shows(string id, string level, string pips)
        {
            Assert.Equal(id, GameObject.FindGameObjectWithTag("PlayerIcon").name);
            Assert.Equal(level, m.planes.levelText.text);
            Assert.Equal(pips, string.Join(",", System.Array.ConvertAll(m.planes.levelShowArray, p => p.sprite.name)));
            // Each bar should show the stat from the loaded data table divided by 100, compared to
            // four decimal places.
            var row = GameConfigure.playerData.getPlayerInfoForID(int.Parse(id));
            Assert.Equal(row.shengMing / 100f, m.bars.hpArray.fillAmount, 4);
            Assert.Equal(row.gongJi / 100f, m.bars.damageArray.fillAmount, 4);
            Assert.Equal(row.suDu / 100f, m.bars.speedArray.fillAmount, 4);
        }
        // Lv.4 lights four pips low. In the next case, Lv.7 shows five low pips with the first two
        // turned high.
        Shows("100104", "Lv.4", "low,low,low,low,empty");
        Assert.Equal("4321", m.planes.gold.text);
        Assert.Equal("4321", m.planes.goldArray[0].text);
        // Down steps to the next plane with 0.1 s to redraw.
        m.Key(KeyCode.DownArrow, 0.1f);
        Shows("100207", "Lv.7", "high,high,low,low,low");
        m.Key(KeyCode.DownArrow, 0.1f);
        // Plane 3 shows as Lv.1 even though its save is 0.
        Shows("100301", "Lv.1", "low,empty,empty,empty,empty");
        m.Key(KeyCode.DownArrow, 0.1f);
        // Down from plane 3 wraps to plane 1, and Up wraps back the other way.
        Shows("100104", "Lv.4", "low,low,low,low,empty");
        m.Key(KeyCode.UpArrow, 0.1f);
        Shows("100301", "Lv.1", "low,empty,empty,empty,empty");
    }

    [Fact]
    public void UpgradePlanesWithGold()
    {
        // Plane 1 is at level 4 and fighting, plane 2 is at level 3, and there are 9000 gold.
        var m = MenuScene.Open("plane1", "100104", "fightplane", "100104", "plane2", "100203", "gold", "9000");
        m.Key(KeyCode.DownArrow, 0);
        m.Key(KeyCode.Return);
        // Return on UpgradeButton spends gold: 9000 - 4000 = 5000. Plane 1 moves to 100105, and
        // fightplane follows it because plane 1 was fighting.
        m.Key(KeyCode.Return, 0.1f);
        Assert.Equal("5000", PlayerPrefs.GetString("gold"));
        Assert.Equal("100105", PlayerPrefs.GetString("plane1"));
        Assert.Equal("100105", PlayerPrefs.GetString("fightplane"));
        Assert.True(m.planes.upgradeHint.transform.localScale.x > 0);

        // Plane 2 going from level 3 to 4 costs 3000, so 5000 becomes 2000. fightplane stays on
        // plane 1.
        m.Key(KeyCode.DownArrow, 0.1f);
        m.Key(KeyCode.Return, 0.1f);
        Assert.Equal("2000", PlayerPrefs.GetString("gold"));
        Assert.Equal("100204", PlayerPrefs.GetString("plane2"));
        Assert.Equal("100105", PlayerPrefs.GetString("fightplane"));

        // The next upgrade cannot be paid from 2000 gold. Gold stays, and BuyGoldPrompt opens
        // focused on its buy button.
        m.Key(KeyCode.Return);
        Assert.Equal("2000", PlayerPrefs.GetString("gold"));
        Assert.Equal(Vector3.one, m.planes.BuyGoldPrompt.transform.localScale);
        Assert.Equal("IntensifyShoppingButtonBuyGold", Scene.Selected.name);
        // Right and Return choose the prompt's cancel button and close it.
        m.Key(KeyCode.RightArrow, 0);
        m.Key(KeyCode.Return);
        Assert.Equal(Vector3.zero, m.planes.BuyGoldPrompt.transform.localScale);

        // On the unowned plane 3, focus is on CombatButton2. Right then Return shows notBuyHint
        // and leaves plane3 at 0.
        m.Key(KeyCode.DownArrow, 0.1f);
        Assert.Equal("CombatButton2", Scene.Selected.name);
        m.Key(KeyCode.RightArrow, 0);
        m.Key(KeyCode.Return, 0.5f);
        Assert.True(m.planes.notBuyHint.transform.localScale.x > 0);
        Assert.Equal("0", PlayerPrefs.GetString("plane3"));

        // A new process with plane 1 at Lv.10: the upgrade is refused with levelHint, and gold and
        // plane stay as they were.
        m = MenuScene.Open("plane1", "100110", "fightplane", "100110", "gold", "9000");
        m.Key(KeyCode.DownArrow, 0);
        m.Key(KeyCode.Return);
        m.Key(KeyCode.Return, 0.5f);
        Assert.True(m.planes.levelHint.transform.localScale.x > 0);
        Assert.Equal("9000", PlayerPrefs.GetString("gold"));
        Assert.Equal("100110", PlayerPrefs.GetString("plane1"));
    }

    [Fact]
    public void BuyPlane2WithGold()
    {
        // With 2000 gold, plane 2 is unowned and focus lands on CombatButton1.
        var m = MenuScene.Open("gold", "2000");
        m.Key(KeyCode.DownArrow, 0);
        m.Key(KeyCode.Return);
        m.Key(KeyCode.DownArrow, 0.1f);
        Assert.Equal("CombatButton1", Scene.Selected.name);
        // The purchase costs 1500: 2000 becomes 500. Plane 2 is saved at level 1 and focus moves
        // to UpgradeButton.
        m.Key(KeyCode.Return, 0.1f);
        Assert.Equal("500", PlayerPrefs.GetString("gold"));
        Assert.Equal("100201", PlayerPrefs.GetString("plane2"));
        Assert.Equal("UpgradeButton", Scene.Selected.name);

        // With 1000 gold, which is less than 1500, nothing is bought and BuyGoldPrompt opens.
        m = MenuScene.Open("gold", "1000");
        m.Key(KeyCode.DownArrow, 0);
        m.Key(KeyCode.Return);
        m.Key(KeyCode.DownArrow, 0.1f);
        m.Key(KeyCode.Return);
        Assert.Equal("1000", PlayerPrefs.GetString("gold"));
        Assert.Equal("0", PlayerPrefs.GetString("plane2"));
        Assert.Equal(Vector3.one, m.planes.BuyGoldPrompt.transform.localScale);
    }

    [Fact]
    public void PurchasesGoThroughBillingAndPayOkDelivers()
    {
        // Up and Return enter the shop at Article1.
        var m = MenuScene.Open("gold", "100", "bomb", "1");
        m.Key(KeyCode.UpArrow, 0);
        m.Key(KeyCode.Return);
        // Each gold pack adds to the saved gold after payment: 100 + 5000 = 5100, + 16000 = 21100,
        // + 32000 = 53100.
        foreach (var (price, goods, gold) in new[] { (5.0, "金币5000", "5100"), (15.0, "金币16000", "21100"), (30.0, "金币32000", "53100") })
        {
            string before = PlayerPrefs.GetString("gold");
            // Return only records the billing call. The gold stays until PayOk.
            m.Key(KeyCode.Return, 0.1f);
            Assert.Equal((price, goods), MenuScene.Bill);
            Assert.Equal(before, PlayerPrefs.GetString("gold"));
            // After PayOk, 0.3 s of frames passes before the gold and buyHint are checked.
            m.pay.PayOk("");
            Scene.Frames(0.3f);
            Assert.Equal(gold, PlayerPrefs.GetString("gold"));
            Assert.True(m.menu.buyHint.transform.localScale.x > 0);
            // Right, with 0.6 s for the hint, moves to the next article.
            m.Key(KeyCode.RightArrow, 0.6f);
        }
        // Article4 sells bombs. After PayOk, 1 becomes 4 and gold is unchanged.
        Assert.Equal("Article4", Scene.Selected.name);
        m.Key(KeyCode.Return, 0.1f);
        Assert.Equal((6.0, "超能力量3吨"), MenuScene.Bill);
        Assert.Equal("1", PlayerPrefs.GetString("bomb"));
        m.pay.PayOk("");
        Assert.Equal("4", PlayerPrefs.GetString("bomb"));
        Assert.Equal("53100", PlayerPrefs.GetString("gold"));

        // Plane 3 is owned at 100303 with no gold. Up from plane 1 wraps to plane 3, focused on
        // UpgradeButton.
        m = MenuScene.Open("plane3", "100303", "gold", "0");
        m.Key(KeyCode.DownArrow, 0);
        m.Key(KeyCode.Return);
        m.Key(KeyCode.UpArrow, 0.1f);
        Assert.Equal("UpgradeButton", Scene.Selected.name);
        // With no gold, the upgrade is billed as a paid purchase instead.
        m.Key(KeyCode.Return, 0.1f);
        Assert.Equal((7.0, "人物诺诺升级到4级"), MenuScene.Bill);
        // A second without PayOk leaves the plane as it was. PayOk then raises it to 100304, and
        // fightplane stays on plane 1.
        Scene.Frames(1);
        Assert.Equal("100303", PlayerPrefs.GetString("plane3"));
        m.pay.PayOk("");
        Assert.Equal("100304", PlayerPrefs.GetString("plane3"));
        Assert.Equal("100101", PlayerPrefs.GetString("fightplane"));
        Scene.Frames(0.5f);
        Assert.True(m.planes.upgradeHint.transform.localScale.x > 0);

        // With the default save, plane 3 is unowned, so Up on the plane screen focuses
        // CombatButton2.
        m = MenuScene.Open();
        m.Key(KeyCode.DownArrow, 0);
        m.Key(KeyCode.Return);
        m.Key(KeyCode.UpArrow, 0.1f);
        Assert.Equal("CombatButton2", Scene.Selected.name);
        m.Key(KeyCode.Return, 0.1f);
        // Nothing is delivered before PayOk. Afterwards plane 3 is saved at level 1 and focus
        // moves to UpgradeButton.
        Assert.Equal((30.0, "人物诺诺购买"), MenuScene.Bill);
        Assert.Equal("0", PlayerPrefs.GetString("plane3"));
        m.pay.PayOk("");
        Assert.Equal("100301", PlayerPrefs.GetString("plane3"));
        Assert.Equal("UpgradeButton", Scene.Selected.name);

        // Two Returns enter level select and pick the first level, which opens the plane cards.
        // Right reaches the plane 2 card.
        m = MenuScene.Open();
        m.Key(KeyCode.Return);
        m.Key(KeyCode.Return, 0.1f);
        m.Key(KeyCode.RightArrow, 0);
        Assert.Equal("Plane2Button", Scene.Selected.name);
        m.Key(KeyCode.Return, 0);
        Assert.Equal((15.0, "人物柔柔购买"), MenuScene.Bill);
        Scene.Frames(0.1f);
        Assert.Equal("0", PlayerPrefs.GetString("plane2"));
        // While the purchase is unpaid, no level is loaded.
        Assert.Equal(0, Host.SceneLoads);
        // PayOk gives plane 2, makes it fightplane, and after one frame loads the level scene.
        m.pay.PayOk("");
        Scene.Frames(0);
        Assert.Equal("100201", PlayerPrefs.GetString("plane2"));
        Assert.Equal("100201", PlayerPrefs.GetString("fightplane"));
        Assert.Equal("Excess", Application.loadedLevelName);
    }

    [Fact]
    public void ShopMovesBetweenArticlesAndPages()
    {
        var m = MenuScene.Open();
        m.Key(KeyCode.UpArrow, 0);
        m.Key(KeyCode.Return);
        Assert.Equal(m.Center.position, m.menu.shoppBg.transform.position);
        Assert.Equal("Article1", Scene.Selected.name);
        m.Key(KeyCode.RightArrow, 0);
        m.Key(KeyCode.RightArrow, 0);
        m.Key(KeyCode.RightArrow, 2);
        Assert.Equal("Article4", Scene.Selected.name);
        var scroll = m.shopPages.GetComponent<ScrollRect>();
        Assert.True(scroll.horizontalNormalizedPosition > 0.95f);
        Assert.Equal("on", m.shopPages.pos2.sprite.name);
        m.Key(KeyCode.RightArrow, 2);
        Assert.Equal("Article1", Scene.Selected.name);
        Assert.True(scroll.horizontalNormalizedPosition < 0.05f);
        Assert.Equal("on", m.shopPages.pos1.sprite.name);
        m.Key(KeyCode.LeftArrow, 0);
        Assert.Equal("Article4", Scene.Selected.name);
        m.Key(KeyCode.DownArrow, 0);
        Assert.Equal(m.menu.shoppingBackButton.gameObject, Scene.Selected);
    }

    [Fact]
    public void LevelSelectUnlocksStarsAndNavigates()
    {
        // A pass count of 9 unlocks indices 0 to 9, that is 1001 to 2002.
        var m = MenuScene.Open("passcount", "9");
        // Star counts are saved per level name after Open. The assertions below still expect 1002
        // with two stars and 1003 with three.
        PlayerPrefs.SetInt("1002", 2);
        PlayerPrefs.SetInt("1003", 3);
        // The hand image is shown and moves down on the main menu, and is switched off once Return
        // enters level select.
        var hand = m.hand.GetComponent<Image>();
        Assert.True(hand.enabled);
        float y = m.hand.transform.position.y;
        Scene.Frames(0.1f);
        Assert.True(m.hand.transform.position.y < y);
        m.Key(KeyCode.Return);
        Assert.False(hand.enabled);
        // Child 0 is the Label, so an unlocked level is interactable and shows its label, and a
        // locked one shows neither.
        for (int i = 0; i < 40; i++)
        {
            Assert.Equal(i <= 9, m.levels[i].interactable);
            Assert.Equal(i <= 9, m.levels[i].transform.GetChild(0).GetComponent<Text>().enabled);
        }
        bool Star(int level, int n) => m.levels[level].transform.GetChild(n).GetComponent<Image>().enabled;
        // Level 1002 lights stars 1 and 2 without the badge. Level 1003 lights star 3 and shows
        // the badge at child 4, and 1001 has no stars.
        Assert.True(Star(1, 1) && Star(1, 2) && !Star(1, 3) && !m.levels[1].transform.GetChild(4).gameObject.activeSelf);
        Assert.True(Star(2, 3) && m.levels[2].transform.GetChild(4).gameObject.activeSelf);
        Assert.False(Star(0, 1));

        void Focus(string name, string title)
        {
            Assert.Equal(name, Scene.Selected.name);
            Assert.Equal(title, m.levelPages.levelName.text);
            var arrow = GameObject.FindGameObjectWithTag("Arrow");
            Assert.True(arrow.GetComponent<Image>().enabled);
            Assert.Equal(Scene.Selected.transform.position, arrow.transform.parent.position);
        }
        // After a second, focus rests on 2002, the newest unlocked level. The title is its chapter
        // and the page has scrolled right.
        Scene.Frames(1);
        Focus("2002", "第二章");
        Assert.True(m.levelPages.GetComponent<ScrollRect>().horizontalNormalizedPosition > 0.1f);
        // Right from 2002, the last unlocked level, wraps to 1001, and Left wraps back.
        m.Key(KeyCode.RightArrow, 0.1f);
        Focus("1001", "第一章");
        m.Key(KeyCode.LeftArrow, 0.1f);
        Focus("2002", "第二章");
        // Left twice goes through 2001 to 1008, the end of chapter one.
        m.Key(KeyCode.LeftArrow, 0.1f);
        m.Key(KeyCode.LeftArrow, 0.1f);
        Focus("1008", "第一章");
        // Up and Down move four levels, one row. Down from the lower row reaches BackButton, and
        // Up returns to 1008.
        m.Key(KeyCode.UpArrow, 0.1f);
        Focus("1004", "第一章");
        m.Key(KeyCode.DownArrow, 0.1f);
        Focus("1008", "第一章");
        m.Key(KeyCode.DownArrow, 0.1f);
        Assert.Equal("BackButton", Scene.Selected.name);
        m.Key(KeyCode.UpArrow, 0.1f);
        Focus("1008", "第一章");
        // Up to 1004, then Left twice to 1002, and Down to 1006 in the row below.
        m.Key(KeyCode.UpArrow, 0.1f);
        m.Key(KeyCode.LeftArrow, 0.1f);
        m.Key(KeyCode.LeftArrow, 0.1f);
        Focus("1002", "第一章");
        m.Key(KeyCode.DownArrow, 0.1f);
        Focus("1006", "第一章");
        // Right twice to 1008, then Up to 1004. From there Right twice to 1006 in the lower row,
        // and Down goes to BackButton.
        m.Key(KeyCode.RightArrow, 0.1f);
        m.Key(KeyCode.RightArrow, 0.1f);
        m.Key(KeyCode.UpArrow, 0.1f);
        Focus("1004", "第一章");
        m.Key(KeyCode.RightArrow, 0.1f);
        m.Key(KeyCode.RightArrow, 0.1f);
        m.Key(KeyCode.DownArrow, 0.1f);
        Assert.Equal("BackButton", Scene.Selected.name);
    }

    [Fact]
    public void StartALevelWithThePlaneAndBombOffers()
    {
        // A pass count of 1 unlocks 1002, so focus opens on it.
        var m = MenuScene.Open("passcount", "1");
        var cards = Scene.Obj("Canvas/LevelSelectBg/BuyPlanelBg").transform;
        m.Key(KeyCode.Return);
        // Picking the level saves it and opens the plane cards focused on PlayGameButton.
        m.Key(KeyCode.Return, 0.1f);
        Assert.Equal("1002", PlayerPrefs.GetString("level"));
        Assert.Equal(Vector3.one, cards.localScale);
        Assert.Equal("PlayGameButton", Scene.Selected.name);
        // Playing with the default plane loads the level scene.
        m.Key(KeyCode.Return, 0);
        Assert.Equal("Excess", Application.loadedLevelName);

        // Reopen keeps the save and the load counter. Focus returns to 1002, and a single Return
        // brings the count to 2.
        MenuScene.Reopen();
        Assert.Equal("1002", Scene.Selected.name);
        m.Key(KeyCode.Return, 0);
        Assert.Equal(2, Host.SceneLoads);

        // With all three planes owned, the Return leads to the bomb offer after 1.1 s, focused on
        // its cancel button.
        MenuScene.Reopen("plane2", "100201", "plane3", "100301");
        m.Key(KeyCode.Return, 1.1f);
        Assert.Equal(Vector3.one, Scene.Obj("Canvas/LevelSelectBg/BuyBombBg").transform.localScale);
        Assert.Equal("CanelGetBombButton", Scene.Selected.name);
        m.Key(KeyCode.LeftArrow, 0);
        m.Key(KeyCode.Return);
        Assert.Equal("ConfirmBuyBombButton", Scene.Selected.name);
        // Confirming the bomb pack bills it, and the bomb count stays 0 until payment.
        m.Key(KeyCode.Return, 0.1f);
        Assert.Equal((6.0, "超能力量3吨"), MenuScene.Bill);
        Assert.Equal("0", PlayerPrefs.GetString("bomb"));
        // Cancelling the payment confirmation still loads the level, which brings the count to 3.
        m.Key(KeyCode.RightArrow, 0);
        m.Key(KeyCode.Return, 0);
        Assert.Equal(3, Host.SceneLoads);

        // With plane 2 owned, its card is hidden and Right goes from PlayGameButton to the plane 3
        // card.
        m = MenuScene.Open("plane2", "100201");
        m.Key(KeyCode.Return);
        m.Key(KeyCode.Return, 0.1f);
        Assert.Equal(Vector3.zero, m.menu.buyPlaneArray[1].transform.parent.localScale);
        m.Key(KeyCode.RightArrow, 0);
        Assert.Equal("Plane3Button", Scene.Selected.name);
        m.Key(KeyCode.Return, 0);
        Assert.Equal((30.0, "人物诺诺购买"), MenuScene.Bill);

        // plane2 is unowned but saved as fightplane, so picking a level offers to buy it for 1500.
        m = MenuScene.Open("fightplane", "100201");
        m.Key(KeyCode.Return);
        m.Key(KeyCode.Return);
        // The buy prompt opens at full scale with the 1500 price, focused on FightPlaneButton.
        Assert.Equal(Vector3.one, m.menu.promptBuy.transform.localScale);
        Assert.Equal("1500", m.menu.buyPlaneMoney2.text);
        Assert.Equal("FightPlaneButton", Scene.Selected.name);
        // Cancelling resets fightplane to plane 1 and loads the level.
        m.Key(KeyCode.RightArrow, 0);
        m.Key(KeyCode.Return, 0);
        Assert.Equal("100101", PlayerPrefs.GetString("fightplane"));
        Assert.Equal("Excess", Application.loadedLevelName);

        // Cancelling the second confirmation also gives the unpaid plane back.
        m = MenuScene.Open("fightplane", "100201");
        // The third Return picks FightPlaneButton, which opens the second confirmation.
        m.Key(KeyCode.Return);
        m.Key(KeyCode.Return);
        m.Key(KeyCode.Return);
        Assert.Equal("SecondaryConfirmationBuy", Scene.Selected.name);
        m.Key(KeyCode.RightArrow, 0);
        m.Key(KeyCode.Return, 0);
        Assert.Equal("100101", PlayerPrefs.GetString("fightplane"));
        Assert.Equal("0", PlayerPrefs.GetString("plane2"));
        Assert.Equal("Excess", Application.loadedLevelName);
    }

    [Fact]
    public void GiftPackPopsUpOnceAfterIdling()
    {
        var m = MenuScene.Open("gold", "10", "bomb", "1");
        // After 12.2 s of idling the gift pack is still closed. 0.6 s later it is open and focused
        // on its get button.
        Scene.Frames(12.2f);
        Assert.Equal(Vector3.zero, m.menu.giftBagBg.transform.localScale);
        Scene.Frames(0.6f);
        Assert.Equal(Vector3.one, m.menu.giftBagBg.transform.localScale);
        Assert.Equal("GetGiftGagButton", Scene.Selected.name);
        m.Key(KeyCode.Return, 0);
        // Return bills the pack, and the gold stays 10 until payment.
        Assert.Equal((9.9, "礼包(内含5吨超能力量和20000金币)"), MenuScene.Bill);
        Assert.Equal("10", PlayerPrefs.GetString("gold"));
        // PayOk adds 20000 gold and 5 bombs, 10 to 20010 and 1 to 6, and closes the pack.
        m.pay.PayOk("");
        Assert.Equal("20010", PlayerPrefs.GetString("gold"));
        Assert.Equal("6", PlayerPrefs.GetString("bomb"));
        Assert.Equal(Vector3.zero, m.menu.giftBagBg.transform.localScale);
        // Thirteen more idle seconds do not open it again.
        Scene.Frames(13);
        Assert.Equal(Vector3.zero, m.menu.giftBagBg.transform.localScale);

        // Right and Return cancel the pack. Focus returns to ShotsButton and no billing call is
        // recorded.
        m = MenuScene.Open();
        Scene.Frames(12.8f);
        m.Key(KeyCode.RightArrow, 0);
        Assert.Equal("GetGiftGagCancelButton", Scene.Selected.name);
        m.Key(KeyCode.Return, 0);
        Assert.Equal(Vector3.zero, m.menu.giftBagBg.transform.localScale);
        Assert.Equal("ShotsButton", Scene.Selected.name);
        Assert.Empty(AndroidJavaObject.Calls);

        // Back closes the pack and gives the focus back too.
        m = MenuScene.Open();
        Scene.Frames(12.8f);
        // Escape closes the open pack.
        m.Key(KeyCode.Escape, 0);
        Assert.Equal(Vector3.zero, m.menu.giftBagBg.transform.localScale);
        Assert.Equal("ShotsButton", Scene.Selected.name);
        // The next Return acts on ShotsButton and starts no billing.
        m.Key(KeyCode.Return, 0);
        Assert.Empty(AndroidJavaObject.Calls);
    }
}
