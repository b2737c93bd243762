/*
 * Builds the battle scene for the tests and registers every prefab the battle loads through
 * Resources, then drives the intro and reads back what is on the field. Open is the only way in:
 * it launches the process with the given save, writes the level, sets the fight flag, registers
 * the prefabs with Host.Prefab, and only then runs the private constructor that lays out the scene
 * objects and wires the scripts' fields. Play, PageTalk and BossFight advance frames and page the
 * dialogue with Return key events. The remaining members look objects up by tag, so they see only
 * what is live in the scene.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// The battle scene (3) as its scene file holds it, and the prefabs the battle instantiates. The
// intro starts it; GameContorller stays disabled until the intro enables it.
class BattleScene
{
    public GameContorller game;
    public InterludeContorller intro;
    public PositionInfo pos;
    public BoundaryDelete boundary;
    public IGamePay pay;
    public BgMove[] layers;

    /// <summary>
    /// Tags the object and gives it a Rigidbody2D and a SpriteRenderer, returning the same object
    /// so the calls can chain.
    /// </summary>
    static GameObject Body(GameObject go, string tag)
    {
        go.tag = tag;
        go.AddComponent<Rigidbody2D>();
        go.AddComponent<SpriteRenderer>();
        return go;
    }

    // A new process on the given level with the first launch's save and these changes.
    public static BattleScene Open(string level, params string[] save)
    {
        Scene.Launch(save);
        // Written after Launch, so it replaces whatever Launch left under the "level" key.
        PlayerPrefs.SetString("level", level);
        ButtonSelect.isFight = true;
        // Prefabs go in before the constructor runs, and Resources.Load checks the host-registered
        // table first, returning the registered object when its type matches.
        Prefabs();
        return new BattleScene();
    }

    static void Prefabs()
    {
        // The three plane families; each becomes a Player/<family> prefab tagged Player.
        foreach (var family in new[] { "100101", "100201", "100301" })
        {
            var player = Body(Host.Prefab("Player/" + family), "Player");
            player.AddComponent<BoxCollider2D>();
            player.AddComponent<Animator>();
            // The plane is held inside x from -13 to 8 and y from -4.5 to 4.5.
            player.AddComponent<PlayerContorller>().boundary = new Boundary { xMin = -13, xMax = 8, yMin = -4.5f, yMax = 4.5f };
            var fire = player.AddComponent<BulletsFire>();
            fire.enabled = false;
            // The family's middle digit picks the thousands of the pattern id: "100201" gives
            // 100201 / 100 = 1002, 1002 % 10 = 2, and 2 * 1000 + 1 = 2001; "100101" gives 1001 and
            // "100301" gives 3001.
            fire.dandaoID = int.Parse(family) / 100 % 10 * 1000 + 1;
            // The shot spawn sits one unit ahead of the plane along x.
            Scene.Child(player, "ShotSpawn").transform.localPosition = new Vector3(1, 0, 0);
        }
        // Both folders get ids 1001-1013, 2001-2013 and 3001-3013, plus 3015, 3016, 3018, 3028 and
        // 3037. PlayerBullet leaves out 3004, since BossPrefabs registers that path as the
        // player's beam. That makes 43 player patterns and 44 enemy patterns.
        foreach (var (path, tag) in new[] { ("PlayerBullet/", "Bullet"), ("EnemyBullet/", "EnemyBullet") })
            foreach (int pattern in Enumerable.Range(1, 13).SelectMany(k => new[] { 1000 + k, 2000 + k, 3000 + k }).Where(d => path != "PlayerBullet/" || d != 3004).Concat(new[] { 3015, 3016, 3018, 3028, 3037 }))
            {
                var root = Body(Host.Prefab(path + pattern), tag);
                root.AddComponent<DandohMove>().bulletPos = new Vector3[15];
                for (int i = 1; i <= 2; i++)
                {
                    // Each pattern has two child bullets, 0.3 above and 0.3 below the root, with a
                    // Move but no Collider2D; Shot filters on the collider for that reason.
                    var bullet = Body(Scene.Child(root, "Bullet" + i), tag);
                    bullet.AddComponent<Move>();
                    // Plane 1's first fire-up pattern homes: its bullets carry TrackMove.
                    if (path == "PlayerBullet/" && pattern == 1004) bullet.AddComponent<TrackMove>();
                    bullet.transform.localPosition = new Vector3(0, i == 1 ? 0.3f : -0.3f, 0);
                }
            }
        for (int n = 1; n <= 17; n++)
        {
            // Enemies Enemy1/1 to Enemy1/17, each with its own AudioSource plus a second one on a
            // muzzle child half a unit behind along x.
            var enemy = Body(Host.Prefab("Enemy1/" + n), "Enemy");
            enemy.AddComponent<BoxCollider2D>();
            enemy.AddComponent<AudioSource>();
            var muzzle = Scene.Child(enemy, "Muzzle");
            muzzle.AddComponent<AudioSource>();
            muzzle.transform.localPosition = new Vector3(-0.5f, 0, 0);
            var script = enemy.AddComponent<EnemyContorller>();
            script.injuredPos = Scene.Child(enemy, "InjuredPos");
            var move = enemy.AddComponent<EnemyMove>();
            // The same flight-pattern marks go to every enemy prefab, whichever pattern it ends up
            // flying.
            move.snakeSpeed = 3;
            move.accelerateMovePosX = 4;
            // The marks of the flight patterns luoji 5, 7 and 8 (enemies 2010-2012).
            move.endlongMovePosX = 6;
            move.endlongMovePosYRange = 1.5f;
            move.firstPosX = 5;
            move.secondPosY = -2;
            move.centerPos = new Vector3(3, 1, 0);
            move.radius = 2.5f;
            // Firing starts disabled.
            enemy.AddComponent<BulletsFire>().enabled = false;
        }
        for (int item = 1001; item <= 1004; item++)
        {
            // The four drops share the Enemy1 folder; their ids 1001-1004 do not clash with the
            // enemy numbers 1-17.
            var drop = Body(Host.Prefab("Enemy1/" + item), "Drop");
            drop.AddComponent<BoxCollider2D>();
            drop.AddComponent<EnemyMove>();
        }
        Host.Prefab("Enemy1/shouji").AddComponent<SpriteRenderer>();
        BossPrefabs();
        var explode = Host.Prefab("BossDeath/Explode3");
        explode.AddComponent<SpriteRenderer>();
        // The explosion gets two blank sprites to cycle through.
        explode.AddComponent<ExplodeEffect>().spriteArray = new[] { new Sprite(), new Sprite() };
        var blast = Host.Prefab("BossDeath/BossDeath3");
        blast.tag = "Trick";
        // The big boss death holds 20 Explode children, all starting inactive.
        blast.AddComponent<BossDeathBig>().explode = Enumerable.Range(0, 20).Select(i =>
        {
            var part = Scene.Child(blast, "Explode" + i);
            part.SetActive(false);
            return part;
        }).ToArray();
    }

    /// <summary>
    /// Adds a SpriteRenderer and an ExplodeEffect whose sprite array has the given number of empty
    /// slots, stepping every 0.1 s; Frames(go, 2) leaves two null entries.
    /// </summary>
    static ExplodeEffect Frames(GameObject go, int frames)
    {
        go.AddComponent<SpriteRenderer>();
        var effect = go.AddComponent<ExplodeEffect>();
        effect.spriteArray = new Sprite[frames];
        effect.intervalTime = 0.1f;
        return effect;
    }

    // The bosses Enemy2/1..8, their patterns BossSkill/<id>, lasers, missile marks, death
    // effect, and plane 3's upgraded pattern, a laser beam.
    static void BossPrefabs()
    {
        for (int n = 1; n <= 8; n++)
        {
            // Bosses Enemy2/1 to Enemy2/8, tagged Boss so that BossObj finds the one in play.
            var boss = Host.Prefab("Enemy2/" + n);
            boss.tag = "Boss";
            boss.AddComponent<AudioSource>();
            // A second AudioSource, kept apart from the first, is handed to the boss script as its
            // warning sound.
            var warning = boss.AddComponent<AudioSource>();
            boss.AddComponent<SpriteRenderer>();
            boss.AddComponent<BoxCollider2D>();
            // The Animator is added but disabled.
            boss.AddComponent<Animator>().enabled = false;
            var script = boss.AddComponent<BossGameContorller>();
            script.isBossStartPos = true;
            script.gaoNengAudio = warning;
            var skill = boss.AddComponent<BossSkill>();
            // The skill script starts disabled, and its two shot spawns sit one unit ahead along
            // -x at y +0.5 and -0.5.
            skill.enabled = false;
            skill.shotSpawn = new[] { Scene.Child(boss, "ShotSpawn0").transform, Scene.Child(boss, "ShotSpawn1").transform };
            skill.shotSpawn[0].localPosition = new Vector3(-1, 0.5f, 0);
            skill.shotSpawn[1].localPosition = new Vector3(-1, -0.5f, 0);
        }
        // Boss skill patterns: unlike the ordinary patterns above, their two bullets carry a
        // BoxCollider2D from the start and are removed after a timer of 1.
        foreach (int pattern in new[] { 3001, 3034, 3035, 3036, 3007 })
        {
            var root = Host.Prefab("BossSkill/" + pattern);
            for (int i = 1; i <= 2; i++)
            {
                var bullet = Body(Scene.Child(root, "Bullet" + i), "EnemyBullet");
                bullet.AddComponent<BoxCollider2D>();
                bullet.AddComponent<SkillBulletMove>().deleteTimer = 1;
                bullet.transform.localPosition = new Vector3(0, i == 1 ? 0.3f : -0.3f, 0);
            }
        }
        foreach (var laser in new[] { "BossLaser", "TaperLaser" })
        {
            // Each laser holder lists its one Beam child, which is tagged Laser so that Lasers
            // finds it, takes a trigger collider, and gets a two-frame effect.
            var holder = Host.Prefab("BossSkill/" + laser);
            holder.AddComponent<AudioSource>();
            var beam = Scene.Child(holder, "Beam");
            holder.AddComponent<LaserManager>().laserArray = new[] { beam };
            beam.tag = "Laser";
            beam.AddComponent<BoxCollider2D>();
            beam.AddComponent<BossLaser>();
            Frames(beam, 2);
        }
        foreach (var mark in new[] { "Warning", "Line" })
        {
            var go = Host.Prefab("BossSkill/" + mark);
            go.AddComponent<SpriteRenderer>();
            // The warning and line marks are removed after 2 seconds.
            go.AddComponent<BulletController>().deleteTime = 2;
        }
        var death = Host.Prefab("BossDeath/BossDeath1");
        // BossDeath1 holds 8 Explode children, each with its two-frame effect disabled.
        death.AddComponent<BossDeath>().explode = Enumerable.Range(0, 8).Select(i =>
        {
            var part = Scene.Child(death, "Explode" + i);
            Frames(part, 2).enabled = false;
            return part;
        }).ToArray();
        // One beam at a time: the root goes after skill 304's cd, when the next one is fired.
        var beamRoot = Host.Prefab("PlayerBullet/3004");
        // The beam root is removed after 0.3 s.
        beamRoot.AddComponent<BulletController>().deleteTime = 0.3f;
        var playerBeam = Scene.Child(beamRoot, "Bullet1");
        playerBeam.tag = "Bullet";
        playerBeam.AddComponent<BoxCollider2D>();
        playerBeam.AddComponent<PlayerLaser>();
        Frames(playerBeam, 2);
    }

    BattleScene()
    {
        // The buy-bomb dialog and its two buttons are made first, because both PositionInfo and
        // GameContorller take references to them.
        var buyBomb = Scene.Hidden("Canvas/BuyBomb").AddComponent<Image>().transform;
        var buy = Scene.Btns("Canvas/BuyBomb", "BuyButton", "BuyBombCancelButton");
        var bombInfo = Scene.Add<Text>("Canvas/Bomb");
        // Index 0 of the returned array is the resurrect button and index 1 the cancel button, as
        // PositionInfo reads them below.
        var die = Scene.Btns("Canvas/DieDialog", "ResurrectionButton", "ResurrectionCancelButton");
        Scene.Hidden("Canvas/DieDialog");
        pay = Scene.Add<IGamePay>("IGamePay");
        Scene.Add<AudioSource>("Audio");
        boundary = Scene.Add<BoundaryDelete>("BoundaryDelete");
        // The deletion boundary's collider is a trigger.
        Scene.Obj("BoundaryDelete").AddComponent<BoxCollider2D>().isTrigger = true;

        pos = Scene.Script<PositionInfo>("PositionInfo", p =>
        {
            // The boss's three stations, all at x = 5: centre, 2.5 up and 2.5 down.
            foreach (var (name, at) in new[] { ("BossStart", new Vector3(5, 0, 0)), ("BossUp", new Vector3(5, 2.5f, 0)), ("BossDown", new Vector3(5, -2.5f, 0)) })
                Scene.Obj("Positions/" + name).transform.position = at;
            p.bossStartPos = Scene.Obj("Positions/BossStart").transform;
            p.bossUpPos = Scene.Obj("Positions/BossUp").transform;
            p.bossDownPos = Scene.Obj("Positions/BossDown").transform;
            p.main = Scene.Add<AudioSource>("PositionInfo/Main");
            p.audio = Scene.Add<AudioSource>("PositionInfo/Audio");
            p.enemyAudio = Scene.Add<AudioSource>("PositionInfo/EnemyAudio");
            p.tanKuangAudio = Scene.Add<AudioSource>("PositionInfo/TanKuang");
            p.attack = Scene.Add<AudioSource>("PositionInfo/Attack");
            p.gradeAudio = Scene.Add<AudioSource>("PositionInfo/Grade");
            p.passLevel = Scene.Add<AudioSource>("PositionInfo/PassLevel");
            p.passDialog = Scene.Hidden("Canvas/PassDialog");
            p.panel = Scene.Obj("Canvas/BossPanel");
            // The boss panel starts at y = 10.
            p.panel.transform.position = new Vector3(0, 10, 0);
            p.hpSprite = Scene.Add<Image>("Canvas/BossPanel/Hp");
            p.bossWarning = Scene.Hidden("Canvas/BossWarning").AddComponent<Image>().GetComponent<RectTransform>();
            p.vs = Scene.Obj("Canvas/Vs");
            p.vsPos = Scene.Obj("Positions/Vs");
            p.bossIconPos = Scene.Obj("Positions/BossIcon");
            // The boss icon's target position is y = 4.
            p.bossIconPos.transform.position = new Vector3(0, 4, 0);
            p.hpValue = Scene.Add<Image>("Canvas/PlayerHp");
            p.resurrectionButton = die[0];
            p.cancelButton = die[1];
            p.buyBomb = buyBomb.GetComponent<RectTransform>();
            p.diedialog = Scene.Obj("Canvas/DieDialog");
            p.buyButton = buy[0];
            p.bombCanaelButton = buy[1];
            p.bombInfo = bombInfo;
            foreach (var name in new[] { "Score", "LeftRainbowStart", "RightRainbowStart", "LeftRainbowEnd", "RightRainbowEnd",
                "LevelIconStart", "LevelIconEnd", "Gold", "Player", "Up", "Down" })
                Scene.Obj("Positions/" + name);
            p.scorePos = Scene.Obj("Positions/Score");
            p.leftRainbowStartPos = Scene.Obj("Positions/LeftRainbowStart");
            p.rightRainbowStartPos = Scene.Obj("Positions/RightRainbowStart");
            p.leftRainbowEndPos = Scene.Obj("Positions/LeftRainbowEnd");
            p.rightRainbowEndPos = Scene.Obj("Positions/RightRainbowEnd");
            p.levelIconStartPos = Scene.Obj("Positions/LevelIconStart");
            p.levelIconEndPos = Scene.Obj("Positions/LevelIconEnd");
            p.goldPos = Scene.Obj("Positions/Gold");
            p.playerPos = Scene.Obj("Positions/Player");
            p.upPos = Scene.Obj("Positions/Up");
            p.downPos = Scene.Obj("Positions/Down");
            p.warning1 = Scene.Hidden("Canvas/Warning1");
            p.warning2 = Scene.Hidden("Canvas/Warning2");
            p.image = new[] { Scene.Obj("Canvas/WarningBand1"), Scene.Obj("Canvas/WarningBand2") };
            p.lightImage = Scene.Hidden("Canvas/Light");
            p.bossHead = Scene.Add<Image>("Canvas/BossPanel/Head");
        });

        // Each name gets two copies, at x = 0 and x = 40.7, all scrolling at speed 2. The array
        // comes out in the order LaterBg at 0 and at 40.7, AgoBg at 0 and at 40.7, then CentreBg
        // at 0 and at 40.7.
        var layerNames = new[] { "LaterBg", "AgoBg", "CentreBg" };
        layers = layerNames.SelectMany(name => new[] { 0f, 40.7f }.Select(x =>
        {
            var layer = Scene.Child(Scene.Obj("Background"), name);
            layer.transform.position = new Vector3(x, 0, 0);
            layer.AddComponent<SpriteRenderer>();
            var move = layer.AddComponent<BgMove>();
            move.speed = 2;
            return move;
        })).ToArray();
        var print = Scene.Add<BackGroundPrint>("Background");
        var sr = layers.Select(l => l.GetComponent<SpriteRenderer>()).ToArray();
        (print.bg1, print.bg2, print.agoBg1, print.agoBg2, print.centreBg1, print.centreBg2) = (sr[0], sr[1], sr[2], sr[3], sr[4], sr[5]);

        var gameObj = Scene.Obj("Game Contorller");
        // The controller's object and its AudioSource exist before the script is added, and the
        // intro below keeps this same object as its gameContorller.
        gameObj.AddComponent<AudioSource>();
        game = Scene.Script<GameContorller>("Game Contorller", g =>
        {
            // The game script stays off until the intro turns it on.
            g.enabled = false;
            g.BgArray = layers.Select(l => l.gameObject).ToArray();
            g.gradeText = Scene.Add<Text>("Canvas/Gold");
            g.scoreText = Scene.Add<Text>("Canvas/Score");
            // The score text starts at "0".
            g.scoreText.text = "0";
            g.bombInfo = bombInfo;
            g.bossName = Scene.Add<Text>("Canvas/BossPanel/Name");
            g.dieDialogArray = die;
            g.dieDialog = Scene.Obj("Canvas/DieDialog").GetComponent<RectTransform>();
            g.passDialog = Scene.Obj("Canvas/PassDialog").GetComponent<RectTransform>();
            // Pass dialog buttons: exit, rest and pass, in that order.
            g.passDialogArray = Scene.Btns("Canvas/PassDialog", "PassExitButton", "RestButton", "PassButton");
            g.buyBombDialog = buyBomb.GetComponent<RectTransform>();
            g.buyBombCancelArray = buy;
            g.exitDialog = Scene.Hidden("Canvas/ExitDialog").GetComponent<RectTransform>();
            g.exitBgArray = Scene.Btns("Canvas/ExitDialog", "ExitConfirmButton", "ExitCancelButton");
            g.bombHint = Scene.Hidden("Canvas/BombHint");
            g.giftBagGetBg = Scene.Hidden("Canvas/GiftBagGet");
            g.giftBagBuyBg = Scene.Hidden("Canvas/GiftBagBuy");
            g.SecondaryConfirmationBg = Scene.Hidden("Canvas/Secondary");
            g.moneyInfo = Scene.Add<Text>("Canvas/Secondary/Money");
            g.SecondaryConfirmationArray = Scene.Btns("Canvas/Secondary", "BuyGoodsButton", "CancelGoodsButton");
        });

        intro = Scene.Script<InterludeContorller>("InterludeContorller", i =>
        {
            i.gameContorller = gameObj;
            i.head = Scene.Add<Image>("Canvas/Talk/Head");
            // Three talk heads, told apart only by their names.
            i.headArray = new[] { new Sprite { name = "head1" }, new Sprite { name = "head2" }, new Sprite { name = "head3" } };
            i.bgAudio = Scene.Add<AudioSource>("InterludeContorller/Music");
            i.playerImage = Scene.Add<Image>("Canvas/Talk/PlayerImage");
            i.enemyImage = Scene.Add<Image>("Canvas/Talk/EnemyImage");
            i.playerName = Scene.Add<Text>("Canvas/Talk/PlayerName");
            i.enemyName = Scene.Add<Text>("Canvas/Talk/EnemyName");
            i.playerTalkBg = Scene.Obj("Canvas/Talk/PlayerTalkBg");
            i.enemyTalkBg = Scene.Obj("Canvas/Talk/EnemyTalkBg");
            i.playTalk = Scene.Add<Text>("Canvas/Talk/PlayerTalkBg/Text");
            i.enemyTalk = Scene.Add<Text>("Canvas/Talk/EnemyTalkBg/Text");
            i.talkBg = Scene.Obj("Canvas/Talk");
            i.leftRainbow = Scene.Obj("Canvas/LeftRainbow");
            i.rightRainbow = Scene.Obj("Canvas/RightRainbow");
            i.levelIcon = Scene.Obj("Canvas/LevelIcon");
            i.levelText = Scene.Add<Text>("Canvas/LevelIcon/Text");
            i.goldIcon = Scene.Obj("Canvas/GoldIcon");
            i.playerIcon = Scene.Obj("Canvas/PlayerIcon");
            i.score = Scene.Obj("Canvas/ScoreIcon");
            i.go = Scene.Hidden("Canvas/IntroExit");
            i.buttonArray = Scene.Btns("Canvas/IntroExit", "IntroExitButton", "IntroCancelButton");
            i.hand = new[] { "Canvas/Talk/Hand1", "Canvas/Talk/Hand2" }.Select(path =>
            {
                var hand = Scene.Add<HandContorller>(path);
                // The hand's start and end both point at the same <path>Pos object.
                hand.startPos = hand.endPos = Scene.Obj(path + "Pos");
                return hand.gameObject;
            }).ToArray();
        });
        // The talk panel and its two speech bubbles are switched off only after the intro script
        // already holds references to them.
        foreach (var talk in new[] { "Canvas/Talk", "Canvas/Talk/PlayerTalkBg", "Canvas/Talk/EnemyTalkBg" }) Scene.Obj(talk).SetActive(false);
    }

    // The intro's banner (3 s) and its opening lines paged with Return, then play.
    public void Play()
    {
        // The banner's 3 s, plus 0.1 s of margin.
        Scene.Frames(3.1f);
        PageTalk();
    }
    // Pages the dialogue on screen with Return until it ends.
    public void PageTalk()
    {
        while (intro.isTalk)
        {
            // One Return key-up per page, followed by 0.05 s of frames before the next check of
            // isTalk.
            Host.Key(KeyCode.Return, EventType.KeyUp);
            Scene.Frames(0.05f);
        }
    }
    // A boss level played up to the boss's arrival, its arrival lines paged through.
    public static BattleScene BossFight(string level = "1005", params string[] save)
    {
        var b = Open(level, save);
        b.Play();
        // Steps until Time.timeScale leaves 1, which this method takes as the boss's arrival, or
        // until 2000 calls have passed.
        for (int i = 0; i < 2000 && Time.timeScale == 1; i++) Scene.Frames(0);
        b.PageTalk();
        return b;
    }
    /// <summary>
    /// These find the first live object with the tag, so they refer to the instance in play, not to
    /// the registered prefab.
    /// </summary>
    public GameObject BossObj => GameObject.FindGameObjectWithTag("Boss");
    public BossGameContorller Boss => BossObj.GetComponent<BossGameContorller>();
    public GameObject Player => GameObject.FindGameObjectWithTag("Player");
    public PlayerContorller Plane => Player.GetComponent<PlayerContorller>();
    // A flying bullet of the player's or the enemies' that has started (its collider is added).
    public static GameObject Shot(string tag = "Bullet") => GameObject.FindGameObjectsWithTag(tag)
        .FirstOrDefault(g => g.GetComponent<Move>() != null && g.GetComponent<Collider2D>() != null && g.GetComponent<Collider2D>().enabled);
    // An enemy pattern's bullet, fired by the host at the given damage.
    public static GameObject EnemyShot(int damage)
    {
        // Instantiates the enemy pattern 2001 at (0, 4, 0), steps a zero-length frame so it
        // starts, then sets the damage on the first Move found among its children.
        var root = (GameObject)Object.Instantiate(Resources.Load("EnemyBullet/2001"), new Vector3(0, 4, 0), Quaternion.identity);
        Scene.Frames(0);
        var shot = root.GetComponentInChildren<Move>();
        shot.damage = damage;
        return shot.gameObject;
    }
    /// <summary>
    /// Finds the Beam children of laser holders in the scene; each beam must still carry its
    /// BossLaser.
    /// </summary>
    public static BossLaser[] Lasers => GameObject.FindGameObjectsWithTag("Laser").Select(g => g.GetComponent<BossLaser>()).ToArray();
    /// <summary>
    /// Untagged objects with exactly this name.
    /// </summary>
    public static GameObject[] Untagged(string name) => GameObject.FindGameObjectsWithTag("Untagged").Where(g => g.name == name).ToArray();
    /// <summary>
    /// Enemy-tagged objects filtered by exact name.
    /// </summary>
    public static GameObject[] Named(string name) => GameObject.FindGameObjectsWithTag("Enemy").Where(e => e.name == name).ToArray();
    public GameObject[] Enemies => GameObject.FindGameObjectsWithTag("Enemy");
}
