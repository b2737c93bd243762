/*
 * Builds the menu scene for a test out of path-named objects made through Scene. Each menu
 * script's fields are wired before its Awake, and the scripts and level buttons are handed back to
 * the tests. Open resets to a new process with the first-launch save and then calls Reopen. Reopen
 * applies further save pairs, builds the objects and runs 0.1 s of frames before returning. The
 * constructor makes the panels, icons and level buttons before the scripts that take them, so
 * PlayerInformation and ButtonSelect come last. Bill reads the newest recorded Android call, and
 * Key presses a key and then lets frames pass.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// The menu scene (1), built as its scene file would hold it: the Canvas paths ButtonSelect and
// PlayerInformation look up, the three PlayerIcon planes, the level buttons, shop and pop-ups,
// and the menu scripts with their fields.
class MenuScene
{
    /// <summary>
    /// Handles the tests inspect. Each is set once in the constructor and points at the same object
    /// its script was wired with.
    /// </summary>
    public ButtonSelect menu;
    public PlayerInformation planes;
    public PropertyShow bars;
    public LevelBgSelect levelPages;
    public ShoppingBgSlide shopPages;
    public IGamePay pay;
    public HandContorller hand;
    /// <summary>
    /// The 40 level buttons in index order. These are the same objects ButtonSelect receives as
    /// levelButtonArray.
    /// </summary>
    public Button[] levels;

    /// <summary>
    /// Makes count components named by index under parent. For example, Pips with 5 gives Pips/0 to
    /// Pips/4, and a count of 0 gives an empty array.
    /// </summary>
    static T[] Many<T>(string parent, int count) where T : Component =>
        Enumerable.Range(0, count).Select(i => Scene.Add<T>(parent + "/" + i)).ToArray();

    // A new process's menu with the first launch's save, changed by the given key/value pairs.
    public static MenuScene Open(params string[] save)
    {
        // Launch clears the engine, statics and save folder, seeds the default save and then
        // applies these pairs. The pairs alternate key and value.
        Scene.Launch(save);
        // Reopen gets no pairs here, because the caller's changes were already applied in Launch.
        return Reopen();
    }
    // The menu loaded again in the same process, with these save changes.
    public static MenuScene Reopen(params string[] save)
    {
        // Without Launch, the engine, statics, save and load counter of the running test stay as
        // they are, so this is a return to the menu within the same process.
        Scene.Save(save);
        // The constructor wires every script before any frame runs.
        var scene = new MenuScene();
        // These frames let the scripts start and settle before a test reads focus or positions.
        Scene.Frames(0.1f);
        return scene;
    }

    MenuScene()
    {
        // Scene.Obj makes each anchor on first use and caches it by path, so later lookups of the
        // same path get the same object.
        var center = Scene.Obj("Positions/Center").transform;
        var left = Scene.Obj("Positions/Left").transform;
        var right = Scene.Obj("Positions/Right").transform;
        // Center stays at the origin while left and right sit 30 units either side of it. The
        // tests compare panel positions with these transforms, so the three must differ.
        left.position = new Vector3(-30, 0, 0);
        right.position = new Vector3(30, 0, 0);
        // The three sub-screens start at rightPos, which is where the tests expect a panel to be
        // again after Escape.
        foreach (var panel in new[] { "Canvas/PlaneBg", "Canvas/LevelSelectBg", "Canvas/ShoppingBg" })
            Scene.Obj(panel).transform.position = right.position;
        Scene.Add<Image>("Canvas/PlaneBg/CombatIcon");
        Scene.Add<Text>("Canvas/PlaneBg/IntensifyPrompt/Money");
        // Hidden sets localScale to zero. The tests treat a scale of one as open and zero as
        // closed.
        Scene.Hidden("Canvas/PlaneBg/IntensifyPrompt");
        Scene.Btn("Canvas/LevelSelectBg/BackButton");
        Scene.Hidden("Canvas/ShoppingBg/Prompt");
        Scene.Btn("Canvas/ShoppingBg/Prompt/CancelButton");
        Scene.Btn("Canvas/ShoppingBg/Prompt/ShoppingButton");
        Scene.Add<Text>("Canvas/ShoppingBg/Bomb/Image/Count").text = "3";
        Scene.Add<Text>("Canvas/ShoppingBg/Bomb/Count");
        Scene.Hidden("Canvas/ShoppingBg/Bomb");
        Scene.Hidden("Canvas/Bg/ExitPrompt");
        // Every level-select pop-up starts closed, so a scale of one in a test can only come from
        // a menu script.
        foreach (var pop in new[] { "BuyPlanelBg", "ConfirmBuyBg", "BuyHint", "BuyBombBg", "ConfirmBuyBombBg", "PromptBuy" })
            Scene.Hidden("Canvas/LevelSelectBg/" + pop);
        // Each plane icon is named by its plane ID and tagged PlayerIcon. The tests find a
        // PlayerIcon by tag and compare its name with a save ID.
        var icons = new[] { "100101", "100201", "100301" }.Select(id =>
        {
            var icon = Scene.Obj("Canvas/PlaneBg/Icons/" + id);
            icon.tag = "PlayerIcon";
            return icon;
        }).ToArray();
        // The gift pop-ups, the second confirmation, the plane-screen prompts and every hint start
        // closed at scale zero.
        foreach (var hidden in new[] { "GiftBag", "GiftBuy", "Secondary", "Canvas/PlaneBg/UpgradeLevelBg", "Canvas/PlaneBg/BuyGoldPrompt",
            "Hints/Fight", "Hints/Buy", "Hints/GoFight", "Hints/Upgrade", "Hints/Gold", "Hints/Level", "Hints/NotBuy", "Canvas/PlaneBg/PromptBuy" })
            Scene.Hidden(hidden);

        // Each level gets its own path under LevelButton, with a label, three stars and a badge as
        // children, an OnButtonSelect, and a Button.
        levels = Enumerable.Range(0, 40).Select(i =>
        {
            // Eight levels per chapter, named chapter * 1000 + level. For example, i = 0 gives
            // 1001, i = 9 gives (1 + 1) * 1000 + 1 + 1 = 2002, and i = 39 gives 5008.
            string path = $"Canvas/LevelSelectBg/LevelButton/{(i / 8 + 1) * 1000 + i % 8 + 1}";
            var label = Scene.Add<Text>(path + "/Label");
            label.enabled = false;
            // Obj makes the Label first, so the children are Label at 0, Star1 to Star3 at 1 to 3,
            // and Badge at 4. The tests read them by GetChild index, so this order must stay.
            for (int star = 1; star <= 3; star++) Scene.Add<Image>(path + "/Star" + star).enabled = false;
            Scene.Obj(path + "/Badge").SetActive(false);
            // Four columns two units apart and two rows per chapter. For example, i = 5 sits at
            // (2, -2), and i = 8 is at (0, 0) again, on top of i = 0.
            Scene.Obj(path).transform.position = new Vector3(i % 4 * 2, -(i / 4 % 2) * 2, 0);
            Scene.Obj(path).AddComponent<OnButtonSelect>();
            var button = Scene.Obj(path).AddComponent<Button>();
            // Every level starts locked and without its label or stars. The tests expect the saved
            // pass count to unlock them.
            button.interactable = false;
            return button;
        }).ToArray();
        // The arrow is found by this tag. Its parent ArrowHolder, which ButtonSelect gets as
        // arrow, is expected to sit on the focused level.
        Scene.Obj("Canvas/LevelSelectBg/ArrowHolder/Arrow").tag = "Arrow";
        Scene.Add<Image>("Canvas/LevelSelectBg/ArrowHolder/Arrow").enabled = false;

        // The tests call PayOk on this component to stand for a finished payment.
        pay = Scene.Add<IGamePay>("IGamePay");
        // The four AudioSources are wired into AudioManager before its Awake.
        Scene.Script<AudioManager>("AudioManager", a =>
        {
            a.cameraAudio = Scene.Add<AudioSource>("AudioManager/Camera");
            a.light = Scene.Add<AudioSource>("AudioManager/Light");
            a.audio = Scene.Add<AudioSource>("AudioManager/Audio");
            a.playAudio = Scene.Add<AudioSource>("AudioManager/Play");
        });
        bars = Scene.Script<PropertyShow>("PropertyShow", p =>
        {
            p.speedArray = Scene.Add<Image>("PropertyShow/Speed");
            p.hpArray = Scene.Add<Image>("PropertyShow/Hp");
            p.damageArray = Scene.Add<Image>("PropertyShow/Damage");
        });
        // The ScrollRect goes on before LevelBgSelect on the same object. The tests read its
        // horizontalNormalizedPosition through GetComponent.
        Scene.Add<ScrollRect>("Canvas/LevelSelectBg/Pages");
        levelPages = Scene.Script<LevelBgSelect>("Canvas/LevelSelectBg/Pages", l => l.levelName = Scene.Add<Text>("Canvas/LevelSelectBg/Title"));
        Scene.Add<ScrollRect>("Canvas/ShoppingBg/Pages");
        shopPages = Scene.Script<ShoppingBgSlide>("Canvas/ShoppingBg/Pages", s =>
        {
            s.pos1 = Scene.Add<Image>("Canvas/ShoppingBg/Dot1");
            s.pos2 = Scene.Add<Image>("Canvas/ShoppingBg/Dot2");
            // The dot sprites are named off and on, so the tests can tell which page dot is lit by
            // the sprite name.
            s.spriteArray = new[] { new Sprite { name = "off" }, new Sprite { name = "on" } };
        });
        hand = Scene.Script<HandContorller>("Canvas/Bg/ShotsButton/Hand", h =>
        {
            // HandTop starts at the hand's own position and HandBottom 0.3 units below it. The
            // level test expects the hand to move down within 0.1 s.
            h.startPos = Scene.Obj("Positions/HandTop");
            h.endPos = Scene.Obj("Positions/HandBottom");
            h.startPos.transform.position = h.transform.position;
            h.endPos.transform.position = h.transform.position + new Vector3(0, -0.3f, 0);
        });

        // PlayerInformation takes the icons built above as player1 to player3, and the hints and
        // prompts made hidden earlier.
        planes = Scene.Script<PlayerInformation>("PlayerInformation", p =>
        {
            p.gold = Scene.Add<Text>("Canvas/PlaneBg/Gold");
            p.upgradeGold = Scene.Add<Text>("Canvas/PlaneBg/UpgradeGold");
            p.goldImage = Scene.Obj("Canvas/PlaneBg/GoldImage");
            p.player1 = icons[0];
            p.player2 = icons[1];
            p.player3 = icons[2];
            p.upgradeHint = Scene.Obj("Hints/Upgrade");
            p.goldHint = Scene.Obj("Hints/Gold");
            p.levelHint = Scene.Obj("Hints/Level");
            p.notBuyHint = Scene.Obj("Hints/NotBuy");
            p.levelShowArray = Many<Image>("Canvas/PlaneBg/Pips", 5);
            // The tests read the five level pips by these sprite names.
            p.levelSprite = new[] { new Sprite { name = "empty" }, new Sprite { name = "low" }, new Sprite { name = "high" } };
            p.levelText = Scene.Add<Text>("Canvas/PlaneBg/Level");
            p.goldBg = Scene.Obj("Canvas/PlaneBg/GoldBg").transform;
            p.personBg = Many<RawImage>("Canvas/PlaneBg/Person", 3);
            // Each of the three person images carries a PlayerEffect with a single texture.
            foreach (var person in p.personBg) person.gameObject.AddComponent<PlayerEffect>().spriteArray = new[] { new Texture() };
            p.personPlaneBg = Many<RawImage>("Canvas/PlaneBg/PersonPlane", 5);
            p.nameImage = Many<Image>("Canvas/PlaneBg/Name", 3);
            p.selectBgArray = Many<Image>("Canvas/PlaneBg/Select", 3);
            p.intensifyPrompt = Scene.Obj("Canvas/PlaneBg/IntensifyPrompt");
            p.intensifyButtonArray = Scene.Btns("Canvas/PlaneBg/IntensifyPrompt", "IntensifyShoppingButton", "IntensifyCancelButton");
            p.upgradeLevelBg = Scene.Obj("Canvas/PlaneBg/UpgradeLevelBg");
            p.upgradeLevelButtonArray = Scene.Btns("Canvas/PlaneBg/UpgradeLevelBg", "UpgradeLevelButton", "UpgradeCancelButton");
            p.moneyCount = Scene.Add<Text>("Canvas/PlaneBg/MoneyCount");
            p.planeMoney = Scene.Add<Text>("Canvas/PlaneBg/PlaneMoney");
            p.BuyGoldPrompt = Scene.Obj("Canvas/PlaneBg/BuyGoldPrompt");
            p.buyGoldPromptArray = Scene.Btns("Canvas/PlaneBg/BuyGoldPrompt", "IntensifyShoppingButtonBuyGold", "IntensifyCancelButtonBuyGold");
            // The shop's gold text. The plane-screen test expects it to show the same amount as
            // gold.
            p.goldArray = new[] { Scene.Add<Text>("Canvas/ShoppingBg/Gold") };
        });

        // ButtonSelect is wired last, because it takes the level buttons and many objects made
        // above. Obj returns the cached object for a repeated path, so shared panels are the same
        // instances here.
        menu = Scene.Script<ButtonSelect>("ButtonSelect", b =>
        {
            // The tests' focus order follows this array. Up from ShotsButton reaches ShopButton,
            // and Down wraps to PlaneButton.
            b.bgButtonArray = Scene.Btns("Canvas/Bg", "ShotsButton", "ShopButton", "PlaneButton").Select(x => x.gameObject).ToArray();
            b.planeButtonArray = Scene.Btns("Canvas/PlaneBg", "CombatButton1", "CombatButton2", "UpgradeButton", "BackButton").Select(x => x.gameObject).ToArray();
            b.levelButtonArray = levels.Select(x => x.gameObject).ToArray();
            b.shopButtonArray = Scene.Btns("Canvas/ShoppingBg", "Article1", "Article2", "Article3", "Article4").Select(x => x.gameObject).ToArray();
            b.shopBombButtonArray = Scene.Btns("Canvas/ShoppingBg/Bomb", "B0", "B1", "B2", "B3").Select(x => x.gameObject).ToArray();
            b.bg = Scene.Obj("Canvas/Bg");
            b.planeBg = Scene.Obj("Canvas/PlaneBg");
            b.levelSelectBg = Scene.Obj("Canvas/LevelSelectBg");
            b.shoppBg = Scene.Obj("Canvas/ShoppingBg");
            b.centerPos = center;
            b.leftPos = left;
            b.rightPos = right;
            b.planeLeftButton = Scene.Btn("Canvas/PlaneBg/Left");
            b.planeRightButton = Scene.Btn("Canvas/PlaneBg/Right");
            b.bgLeftButton = Scene.Btn("Canvas/Bg/Left");
            b.bgRightButton = Scene.Btn("Canvas/Bg/Right");
            b.bgConfirmButton = Scene.Btn("Canvas/Bg/ExitPrompt/ExitPromptConfirmButton");
            b.bgCancelButton = Scene.Btn("Canvas/Bg/ExitPrompt/ExitPromptConcelButton");
            b.buyGoldTextCount = Scene.Add<Text>("Canvas/ShoppingBg/GoldCount");
            b.moneyText = Scene.Add<Text>("Canvas/ShoppingBg/Money");
            b.fightHint = Scene.Obj("Hints/Fight");
            b.combatButton = Scene.Add<Image>("Canvas/PlaneBg/CombatLabel");
            b.combatBg = new[] { new Sprite(), new Sprite() };
            b.goldIcon = Scene.Obj("Canvas/PlaneBg/GoldIcon");
            b.goldIconText = Scene.Add<Text>("Canvas/PlaneBg/GoldIcon/Price");
            // The price starts at 1500, the figure the level test later expects to find in
            // buyPlaneMoney2.
            b.goldIconText.text = "1500";
            b.goFight = Scene.Add<Image>("Canvas/PlaneBg/GoFight");
            b.fight = Scene.Add<Image>("Canvas/PlaneBg/Fight");
            b.buyPlane = Scene.Add<Image>("Canvas/PlaneBg/BuyPlane");
            b.upgradeButton = Scene.Add<Image>("Canvas/PlaneBg/UpgradeLabel");
            b.upgradeBg = new[] { new Sprite(), new Sprite() };
            b.levelShow = Scene.Obj("Canvas/PlaneBg/LevelShow");
            b.shoppingBackButton = Scene.Btn("Canvas/ShoppingBg/BackButton");
            b.buyHint = Scene.Obj("Hints/Buy");
            b.goFightHint = Scene.Obj("Hints/GoFight");
            b.bombCountText = Scene.Add<Text>("Canvas/ShoppingBg/BombCount");
            b.promptBuy = Scene.Obj("Canvas/LevelSelectBg/PromptBuy");
            b.buyPlaneMoney = Scene.Add<Text>("Canvas/LevelSelectBg/PlaneMoney");
            b.buyPlaneMoney2 = Scene.Add<Text>("Canvas/LevelSelectBg/PlaneMoney2");
            b.fightPlaneArray = Scene.Btns("Canvas/LevelSelectBg/PromptBuy", "FightPlaneButton", "FightPlaneCancelButton");
            b.textArray = new[] { Scene.Add<Text>("Canvas/PlaneBg/Text0").gameObject, Scene.Obj("Canvas/PlaneBg/Text1") };
            // Each plane card button sits under its own Card{i}. This lets a test check whether a
            // card is shown through the button's parent scale.
            b.buyPlaneArray = new[] { "PlayGameButton", "Plane2Button", "Plane3Button" }
                .Select((n, i) => Scene.Btn($"Canvas/LevelSelectBg/BuyPlanelBg/Card{i}/{n}")).ToArray();
            b.payButtonArray = Scene.Btns("Canvas/LevelSelectBg/ConfirmBuyBg", "ConfirmBuyPlaneButton", "CancelBuyPlaneButton");
            b.buyBombArray = Scene.Btns("Canvas/LevelSelectBg/ConfirmBuyBombBg", "ConfirmBuyBombButton", "CancelBuyBombButton");
            b.giftBagBg = Scene.Obj("GiftBag");
            b.giftBuyBg = Scene.Obj("GiftBuy");
            b.giftBagGetArray = Scene.Btns("GiftBag", "GetGiftGagButton", "GetGiftGagCancelButton");
            b.giftBagArray = Scene.Btns("GiftBuy", "BuyGiftBagButton", "CancelGiftBagButton");
            b.secondaryConfirmationBg = Scene.Obj("Secondary");
            b.moneyInfo = Scene.Add<Text>("Secondary/Money");
            b.secondaryConfirmationButtonArray = Scene.Btns("Secondary", "SecondaryConfirmationBuy", "SecondaryConfirmationCancel");
            b.getButton = Scene.Btns("Canvas/LevelSelectBg/BuyBombBg", "GetButton", "CanelGetBombButton");
            // The same ExitPrompt, GiftBag, Secondary and BuyGoldPrompt objects made above,
            // because Obj returns its cached object for a path.
            b.panel = new[] { Scene.Obj("Canvas/Bg/ExitPrompt"), Scene.Obj("GiftBag"), Scene.Obj("Secondary"), Scene.Obj("Canvas/PlaneBg/BuyGoldPrompt") };
            b.arrow = Scene.Obj("Canvas/LevelSelectBg/ArrowHolder");
            b.arrow2 = Scene.Add<Image>("Canvas/LevelSelectBg/Arrow2").gameObject;
            // Five card anchors, all left at the origin.
            b.bgPos = Enumerable.Range(0, 5).Select(i => Scene.Obj("Positions/Card" + i).transform).ToArray();
        });
    }

    public Transform Center => menu.centerPos;
    // The last billing request: its price and goods.
    public static (double price, string goods) Bill
    {
        get
        {
            // With no recorded call the index is -1 and the lookup throws, so read Bill only after
            // a purchase has been started.
            var (method, args) = AndroidJavaObject.Calls[AndroidJavaObject.Calls.Count - 1];
            Xunit.Assert.Equal("onPay", method);
            // The first two arguments of the call are taken as the price and the goods name.
            return ((double)args[0], (string)args[1]);
        }
    }
    /// <summary>
    /// The default wait of 0.6 s lets a slide or pop-up finish. Passing 0 still runs one frame,
    /// which is enough for a focus move.
    /// </summary>
    public void Key(KeyCode key, float after = 0.6f)
    {
        Scene.Press(key);
        Scene.Frames(after);
    }
}
