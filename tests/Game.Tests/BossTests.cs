/*
 * Drives the level 1005 boss fight through its whole life. It covers the entry banners, arrival
 * and intro talk, and the bullet, laser and missile patterns of each attack event. It also covers
 * damage in both directions, the patrol below half health, and death through to the Clear scene,
 * plus the player's upgraded laser. Each test steps simulated time with Scene.Frames and then
 * checks objects by name, position or component state. So an asserted timing is a window between
 * two steps, not an exact moment.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BossTests
{
    [Fact]
    public void BossAppearsArrivesTalksAndPlaysItsMusic()
    {
        var b = BattleScene.Open("1005");
        b.Play();
        // The boss is absent at 13.9 s and present 0.2 s later, so it must spawn between 13.9 and
        // 14.1 s after Play.
        Scene.Frames(13.9f);
        Assert.Null(b.BossObj);
        Scene.Frames(0.2f);
        var boss = b.BossObj;
        // The clone name, head sprite, name text and warning clip pin which prefab and which table
        // row were used.
        Assert.Equal("1(Clone)", boss.name);
        Assert.Equal("弱鸡", b.pos.bossHead.sprite.name);
        Assert.Equal("弱鸡", b.game.bossName.text);
        Assert.Equal("gaoneng", b.Boss.gaoNengAudio.clip.name);
        Scene.Frames(0.3f);
        // About 0.3 s after spawning, both warning banners are at full scale; a second and a half
        // later they are back to zero.
        Assert.Equal(Vector3.one, b.pos.bossWarning.localScale);
        Assert.Equal(Vector3.one, b.pos.warning1.transform.localScale);
        Scene.Frames(1);
        // A second in, the boss panel has reached its icon position and the health bar is full.
        Assert.Equal(b.pos.bossIconPos.transform.position, b.pos.panel.transform.position);
        Assert.Equal(1, b.pos.hpSprite.fillAmount);
        Scene.Frames(0.5f);
        Assert.Equal(Vector3.zero, b.pos.bossWarning.localScale);
        Assert.Equal(Vector3.zero, b.pos.warning1.transform.localScale);
        // Mid-entry the boss is still sliding in between x 12 and x 5 with its skills off; later
        // it stops exactly at x 5.
        Assert.True(boss.transform.position.x < 12 && boss.transform.position.x > 5);
        Assert.False(boss.GetComponent<BossSkill>().enabled);
        // Steps one frame at a time until the game pauses for the talk, at most 300 frames, so
        // arrival is checked whatever its exact frame.
        for (int i = 0; i < 300 && Time.timeScale == 1; i++) Scene.Frames(0);
        Assert.Equal(5, boss.transform.position.x);
        Assert.True(boss.GetComponent<BossSkill>().enabled);
        Assert.True(b.Boss.isAttack);
        // On arrival the warning sound stops and the main source switches to the boss track.
        Assert.False(b.Boss.gaoNengAudio.isPlaying);
        Assert.Equal("boss", b.pos.main.clip.name);
        Assert.True(b.pos.main.isPlaying);
        Scene.Frames(0.1f);
        // 0.1 s after arrival time stops for the intro dialogue. Each Return key-up turns one
        // page, and the second restores timeScale 1 and hides the talk background.
        Assert.Equal(0, Time.timeScale);
        Assert.Equal("你来得正好。", b.intro.enemyTalk.text);
        Assert.Equal("首领", b.intro.enemyName.text);
        Assert.True(b.intro.enemyImage.gameObject.activeSelf);
        Host.Key(KeyCode.Return, EventType.KeyUp);
        Scene.Frames(0.1f);
        Assert.Equal("看招！", b.intro.playTalk.text);
        Assert.False(b.intro.playerName.gameObject.activeSelf);
        Host.Key(KeyCode.Return, EventType.KeyUp);
        Scene.Frames(0.1f);
        Assert.Equal(1, Time.timeScale);
        Assert.False(b.intro.talkBg.activeSelf);
    }

    [Fact]
    public void AttackEventsFireTheSlotsPatterns()
    {
        // Attacks are fired by SendMessage with the event name, so these checks do not depend on
        // when the boss itself chooses to attack.
        var b = BattleScene.BossFight();
        var boss = b.BossObj;
        var spawn = boss.GetComponent<BossSkill>().shotSpawn;
        boss.SendMessage("Attack1");
        Scene.Frames(0.05f);
        // Attack1 fires one 3001 pattern at the first shot spawn. Its child bullet 501 has speed 6
        // and damage 30, and moves more than a unit left in 0.2 s.
        var single = Assert.Single(BattleScene.Untagged("3001(Clone)"));
        Assert.Equal(spawn[0].position, single.transform.position);
        var bullet = single.GetComponentInChildren<SkillBulletMove>();
        Assert.Equal("501", bullet.name);
        Assert.Equal((6f, 30), (bullet.speed, bullet.damage));
        Assert.Equal("300110", bullet.GetComponent<SpriteRenderer>().sprite.name);
        float x = bullet.transform.position.x;
        Scene.Frames(0.2f);
        Assert.True(bullet.transform.position.x < x - 1);

        boss.SendMessage("Attack5");
        Scene.Frames(0.5f);
        // Attack5 leaves twenty 3007 patterns after half a second, with bullets at speed 5.
        Assert.Equal(20, BattleScene.Untagged("3007(Clone)").Length);
        Assert.Equal(5, BattleScene.Untagged("3007(Clone)")[0].GetComponentInChildren<SkillBulletMove>().speed);

        boss.SendMessage("Attack2");
        Scene.Frames(0.05f);
        // Attack2 first places three 3034 holders. 1.1 s later there are six lasers of 5 damage
        // and 2 s life, each parented under a holder that hangs off the boss.
        Assert.Equal(3, BattleScene.Untagged("3034(Clone)").Length);
        Scene.Frames(1.1f);
        var lasers = BattleScene.Lasers;
        Assert.Equal(6, lasers.Length);
        Assert.All(lasers, l => Assert.Equal((5, 2f, 300117), (l.damage, l.deleteTime, l.moxing)));
        Assert.Equal(boss.transform, lasers[0].transform.parent.parent);
        Assert.Equal("3034(Clone)", lasers[0].transform.parent.name);

        boss.SendMessage("Attack3");
        Scene.Frames(1.2f);
        // Attack3 adds six 3035 lasers with a 3 s life; 0.9 s later the older 3034 lasers are
        // gone, leaving only these six.
        var taper = BattleScene.Lasers.Where(l => l.transform.parent.name == "3035(Clone)").ToArray();
        Assert.Equal(6, taper.Length);
        Assert.All(taper, l => Assert.Equal((5, 3f, 300118), (l.damage, l.deleteTime, l.moxing)));
        Scene.Frames(0.9f);
        Assert.DoesNotContain(BattleScene.Lasers, l => l.transform.parent.name == "3034(Clone)");
        Assert.Equal(6, BattleScene.Lasers.Length);

        boss.SendMessage("Attack4");
        Scene.Frames(0.05f);
        // Attack4 marks four points and puts a warning on each. The lines sit on the marks for the
        // two vertical flights, and at x 0 with the mark's y for the two horizontal ones.
        Assert.Equal(new[] { "(-4.00, 2.00, 0.00)", "(2.00, -2.00, 0.00)", "(-5.00, 1.00, 0.00)", "(-2.00, -3.00, 0.00)" },
            BattleScene.Untagged("Warning(Clone)").Select(w => w.transform.position.ToString()));
        Assert.Equal(new[] { "(-4.00, 2.00, 0.00)", "(2.00, -2.00, 0.00)", "(0.00, 1.00, 0.00)", "(0.00, -3.00, 0.00)" },
            BattleScene.Untagged("Line(Clone)").Select(w => w.transform.position.ToString()));
        // No missile exists at first. Two seconds later four 3036 missiles sit off screen, 4 above
        // or below their mark or at x 11 or -11 on its row. The first is turned 180 degrees, and
        // each does 40 damage.
        Assert.Empty(BattleScene.Untagged("3036(Clone)"));
        Scene.Frames(2);
        var missiles = BattleScene.Untagged("3036(Clone)");
        Assert.Equal(new[] { "(-4.00, 6.00, 0.00)", "(2.00, -6.00, 0.00)", "(11.00, 1.00, 0.00)", "(-11.00, -3.00, 0.00)" },
            missiles.Select(m => (m.transform.position).ToString()));
        Assert.Equal(Quaternion.Euler(0, 0, 180), missiles[0].transform.rotation);
        Assert.Equal(40, missiles[0].GetComponentInChildren<SkillBulletMove>().damage);
        // Each missile flies from off screen through its mark: down, up, left, right.
        Scene.Frames(2.5f);
        var marks = new[] { new Vector3(-4, 2), new Vector3(2, -2), new Vector3(-5, 1), new Vector3(-2, -3) };
        var headings = new[] { Vector3.down, Vector3.up, Vector3.left, Vector3.right };
        // Each head has passed more than a unit beyond its mark and stays on its heading's line
        // within 0.1 degree.
        for (int i = 0; i < 4; i++)
        {
            Vector3 head = missiles[i].transform.GetChild(0).position;
            Assert.True(Vector3.Distance(head, marks[i]) > 1);
            Assert.True(Vector3.Angle(head - marks[i], headings[i]) < 0.1f);
        }
    }

    [Fact]
    public void DamageBothWays()
    {
        // Opens level 1005 with the bomb key set to 1 so the later Return press has a bomb to
        // drop.
        var b = BattleScene.Open("1005", "bomb", "1");
        b.Play();
        Scene.Frames(14.2f);
        var boss = b.BossObj;
        // A shot during the entry touches the boss but leaves hp at 5000.
        Assert.True(Host.Touch(boss, BattleScene.Shot()));
        Assert.Equal(5000, b.Boss.hp);
        for (int i = 0; i < 300 && Time.timeScale == 1; i++) Scene.Frames(0);
        b.PageTalk();

        var shot = BattleScene.Shot();
        Host.Touch(boss, shot);
        // After arrival one shot costs 12 hp, hides the shot and turns the boss material red, back
        // to white within 0.6 s.
        Assert.Equal(5000 - 12, b.Boss.hp);
        Assert.False(shot.activeSelf);
        Assert.Equal(Color.red, boss.GetComponent<SpriteRenderer>().material.color);
        Scene.Frames(0.6f);
        Assert.Equal(Color.white, boss.GetComponent<SpriteRenderer>().material.color);

        Scene.Press(KeyCode.Return);
        Scene.Frames(0.1f);
        // Return drops the bomb: 500 damage within 0.1 s, and none more in the next second, so hp
        // stays 4488.
        Assert.Equal(5000 - 12 - 500, b.Boss.hp);
        Scene.Frames(1);
        Assert.Equal(5000 - 12 - 500, b.Boss.hp);

        var plane = b.Plane;
        float hp = plane.hp;
        // Ramming costs both sides 50: the plane loses 50 and the boss falls to 4438.
        Assert.True(Host.Touch(boss, b.Player));
        Assert.Equal(hp - 50, plane.hp);
        Assert.Equal(5000 - 12 - 500 - 50, b.Boss.hp);
        Scene.Frames(2.1f);
        boss.SendMessage("Attack1");
        Scene.Frames(0.1f);
        // The plane's losses add up from the saved hp: the 30-damage bullet makes 80, a fresh
        // laser's 5 makes 85, and a stay on a new laser makes 90.
        Assert.True(Host.Touch(BattleScene.Untagged("3001(Clone)")[0].transform.GetChild(0).gameObject, b.Player));
        Assert.Equal(hp - 80, plane.hp);
        Scene.Frames(2.1f);
        boss.SendMessage("Attack2");
        Scene.Frames(1.2f);
        var beam = BattleScene.Lasers[0].gameObject;
        Assert.True(Host.Touch(beam, b.Player));
        Assert.Equal(hp - 85, plane.hp);
        // A stay right after entering that beam is reported as no hit and costs nothing.
        Assert.False(Host.Touch(beam, b.Player, "OnTriggerStay2D"));
        Scene.Frames(1);
        boss.SendMessage("Attack2");
        Scene.Frames(1.2f);
        Assert.True(Host.Touch(BattleScene.Lasers.Last().gameObject, b.Player, "OnTriggerStay2D"));
        Assert.Equal(hp - 90, plane.hp);
    }

    [Fact]
    public void BelowHalfHealthTheBossPatrols()
    {
        var b = BattleScene.BossFight();
        var boss = b.BossObj.transform;
        // 2400 is below half of the boss's 5000 hp.
        b.Boss.hp = 2400;
        var ys = new System.Collections.Generic.List<float>();
        for (int i = 0; i < 330; i++)
        {
            Scene.Frames(0);
            ys.Add(boss.position.y);
            Assert.Equal(5, boss.position.x);
        }
        // Over 330 frames at fixed x 5, y peaks between 2.39 and 2.5 before bottoming between -2.5
        // and -2.39. It then ends over a unit above the bottom, so the boss turns back up.
        int top = ys.IndexOf(ys.Max()), bottom = ys.IndexOf(ys.Min());
        Assert.InRange(ys[top], 2.39f, 2.5f);
        Assert.InRange(ys[bottom], -2.5f, -2.39f);
        Assert.True(top < bottom);
        Assert.True(ys.Last() > ys[bottom] + 1);
    }

    [Fact]
    public void BossDeathDropsTalksAndClears()
    {
        var b = BattleScene.BossFight();
        var boss = b.BossObj;
        boss.SendMessage("Attack2");
        Scene.Frames(1.2f);
        // Keeps the laser holders' audio sources so their state can be checked after the boss is
        // gone.
        var holders = BattleScene.Lasers.Select(l => l.transform.parent.GetComponent<AudioSource>()).ToArray();
        Assert.NotEmpty(holders);
        int score = int.Parse(b.game.scoreText.text);
        // At hp 10, one 12-point shot is enough to kill the boss.
        b.Boss.hp = 10;
        Host.Touch(boss, BattleScene.Shot());
        Scene.Frames(0.5f);
        // Within half a second of death the holders' audio is off and the boss no longer attacks
        // or uses skills. The animator got only the isDeath trigger, one death effect spawned, the
        // score rose by 5000 and the player's collider is off.
        Assert.All(holders, h => Assert.False(h.enabled));
        Assert.False(b.Boss.isAttack);
        Assert.False(boss.GetComponent<BossSkill>().enabled);
        Assert.Equal("isDeath", Assert.Single(boss.GetComponent<Animator>().Triggers));
        Assert.Single(BattleScene.Untagged("BossDeath1(Clone)"));
        Assert.Equal("bosssiwang", b.pos.enemyAudio.clip.name);
        Assert.Equal((score + 5000).ToString(), b.game.scoreText.text);
        Assert.False(b.Player.GetComponent<BoxCollider2D>().enabled);
        Assert.True(b.Plane.isBossDeath);

        int drops = b.game.drop.Count;
        // BossDeath drops eight items: five 1001, one 1003 and two 1002. The first is turned 72
        // degrees and the seventh 180, and time pauses for the farewell talk.
        boss.SendMessage("BossDeath");
        var items = b.game.drop.Skip(drops).ToArray();
        Assert.Equal(new[] { "1001", "1001", "1001", "1001", "1001", "1003", "1002", "1002" }, items.Select(d => d.name.Replace("(Clone)", "")));
        Assert.Equal(Quaternion.Euler(0, 0, 180), items[6].transform.rotation);
        Assert.Equal(Quaternion.Euler(0, 0, 72), items[0].transform.rotation);
        Assert.Equal(0, Time.timeScale);
        Scene.Frames(0.2f);
        // 0.2 s later the boss and the holders are destroyed, which the Unity == null check
        // reports for the kept references. The score was not added a second time.
        Assert.Null(b.BossObj);
        Assert.All(holders, h => Assert.True(h == null));
        Assert.Equal("我还会回来的……", b.intro.enemyTalk.text);
        Assert.True(b.intro.enemyTalkBg.activeInHierarchy);
        Assert.Equal((score + 5000).ToString(), b.game.scoreText.text);
        Host.Key(KeyCode.Return, EventType.KeyUp);
        Scene.Frames(0.1f);
        Assert.Equal("任务完成！", b.intro.playTalk.text);
        Host.Key(KeyCode.Return, EventType.KeyUp);
        Scene.Frames(0.1f);
        Assert.Equal(1, Time.timeScale);
        // After the talk the hand controller is off; the player holds at x -7 for 1.8 s and then
        // flies right.
        Assert.False(b.intro.hand[0].GetComponent<HandContorller>().enabled);
        Scene.Frames(1.8f);
        Assert.Equal(-7, b.Player.transform.position.x);
        Scene.Frames(0.3f);
        Assert.True(b.Player.transform.position.x > -7);
        Scene.Frames(3);
        // Three seconds on, Clear is loaded with passScore equal to the final score and passcount
        // saved as 5.
        Assert.Equal("Clear", Application.loadedLevelName);
        Assert.Equal(score + 5000, GameContorller.passScore);
        Assert.Equal("5", PlayerPrefs.GetString("passcount"));
    }

    [Fact]
    public void PlayerLaserFollowsThePlaneAndStopsAtATarget()
    {
        // Level 1001 with plane3 100301 as the fighting plane; Upgrade picks up a 1002 drop to get
        // the laser.
        var b = BattleScene.Open("1001", "fightplane", "100301", "plane3", "100301");
        b.Play();
        Scene.Frames(2.2f);
        Upgrade(b);
        var beam = Beam();
        Assert.Equal(b.Player.transform, beam.parent.parent);
        Assert.Equal("304", beam.name);
        float sx = b.Player.transform.GetChild(0).position.x;
        // The beam spans from the muzzle x sx to 11: its centre is halfway and its y scale is the
        // length over 2.5. For sx -6 that is x 2.5 and scale 6.8.
        Assert.Equal((sx + 11) / 2, beam.position.x, 3);
        Assert.Equal((11 - sx) / 2.5f, beam.localScale.y, 3);
        Host.Key(KeyCode.UpArrow, EventType.KeyDown);
        Scene.Frames(0.3f);
        Host.Key(KeyCode.UpArrow, EventType.KeyUp);
        Scene.Frames(0);
        Assert.True(b.Player.transform.position.y > 1);
        // The beam follows the plane's height after it moves up.
        Assert.Equal(b.Player.transform.position.y, Beam().position.y, 3);

        // The beam stops at the enemy it touches and takes 5 hp on each contact step.
        Scene.Frames(0.05f);
        beam = Beam();
        // Takes the first enemy already inside x 9.
        var enemy = b.Enemies.First(e => e.transform.position.x < 9);
        var foe = enemy.GetComponent<EnemyContorller>();
        Assert.True(Host.Touch(beam.gameObject, enemy));
        Scene.Frames(0);
        float ex = enemy.transform.position.x;
        // Contact shortens the beam to end at the enemy's x, within 0.1. Entry leaves hp at 30 and
        // each stay takes 5, so six stays reach 0.
        Assert.Equal((sx + ex) / 2, beam.position.x, 1);
        Assert.Equal((ex - sx) / 2.5f, beam.localScale.y, 1);
        Assert.Equal(30, foe.hp);
        for (int i = 1; i <= 6; i++)
        {
            Host.Touch(beam.gameObject, enemy, "OnTriggerStay2D");
            Assert.Equal(30 - 5 * i, foe.hp);
        }
        Scene.Frames(0.05f);
        Assert.False(enemy.activeSelf);
        // With the enemy gone the beam is back at full length.
        Assert.Equal((sx + 11) / 2, beam.position.x, 3);
        Assert.Equal((11 - sx) / 2.5f, beam.localScale.y, 3);
        // One beam at a time, and none outlives the 8 s upgrade.
        Scene.Frames(7);
        // About 7.8 s after pickup exactly one beam remains; about 8.8 s after, none does.
        Beam();
        Scene.Frames(1);
        Assert.Empty(GameObject.FindGameObjectsWithTag("PlayerLaser"));

        b = BattleScene.BossFight("1005", "fightplane", "100301", "plane3", "100301");
        Upgrade(b);
        float hp = b.Boss.hp;
        Assert.True(Host.Touch(Beam().gameObject, b.BossObj));
        Host.Touch(Beam().gameObject, b.BossObj, "OnTriggerStay2D");
        Host.Touch(Beam().gameObject, b.BossObj, "OnTriggerStay2D");
        // On the boss, entry costs nothing and two stays cost 10.
        Assert.Equal(hp - 10, b.Boss.hp);
    }

    /// <summary>
    /// Spawns a 1002 drop on the player, lets it appear for a frame, touches it and waits 0.4 s for
    /// the beam.
    /// </summary>
    static void Upgrade(BattleScene b)
    {
        b.game.DropObjectManage(b.Player.transform.position, Quaternion.identity, 1002, 1);
        Scene.Frames(0);
        Host.Touch(b.game.drop.Last(), b.Player);
        Scene.Frames(0.4f);
    }
    /// <summary>
    /// Fails unless exactly one object carries the PlayerLaser tag.
    /// </summary>
    static Transform Beam() => Assert.Single(GameObject.FindGameObjectsWithTag("PlayerLaser")).transform;
}
