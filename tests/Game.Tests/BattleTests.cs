/*
 * Drives the battle scene end to end through xUnit facts. Each test opens a level with
 * BattleScene.Open, sometimes with an extra key and value such as a bomb or gold count. It
 * advances simulated time with Scene.Frames, feeds input through Host.Key or Scene.Press, and
 * makes contacts with Host.Touch. It then asserts on game objects, Time.timeScale, PlayerPrefs and
 * the loaded scene. Most timings are bracketed: one check before an event and one after it bound
 * the window in which the event must happen. Static state such as GameContorller flags and the
 * GameConfigure drop table outlives a test, so the drop-chance test restores the row it edits.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BattleTests
{
    [Fact]
    public void IntroBannerThenOpeningLinesThenPlay()
    {
        // At 2.9 s the level banner reading 1-1 is still up and time runs normally. By 3.1 s the
        // opening dialogue has paused the game by setting timeScale to 0.
        var b = BattleScene.Open("1001");
        Scene.Frames(2.9f);
        Assert.Equal(1, Time.timeScale);
        Assert.False(b.intro.isTalk);
        Assert.Equal("1-1", b.intro.levelText.text);
        Assert.Equal("head1", b.intro.head.sprite.name);
        // The player's line shows first, with hand[0] lit and hand[1] off, while the enemy panel
        // stays hidden.
        Scene.Frames(0.2f);
        Assert.Equal(0, Time.timeScale);
        Assert.True(b.intro.playerTalkBg.activeInHierarchy);
        Assert.False(b.intro.enemyTalkBg.activeSelf);
        Assert.Equal("出发！", b.intro.playTalk.text);
        Assert.Equal("我", b.intro.playerName.text);
        Assert.Equal("1", b.intro.playerImage.sprite.name);
        Assert.True(b.intro.playerImage.gameObject.activeSelf);
        Assert.True(b.intro.hand[0].activeSelf && !b.intro.hand[1].activeSelf);

        // Each Return key-up advances one line even though timeScale is 0. After the enemy line
        // the game component is still disabled.
        Host.Key(KeyCode.Return, EventType.KeyUp);
        Scene.Frames(0.1f);
        Assert.Equal(0, Time.timeScale);
        Assert.True(b.intro.enemyTalkBg.activeSelf);
        Assert.False(b.intro.playerTalkBg.activeSelf);
        Assert.False(b.intro.enemyImage.gameObject.activeSelf);
        Assert.Equal("敌机来袭，小心！", b.intro.enemyTalk.text);
        Assert.True(b.intro.hand[1].activeSelf && !b.intro.hand[0].activeSelf);
        Assert.False(b.game.enabled);

        // The last Return ends the dialogue: time resumes, the talk panel hides, the game
        // component is enabled, a track whose clip name starts with guanqia plays, and the player
        // exists.
        Host.Key(KeyCode.Return, EventType.KeyUp);
        Scene.Frames(0.1f);
        Assert.Equal(1, Time.timeScale);
        Assert.False(b.intro.talkBg.activeSelf);
        Assert.True(b.game.enabled);
        Assert.StartsWith("guanqia", b.intro.bgAudio.clip.name);
        Assert.True(b.intro.bgAudio.isPlaying);
        Assert.NotNull(b.Player);
    }

    [Fact]
    public void IntroQuitPrompt()
    {
        var b = BattleScene.Open("1001");
        // By 3.1 s the dialogue is up. The quit prompt is shown and hidden through its localScale
        // (one or zero), with the Exit button preselected.
        Scene.Frames(3.1f);
        var prompt = b.intro.go.transform;
        Host.Key(KeyCode.Escape, EventType.KeyUp);
        Assert.Equal(Vector3.one, prompt.localScale);
        Assert.Equal("IntroExitButton", Scene.Selected.name);
        Host.Key(KeyCode.RightArrow, EventType.KeyUp);
        Assert.Equal("IntroCancelButton", Scene.Selected.name);
        // Confirming Cancel only hides the prompt; SceneLoads stays 0.
        Host.Key(KeyCode.Return, EventType.KeyUp);
        Assert.Equal(Vector3.zero, prompt.localScale);
        Assert.Equal(0, Host.SceneLoads);
        // Escape then Return takes the default Exit choice. One frame later Excess is loaded with
        // isReturn set and timeScale back to 1, so the pause doesn't carry into the next scene.
        Host.Key(KeyCode.Escape, EventType.KeyUp);
        Host.Key(KeyCode.Return, EventType.KeyUp);
        Scene.Frames(0);
        Assert.Equal("Excess", Application.loadedLevelName);
        Assert.True(GameContorller.isReturn);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void PlaneFliesInAndTheBackgroundScrolls()
    {
        // The fightplane value 100205 selects prefab 100201, with 750 hp (startHp matching) and
        // speed 7; the plane in the other tests has 450 hp.
        var b = BattleScene.Open("1001", "fightplane", "100205");
        b.Play();
        var player = b.Player;
        Assert.Equal("100201(Clone)", player.name);
        var plane = player.GetComponent<PlayerContorller>();
        Assert.True(player.transform.position.x < -7);
        Assert.Equal(750, plane.hp);
        Assert.Equal(750, plane.startHp);
        Assert.Equal(7, plane.speed);
        // The plane starts left of x -7 and is exactly at -7 after 1 s. Its collider is still off
        // then and on by 2 s, so it can't be hit while entering.
        Scene.Frames(1);
        Assert.Equal(-7, player.transform.position.x);
        Assert.False(player.GetComponent<BoxCollider2D>().enabled);
        Scene.Frames(1);
        Assert.True(player.GetComponent<BoxCollider2D>().enabled);

        // All background layers use sprite 1. Setting layer 0 to -40.6 makes it wrap: 0.1 s later
        // it sits near +40.6, a jump of about 81.2 less that span's small scroll.
        Assert.All(b.layers, l => Assert.Equal("1", l.GetComponent<SpriteRenderer>().sprite.name));
        Assert.True(b.layers[0].transform.position.x < -8);
        b.layers[0].transform.position = new Vector3(-40.6f, 0, 0);
        Scene.Frames(0.1f);
        Assert.InRange(b.layers[0].transform.position.x, 40.5f, 40.7f);
    }

    [Fact]
    public void ArrowKeysMoveThePlaneInsideTheBoundary()
    {
        var b = BattleScene.Open("1001");
        b.Play();
        var player = b.Player.transform;
        // During the fly-in the up key does nothing: y stays 0, and x reaches -7 only through the
        // entry motion.
        Host.Key(KeyCode.UpArrow, EventType.KeyDown);
        Scene.Frames(0.2f);
        Assert.Equal(0, player.position.y);
        Host.Key(KeyCode.UpArrow, EventType.KeyUp);
        Scene.Frames(1.5f);
        Assert.Equal(-7, player.position.x);

        // Holding up for 0.5 s raises y from 0 to 3 within one decimal, that is 6 units a second.
        // After release the plane stays put instead of drifting.
        Host.Key(KeyCode.UpArrow, EventType.KeyDown);
        Scene.Frames(0.5f);
        Host.Key(KeyCode.UpArrow, EventType.KeyUp);
        Assert.Equal(3, player.position.y, 1);
        Scene.Frames(0.5f);
        Assert.Equal(3, player.position.y, 1);
        // Up and left for 1 s would overshoot, so the position is clamped to the boundary: y 4.5
        // at the top and x -9.2 on the left.
        Host.Key(KeyCode.UpArrow, EventType.KeyDown);
        Host.Key(KeyCode.LeftArrow, EventType.KeyDown);
        Scene.Frames(1);
        Assert.Equal(4.5f, player.position.y);
        Assert.Equal(-9.2f, player.position.x, 3);
        Host.Key(KeyCode.UpArrow, EventType.KeyUp);
        Host.Key(KeyCode.LeftArrow, EventType.KeyUp);

        // Escape pauses the game through timeScale 0, and a held down key then moves nothing.
        Host.Key(KeyCode.Escape, EventType.KeyDown);
        Assert.Equal(0, Time.timeScale);
        Host.Key(KeyCode.DownArrow, EventType.KeyDown);
        Scene.Frames(0.5f);
        Assert.Equal(4.5f, player.position.y);
    }

    [Fact]
    public void AutoFireUsesPooledPatterns()
    {
        var b = BattleScene.Open("1001");
        b.Play();
        var fire = b.Player.GetComponent<BulletsFire>();
        // No Bullet-tagged object exists at 0.9 s; the first volley is out by 1.4 s.
        Scene.Frames(0.9f);
        Assert.Empty(GameObject.FindGameObjectsWithTag("Bullet"));
        Scene.Frames(0.5f);
        // fire.bullet holds the pooled pattern objects. The pattern root is 1001(Clone), and its
        // child 101 carries Move with speed 15 and damage 12; that damage is the 12-hp loss seen
        // in the hit tests.
        var first = fire.bullet[0];
        Assert.Equal("1001(Clone)", first.name);
        var shot = first.GetComponentInChildren<Move>();
        Assert.Equal("101", shot.name);
        Assert.Equal(15, shot.speed);
        Assert.Equal(12, shot.damage);
        // Speed 15 would cover 3 units in 0.2 s; the check asks for more than 2.
        float x = first.transform.position.x;
        Scene.Frames(0.2f);
        Assert.True(first.transform.position.x > x + 2);
        Assert.Equal(0.3f, fire.fireRote);
        // Steps frame by frame, at most 120 times, until the pattern leaves the screen and is
        // deactivated rather than destroyed.
        for (int i = 0; i < 120 && first.activeSelf; i++) Scene.Frames(0);
        Assert.False(first.activeSelf);
        int pool = fire.bullet.Count;
        // 0.35 s is longer than fireRote 0.3, so a new shot is due. It reuses the same object,
        // active again and back near the plane at x < 0, and the pool count doesn't grow.
        Scene.Frames(0.35f);
        Assert.True(first.activeSelf);
        Assert.True(first.transform.position.x < 0);
        Assert.Equal(pool, fire.bullet.Count);
    }

    [Fact]
    public void StagePlanSpawnsItsWavesInTurn()
    {
        var b = BattleScene.Open("1001");
        b.Play();
        // Wave timing: no enemy at 0.9 s, and the first 1(Clone) at y 2 with 30 hp by 1.1 s. A
        // second follows by 2.0 s and a third by 2.8 s.
        Scene.Frames(0.9f);
        Assert.Empty(b.Enemies);
        Scene.Frames(0.2f);
        var first = Assert.Single(b.Enemies);
        Assert.Equal("1(Clone)", first.name);
        Assert.Equal(2, first.transform.position.y);
        Assert.Equal(30, first.GetComponent<EnemyContorller>().hp);
        Scene.Frames(0.5f);
        Assert.Single(b.Enemies);
        Scene.Frames(0.4f);
        Assert.Equal(2, BattleScene.Named("1(Clone)").Length);
        Scene.Frames(0.8f);
        Assert.Equal(3, BattleScene.Named("1(Clone)").Length);
        // 2(Clone) appears between 4.8 s and 5.2 s, and bossID reads 2002 then. 3(Clone) follows
        // between 8.8 s and 9.2 s, with a second by 12.2 s.
        Scene.Frames(2);
        Assert.Empty(BattleScene.Named("2(Clone)"));
        Scene.Frames(0.4f);
        Assert.Single(BattleScene.Named("2(Clone)"));
        Assert.Equal("2002", b.game.bossID);
        Scene.Frames(3.6f);
        Assert.Empty(BattleScene.Named("3(Clone)"));
        Scene.Frames(0.4f);
        Assert.Single(BattleScene.Named("3(Clone)"));
        Scene.Frames(3);
        Assert.Equal(2, BattleScene.Named("3(Clone)").Length);
        Assert.Equal(8, b.game.enemyObject.Count);
    }

    [Fact]
    public void EnemiesFlyAndFireAimedPatternsOnScreen()
    {
        // Level 1007 sends one enemy with its own BulletsFire enabled. Over 0.5 s it moves 1.5
        // units left, 3 a second, at a fixed y of 2.
        var b = BattleScene.Open("1007");
        b.Play();
        Scene.Frames(1.1f);
        var enemy = Assert.Single(b.Enemies);
        float x = enemy.transform.position.x;
        Assert.True(enemy.GetComponent<BulletsFire>().enabled);
        Scene.Frames(0.5f);
        Assert.Equal(x - 1.5f, enemy.transform.position.x, 1);
        Assert.Equal(2, enemy.transform.position.y);
        Assert.Empty(GameObject.FindGameObjectsWithTag("EnemyBullet"));
        GameObject[] shots = null;
        // Polls frame by frame, at most 200 steps, for EnemyBullet objects that carry DandohMove.
        // The volley is two such objects, each turned so transform.up points at the plane.
        for (int i = 0; i < 200 && (shots = GameObject.FindGameObjectsWithTag("EnemyBullet").Where(g => g.GetComponent<DandohMove>() != null).ToArray()).Length == 0; i++) Scene.Frames(0);
        Assert.Equal(2, shots.Length);
        var player = b.Player.transform.position;
        foreach (var shot in shots)
        {
            Vector3 aim = (player - shot.transform.position).normalized;
            Assert.Equal(aim.x, shot.transform.up.x, 2);
            Assert.Equal(aim.y, shot.transform.up.y, 2);
        }
        Scene.Frames(0);
        // The bullet's Move carries damage 20 and speed 5; 20 matches the loss the plane takes
        // from an enemy shot in the hit test.
        var bullet = shots[0].GetComponentInChildren<Move>();
        Assert.Equal(20, bullet.damage);
        Assert.Equal(5, bullet.speed);

        // Once the volley is pooled past x = -10, a later volley reuses it from both muzzles, aimed
        // afresh: at the plane while it is ahead, straight on once the enemy has passed it.
        var first = shots[0];
        // The first loop waits for the volley to be pooled and the second for it to be fired
        // again; each is capped at 600 steps.
        for (int i = 0; i < 60 * 10 && first.activeSelf; i++) Scene.Frames(0);
        for (int i = 0; i < 60 * 10 && !first.activeSelf; i++) Scene.Frames(0);
        Assert.True(first.activeSelf);
        var muzzle = enemy.transform.GetChild(0).position;
        // Reused bullets are picked out as the active ones within 0.6 of the first muzzle child.
        // The pair sits 1 unit apart in y.
        var again = enemy.GetComponent<BulletsFire>().bullet.Where(g => g.activeSelf && Vector3.Distance(g.transform.position, muzzle) < 0.6f).ToArray();
        Assert.Equal(2, again.Length);
        Assert.Equal(1, System.Math.Abs(again[0].transform.position.y - again[1].transform.position.y), 2);
        player = b.Player.transform.position;
        foreach (var shot in again)
        {
            Vector3 aim = player.x < muzzle.x ? (player - shot.transform.position).normalized : Vector3.left;
            Assert.Equal(aim.x, shot.transform.up.x, 2);
            Assert.Equal(aim.y, shot.transform.up.y, 2);
        }
    }

    // Level 5007's plan sends one enemy of each flight pattern, luoji 1..15; prefab Enemy1/<n>
    // is named in each check's comment.
    [Fact]
    public void EveryFlightPatternCrossesThePlayAreaOnItsCourse()
    {
        // Records each enemy's position every step for 60 * 28 steps, keyed by name. Each name
        // occurs once in this plan, so each list is one enemy's course.
        var b = BattleScene.Open("5007");
        b.Play();
        var paths = new Dictionary<string, List<Vector3>>();
        for (int i = 0; i < 60 * 28; i++)
        {
            Scene.Frames(0);
            foreach (var e in b.Enemies)
            {
                if (!paths.ContainsKey(e.name)) paths[e.name] = new List<Vector3>();
                paths[e.name].Add(e.transform.position);
            }
        }
        List<Vector3> Path(int n) => paths[n + "(Clone)"];
        // Near passes if the course came within 0.2 of the point. Orbit keeps the samples its
        // filter selects and passes if there are more than 30 and their distances to the centre
        // differ by under 0.01, so they lie on one circle.
        void Near(int n, float x, float y) => Assert.Contains(Path(n), p => Vector3.Distance(p, new Vector3(x, y)) < 0.2f);
        void Orbit(int n, float x, float y, System.Func<Vector3, bool> from)
        {
            var d = Path(n).Where(from).Select(p => Vector3.Distance(p, new Vector3(x, y))).ToArray();
            Assert.True(d.Length > 30 && d.Max() - d.Min() < 0.01f);
        }
        // Fifteen prefabs, one per pattern, and each enters the play area (x from -9.2 to 8, |y|
        // <= 4.5) at least once.
        Assert.Equal(15, paths.Count);
        Assert.All(paths.Values, p => Assert.Contains(p, q => q.x >= -9.2f && q.x <= 8 && System.Math.Abs(q.y) <= 4.5f));
        Assert.All(Path(1), p => Assert.Equal(2, p.y));                                  // 1: straight left
        // The wave checks leave out the first sample and require y = amplitude * sin(x) to three
        // places.
        Assert.All(Path(2).Skip(1), p => Assert.Equal(Mathf.Sin(p.x) * 3, p.y, 3));      // 2: wave
        Near(5, 8, 1.5f);                                                                 // 3: to x 8, then round (0, 11.5)
        // The course must pass the point at the same radius straight below the centre. The
        // distance from (8, 1.5) to (0, 11.5) is sqrt(64 + 100) ≈ 12.81, which gives roughly (0,
        // -1.31).
        Near(5, 0, 11.5f - Vector3.Distance(new Vector3(8, 1.5f), new Vector3(0, 11.5f)));
        Near(3, 8, 0);                                                                    // 4: toward the plane at y 0
        Near(10, 6, 1.5f);                                                                // 5: to x 6, up and down 1.5
        Near(10, 6, -1.5f);
        Near(4, 4, -1);                                                                   // 6: to x 4, then a dash
        // The dash: some step between consecutive samples moves left by more than 6.9/60 ≈ 0.115.
        Assert.True(Path(4).Zip(Path(4).Skip(1), (p, q) => p.x - q.x).Max() > 6.9f / 60);
        Near(11, 5, 2);                                                                   // 7: to x 5, to (0, -2), away
        Near(11, 0, -2);
        Near(11, -20, -2);
        Near(12, 5.5f, 1);                                                                // 8: round (3, 1)
        Near(12, 3, 3.5f);
        Near(12, 0.5f, 1);
        Assert.All(Path(8), p => Assert.Equal(6, p.x));                                  // 9: down through the screen
        Near(8, 6, -4.5f);
        Assert.All(Path(13).Skip(1), p => Assert.Equal(Mathf.Sin(p.x) * 0.5f, p.y, 3));  // 10: flat wave
        Near(6, 10, 0);                                                                   // 11: up and down at x 10 four times, away
        // Counts steps where y rises from below 2 to exactly 2; the enemy tops out at y 2 four
        // times.
        Assert.Equal(4, Path(6).Zip(Path(6).Skip(1), (p, q) => p.y < 2 && q.y == 2).Count(top => top));
        Near(6, 0, 0);
        // Each filter keeps only samples left of x 7.9, 5.9 or 3.9, so the lead-in before the arc
        // is not measured against the circle.
        Orbit(14, 15, 45, p => p.x < 7.9f);                                               // 12: up arc
        Orbit(15, 15, -45, p => p.x < 7.9f);                                              // 13: down arc
        Near(16, 6, 5);                                                                   // 14: up, then arc down-left
        Orbit(16, -15, 70, p => p.x < 5.9f);
        Near(17, 4, -5);                                                                  // 15: down, then arc up-left
        Orbit(17, -15, -75, p => p.x < 3.9f);

        // Enemy 2008 flies inside x <= 9, so bullets hurt it.
        var vertical = Assert.Single(BattleScene.Named("8(Clone)")).GetComponent<EnemyContorller>();
        // Touching the vertical flyer with a player shot returns true and takes 12 of its 100 hp,
        // leaving 88.
        Assert.True(Host.Touch(vertical.gameObject, BattleScene.Shot()));
        Assert.Equal(100 - 12, vertical.hp);
    }

    [Fact]
    public void PlayerBulletsHitKillScoreAndDrop()
    {
        var b = BattleScene.Open("1001");
        b.Play();
        // At 1.9 s two enemies are up. The newer one is still beyond x 9, where a shot doesn't
        // hurt it, so its hp stays 30.
        Scene.Frames(1.9f);
        var fresh = b.Enemies.Single(e => e.transform.position.x > 9);
        Assert.True(Host.Touch(fresh, BattleScene.Shot()));
        Assert.Equal(30, fresh.GetComponent<EnemyContorller>().hp);
        var enemy = b.Enemies.Single(e => e != fresh);
        var foe = enemy.GetComponent<EnemyContorller>();
        var shot = BattleScene.Shot();
        // Each hit costs 12: 30, then 18, then 6, then dead. The shot is deactivated, and a shouji
        // hit effect sits under injuredPos.
        Host.Touch(enemy, shot);
        Assert.Equal(18, foe.hp);
        Assert.False(shot.activeSelf);
        Assert.Equal("shouji(Clone)", foe.injuredPos.transform.GetChild(0).name);
        Host.Touch(enemy, BattleScene.Shot());
        Assert.Equal(6, foe.hp);
        Assert.True(enemy.activeSelf);
        // After one frame the killed enemy is inactive and the score reads 100. One death effect
        // is active, and a gold drop 1001 worth 10 appears at the enemy's x.
        Host.Touch(enemy, BattleScene.Shot());
        Scene.Frames(0);
        Assert.False(enemy.activeSelf);
        Assert.Equal("100", b.game.scoreText.text);
        Assert.True(Assert.Single(b.game.death).activeSelf);
        var gold = b.game.drop.Single(d => d.name == "1001(Clone)");
        Assert.Equal(10, gold.GetComponent<EnemyMove>().grades);
        Assert.Equal(enemy.transform.position.x, gold.transform.position.x);

        // 0.7 s later the same object is back in use: active, hp reset to 30 and placed near x 10,
        // with enemyObject holding 2.
        Scene.Frames(0.7f);
        Assert.True(enemy.activeSelf);
        Assert.Equal(2, b.game.enemyObject.Count);
        Assert.Equal(30, foe.hp);
        Assert.Equal(10, enemy.transform.position.x, 0);
    }

    [Fact]
    public void PlayerIsHitBlinksThenDies()
    {
        var b = BattleScene.Open("1001");
        b.Play();
        // By 3.5 s the plane has its full 450 hp. An enemy shot takes 20, leaving 430, and on the
        // next frame the bar's fillAmount becomes 430/450 ≈ 0.956.
        Scene.Frames(3.5f);
        var plane = b.Plane;
        var shot = BattleScene.Shot("EnemyBullet");
        Assert.True(Host.Touch(shot, b.Player));
        Assert.Equal(430, plane.hp);
        Scene.Frames(0);
        Assert.Equal(430f / 450, b.pos.hpValue.fillAmount, 3);
        Assert.False(shot.activeSelf);
        // Right after a hit the plane ignores contact, and Touch returns false. After 2.1 s
        // ramming an enemy costs 50, taking 430 to 380.
        Assert.False(Host.Touch(b.Enemies[0], b.Player));
        Scene.Frames(2.1f);
        Assert.True(Host.Touch(b.Enemies[0], b.Player));
        Assert.Equal(380, plane.hp);
        Scene.Frames(2.1f);

        // A 1000-damage shot kills. Within 0.5 s the plane sinks and has lost its BulletsFire, and
        // it is gone by 1.6 s. Time still runs at 2.4 s and has stopped by 2.7 s, with the death
        // dialog shown, ResurrectionButton selected and that name saved under the name preference.
        Host.Touch(BattleScene.EnemyShot(1000), b.Player);
        float y = b.Player.transform.position.y;
        Scene.Frames(0.5f);
        Assert.True(b.Player.transform.position.y < y);
        Assert.Null(b.Player.GetComponent<BulletsFire>());
        Scene.Frames(1.1f);
        Assert.Null(b.Player);
        Scene.Frames(0.8f);
        Assert.Equal(1, Time.timeScale);
        Scene.Frames(0.3f);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(Vector3.one, b.game.dieDialog.localScale);
        Assert.Equal("ResurrectionButton", Scene.Selected.name);
        Assert.Equal("ResurrectionButton", PlayerPrefs.GetString("name"));
    }

    [Fact]
    public void PickupsGoldHealFireAndShield()
    {
        var b = BattleScene.Open("1001");
        b.Play();
        Scene.Frames(2.2f);
        var plane = b.Plane;
        // Spawns the given item with value 25 three units ahead of the plane, steps one frame, and
        // returns the newest active drop.
        GameObject Drop(int item)
        {
            b.game.DropObjectManage(b.Player.transform.position + new Vector3(3, 0, 0), Quaternion.identity, item, 25);
            Scene.Frames(0);
            return b.game.drop.Last(d => d.activeSelf);
        }
        // Gold adds its value of 25 to gradeText and is deactivated on pickup.
        var gold = Drop(1001);
        Assert.True(Host.Touch(gold, b.Player));
        Assert.Equal("25", b.game.gradeText.text);
        Assert.False(gold.activeSelf);

        var fire = b.Player.GetComponent<BulletsFire>();
        // Fire-up 1002 switches the pattern to 1004 at once and jinengID to 104 by 0.1 s. The
        // pattern is still 1004 7.6 s after pickup and back to 1001 by 8.1 s.
        Host.Touch(Drop(1002), b.Player);
        Assert.Equal(1004, fire.dandaoID);
        Scene.Frames(0.1f);
        Assert.Equal(104, plane.jinengID);
        // Fire-up pattern 1004 homes: its bullets turn up toward the enemies flying at y = 2.
        Scene.Frames(0.3f);
        var homing = GameObject.FindGameObjectsWithTag("Bullet").Where(g => g.GetComponent<TrackMove>() != null).ToArray();
        Assert.NotEmpty(homing);
        // Each homing bullet points upward, sits above the plane, and faces some enemy within 5
        // degrees.
        Assert.All(homing, h => Assert.True(h.transform.up.y > 0.1f && h.transform.position.y > b.Player.transform.position.y));
        Assert.All(homing, h => Assert.Contains(b.Enemies, e => Vector3.Angle(h.transform.up, e.transform.position - h.transform.position) < 5));
        Scene.Frames(7.2f);
        Assert.Equal(1004, fire.dandaoID);
        Scene.Frames(0.5f);
        Assert.Equal(1001, fire.dandaoID);

        // A 200 hit leaves 250. After the 2.1 s immunity, each heal 1003 adds 135, giving 385; the
        // next one is capped at 450 instead of reaching 520.
        Host.Touch(BattleScene.EnemyShot(200), b.Player);
        Scene.Frames(2.1f);
        Host.Touch(Drop(1003), b.Player);
        Assert.Equal(385, plane.hp);
        Host.Touch(Drop(1003), b.Player);
        Assert.Equal(450, plane.hp);

        // The shield 1004 blocks a 20 hit while active. 5 s later the same hit lands, taking 450
        // to 430.
        Host.Touch(Drop(1004), b.Player);
        Assert.True(Host.Touch(BattleScene.EnemyShot(20), b.Player));
        Assert.Equal(450, plane.hp);
        Scene.Frames(5);
        Assert.True(Host.Touch(BattleScene.EnemyShot(20), b.Player));
        Assert.Equal(430, plane.hp);
    }

    /// <summary>
    /// Finds the Trick-tagged bomb blast, or null when none exists.
    /// </summary>
    static GameObject Blast => GameObject.FindGameObjectWithTag("Trick");

    [Fact]
    public void BombsFreeFirstThenStockWithCooldown()
    {
        // With bomb saved as 2 the counter shows 3, one more than the saved stock, and that extra
        // bomb is the first one spent.
        var b = BattleScene.Open("1001", "bomb", "2");
        b.Play();
        Scene.Frames(3.2f);
        Assert.Equal("3", b.game.bombInfo.text);
        var enemies = b.Enemies;
        var enemyShot = BattleScene.Shot("EnemyBullet");
        Assert.NotNull(enemyShot);
        // The first bomb leaves 2 shown and 2 saved, and bursts at (3.8, 0, 0). Within 0.1 s it
        // clears every enemy on screen at 100 score each, along with the enemy shot.
        Scene.Press(KeyCode.Return);
        Assert.Equal("2", b.game.bombInfo.text);
        Assert.Equal("2", PlayerPrefs.GetString("bomb"));
        Assert.Equal(new Vector3(3.8f, 0, 0), Blast.transform.position);
        Scene.Frames(0.1f);
        Assert.All(enemies, e => Assert.False(e.activeSelf));
        Assert.Equal((enemies.Length * 100).ToString(), b.game.scoreText.text);
        Assert.False(enemyShot.activeSelf);
        // Bombs have a cooldown. Presses 0.1 s and 2.5 s after the first do nothing; one at 3.1 s
        // launches a bomb and spends stock, taking the saved count from 2 to 1.
        Scene.Press(KeyCode.Return);
        Assert.Equal("2", b.game.bombInfo.text);
        Scene.Frames(2.1f);
        Assert.Null(Blast);
        Scene.Frames(0.3f);
        Scene.Press(KeyCode.Return);
        Assert.Equal("2", b.game.bombInfo.text);
        Scene.Frames(0.6f);
        Scene.Press(KeyCode.Return);
        Assert.Equal("1", b.game.bombInfo.text);
        Assert.Equal("1", PlayerPrefs.GetString("bomb"));
        Assert.NotNull(Blast);
    }

    [Fact]
    public void OutOfBombsOffersToBuyThem()
    {
        var b = BattleScene.Open("1001");
        b.Play();
        // With no saved stock, the free bomb at 2 s leaves the counter at 0. A press after the
        // cooldown opens the buy dialog and pauses time.
        Scene.Frames(2);
        Scene.Press(KeyCode.Return);
        Assert.Equal("0", b.game.bombInfo.text);
        Scene.Frames(3.1f);
        Scene.Press(KeyCode.Return);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(Vector3.one, b.pos.buyBomb.localScale);
        Assert.Equal("BuyButton", Scene.Selected.name);
        Scene.Press(KeyCode.RightArrow);
        Assert.Equal("BuyBombCancelButton", Scene.Selected.name);
        // Cancelling resumes time, hides the dialog, and makes no platform call.
        Scene.Press(KeyCode.Return);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(Vector3.zero, b.pos.buyBomb.localScale);
        Assert.Empty(AndroidJavaObject.Calls);

        Scene.Frames(0.1f);
        // The first Return reopens the dialog and the second buys, billing 6.0 with the item text.
        // Until PayOk the stock stays 0 and time stays paused.
        Scene.Press(KeyCode.Return);
        Scene.Press(KeyCode.Return);
        Assert.Equal((6.0, "超能力量3吨"), MenuScene.Bill);
        Scene.Frames(0.5f);
        Assert.Equal("0", PlayerPrefs.GetString("bomb"));
        Assert.Equal(0, Time.timeScale);
        // PayOk resumes time, sets 3 bombs and closes the dialog. A bomb follows within 0.4 s,
        // leaving 2 shown and saved.
        b.pay.PayOk("");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("3", b.game.bombInfo.text);
        Assert.Equal(Vector3.zero, b.pos.buyBomb.localScale);
        Assert.Null(Blast);
        Scene.Frames(0.4f);
        Assert.NotNull(Blast);
        Assert.Equal("2", b.game.bombInfo.text);
        Assert.Equal("2", PlayerPrefs.GetString("bomb"));
    }

    /// <summary>
    /// Sets up a death with 100 saved gold and a 40-gold pickup, then waits 2.6 s after a
    /// 1000-damage shot, by which time the death dialog has paused the game.
    /// </summary>
    static BattleScene Dead()
    {
        var b = BattleScene.Open("1001", "gold", "100");
        b.Play();
        Scene.Frames(2.2f);
        b.game.DropObjectManage(b.Player.transform.position, Quaternion.identity, 1001, 40);
        Scene.Frames(0);
        Host.Touch(b.game.drop[0], b.Player);
        Host.Touch(BattleScene.EnemyShot(1000), b.Player);
        Scene.Frames(2.6f);
        Assert.Equal(0, Time.timeScale);
        return b;
    }

    [Fact]
    public void DeathDialogReviveOrGiveUp()
    {
        var b = Dead();
        // Return on the preselected revive bills 10.0. The plane stays gone until PayOk, which
        // resumes time and hides the dialog; it reappears at (-7, 0, 0) between 0.4 s and 0.6 s
        // later.
        Scene.Press(KeyCode.Return);
        Assert.Equal((10.0, "战斗死亡复活"), MenuScene.Bill);
        Scene.Frames(1);
        Assert.Null(b.Player);
        b.pay.PayOk("");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(Vector3.zero, b.game.dieDialog.localScale);
        Scene.Frames(0.4f);
        Assert.Null(b.Player);
        Scene.Frames(0.2f);
        Assert.Equal(new Vector3(-7, 0, 0), b.Player.transform.position);

        // A fresh death, then Cancel: the 40 gold from the run is added to the saved 100, giving
        // 140. Excess loads with isReturn set, and no platform call is made.
        b = Dead();
        Scene.Press(KeyCode.RightArrow);
        Assert.Equal("ResurrectionCancelButton", Scene.Selected.name);
        Scene.Press(KeyCode.Return);
        Scene.Frames(0);
        Assert.Equal("140", PlayerPrefs.GetString("gold"));
        Assert.Equal("Excess", Application.loadedLevelName);
        Assert.True(GameContorller.isReturn);
        Assert.Empty(AndroidJavaObject.Calls);
    }

    [Fact]
    public void ExitDialogPausesThenLeavesOrResumes()
    {
        var b = BattleScene.Open("1001");
        b.Play();
        // Escape in combat pauses the game and shows the exit dialog with Confirm preselected;
        // Right then Return cancels and resumes.
        Scene.Press(KeyCode.Escape);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(Vector3.one, b.game.exitDialog.localScale);
        Assert.Equal("ExitConfirmButton", Scene.Selected.name);
        Scene.Press(KeyCode.RightArrow);
        Scene.Press(KeyCode.Return);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(Vector3.zero, b.game.exitDialog.localScale);
        Scene.Frames(0.1f);
        // Escape then Return takes Confirm: Excess loads, isReturn is set, and timeScale is back
        // to 1.
        Scene.Press(KeyCode.Escape);
        Scene.Press(KeyCode.Return);
        Scene.Frames(0);
        Assert.Equal("Excess", Application.loadedLevelName);
        Assert.True(GameContorller.isReturn);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void StageWithoutBossClearsToTheResults()
    {
        var b = BattleScene.Open("1001");
        b.Play();
        // A bomb at 2.1 s kills the first wave, and its gold is picked up. After 10 s more, the
        // remaining enemies are pushed out through the boundary's exit trigger, which clears the
        // stage.
        Scene.Frames(2.1f);
        Scene.Press(KeyCode.Return);
        Scene.Frames(0.1f);
        Assert.True(Host.Touch(b.game.drop.First(d => d.name == "1001(Clone)"), b.Player));
        Scene.Frames(10);
        Assert.NotEmpty(b.Enemies);
        foreach (var enemy in b.Enemies) Assert.True(Host.Touch(b.boundary.gameObject, enemy, "OnTriggerExit2D"));
        Scene.Frames(0.1f);
        // Clearing plays the tongguan clip and stops the main track.
        Assert.Equal("tongguan", b.pos.passLevel.clip.name);
        Assert.True(b.pos.passLevel.isPlaying);
        Assert.False(b.pos.main.isPlaying);
        // The plane sits at x -7 until at least 1.8 s after clearing. By 2.1 s it is moving right
        // and passcount has gone from 0 to 1, with no scene loaded yet.
        Scene.Frames(1.8f);
        Assert.Equal(-7, b.Player.transform.position.x);
        Assert.Equal("0", PlayerPrefs.GetString("passcount"));
        Scene.Frames(0.3f);
        Assert.True(b.Player.transform.position.x > -7);
        Assert.Equal("1", PlayerPrefs.GetString("passcount"));
        Assert.Equal(0, Host.SceneLoads);
        string score = b.game.scoreText.text;
        // 2.5 s later Clear loads. It carries passGold 10 from the one pickup and passScore equal
        // to the final score text, which is at least the 100 from the bombed kills.
        Scene.Frames(2.5f);
        Assert.Equal("Clear", Application.loadedLevelName);
        Assert.Equal(10, GameContorller.passGold);
        Assert.Equal(int.Parse(score), GameContorller.passScore);
        Assert.True(GameContorller.passScore >= 100);
    }

    [Fact]
    public void LeavingThePlayAreaPoolsOrRemoves()
    {
        // An enemy crossing the edge is deactivated and its EnemyMove is disabled.
        var b = BattleScene.BossFight();
        var edge = b.boundary.gameObject;
        var enemy = b.Enemies[0];
        Assert.True(Host.Touch(edge, enemy, "OnTriggerExit2D"));
        Assert.False(enemy.activeSelf);
        Assert.False(enemy.GetComponent<EnemyMove>().enabled);
        // This enemy bullet's parent holds DandohMove, so it belongs to a pooled pattern.
        var pooled = BattleScene.Shot("EnemyBullet");
        Assert.NotNull(pooled.transform.parent.GetComponent<DandohMove>());
        Host.Touch(edge, pooled, "OnTriggerExit2D");
        var shot = BattleScene.Shot();
        Host.Touch(edge, shot, "OnTriggerExit2D");
        // An enemy bullet that is its own root is removed.
        var loose = new GameObject("Loose") { tag = "EnemyBullet" };
        loose.AddComponent<BoxCollider2D>();
        Assert.True(Host.Touch(edge, loose, "OnTriggerExit2D"));
        // Attack1 makes the boss fire. Its bullet is the first child of an untagged 3001(Clone)
        // and is destroyed when it exits.
        b.BossObj.SendMessage("Attack1");
        Scene.Frames(0.1f);
        var bossShot = BattleScene.Untagged("3001(Clone)")[0].transform.GetChild(0).gameObject;
        Assert.True(Host.Touch(edge, bossShot, "OnTriggerExit2D"));
        // Unity's Destroy completes at the end of the frame, and only then does a destroyed object
        // compare equal to null; hence one frame before these checks.
        Scene.Frames(0);
        // A bullet of a pooled enemy pattern is put away, not destroyed; the player's is left
        // to its pattern.
        Assert.True(pooled != null && !pooled.activeSelf && shot.activeSelf);
        Assert.True(bossShot == null && loose == null);
    }

    [Fact]
    public void DropChancesAreInHundredthsOfAPercent()
    {
        var b = BattleScene.Open("1001");
        // Drop chances are integers out of 10000: 10000 makes the second drop certain, and 99
        // would be 0.99%. The row is shared static config, so finally restores it for the other
        // tests.
        var row = GameConfigure.dropData.getDropInfoForID(2);
        var (second, third) = (row.gailv2, row.gailv3);
        (row.gailv2, row.gailv3) = (10000, 99);
        try
        {
            b.Play();
            Scene.Frames(2.1f);
            // The bomb at 2.1 s kills the two enemies. Each drops one gold 1001 and, with the
            // second chance certain, one 1002; no 1003 appears.
            Scene.Press(KeyCode.Return);
            Scene.Frames(0.1f);
            Assert.Equal(2, b.game.drop.Count(d => d.name == "1001(Clone)"));
            Assert.Equal(2, b.game.drop.Count(d => d.name == "1002(Clone)"));
            Assert.DoesNotContain(b.game.drop, d => d.name == "1003(Clone)");
        }
        finally
        {
            (row.gailv2, row.gailv3) = (second, third);
        }
    }
}
