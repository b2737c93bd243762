using System.Linq;
using UnityEngine;
using Xunit;

public class BossTests
{
    [Fact]
    public void X1_BossAppearsArrivesTalksAndPlaysItsMusic()
    {
        var b = BattleScene.Open("1005");
        b.Play();
        Scene.Frames(13.9f);
        Assert.Null(b.BossObj);
        Scene.Frames(0.2f);
        var boss = b.BossObj;
        Assert.Equal("1(Clone)", boss.name);
        Assert.Equal("弱鸡", b.pos.bossHead.sprite.name);
        Assert.Equal("弱鸡", b.game.bossName.text);
        Assert.Equal("gaoneng", b.Boss.gaoNengAudio.clip.name);
        Scene.Frames(0.3f);
        Assert.Equal(Vector3.one, b.pos.bossWarning.localScale);
        Assert.Equal(Vector3.one, b.pos.warning1.transform.localScale);
        Scene.Frames(1);
        Assert.Equal(b.pos.bossIconPos.transform.position, b.pos.panel.transform.position);
        Assert.Equal(1, b.pos.hpSprite.fillAmount);
        Scene.Frames(0.5f);
        Assert.Equal(Vector3.zero, b.pos.bossWarning.localScale);
        Assert.Equal(Vector3.zero, b.pos.warning1.transform.localScale);
        Assert.True(boss.transform.position.x < 12 && boss.transform.position.x > 5);
        Assert.False(boss.GetComponent<BossSkill>().enabled);
        for (int i = 0; i < 300 && Time.timeScale == 1; i++) Scene.Frames(0);
        Assert.Equal(5, boss.transform.position.x);
        Assert.True(boss.GetComponent<BossSkill>().enabled);
        Assert.True(b.Boss.isAttack);
        Assert.False(b.Boss.gaoNengAudio.isPlaying);
        Assert.Equal("boss", b.pos.main.clip.name);
        Assert.True(b.pos.main.isPlaying);
        Scene.Frames(0.1f);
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
    public void X2_AttackEventsFireTheSlotsPatterns()
    {
        var b = BattleScene.BossFight();
        var boss = b.BossObj;
        var spawn = boss.GetComponent<BossSkill>().shotSpawn;
        boss.SendMessage("Attack1");
        Scene.Frames(0.05f);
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
        Assert.Equal(20, BattleScene.Untagged("3007(Clone)").Length);
        Assert.Equal(5, BattleScene.Untagged("3007(Clone)")[0].GetComponentInChildren<SkillBulletMove>().speed);

        boss.SendMessage("Attack2");
        Scene.Frames(0.05f);
        Assert.Equal(3, BattleScene.Untagged("3034(Clone)").Length);
        Scene.Frames(1.1f);
        var lasers = BattleScene.Lasers;
        Assert.Equal(6, lasers.Length);
        Assert.All(lasers, l => Assert.Equal((5, 2f, 300117), (l.damage, l.deleteTime, l.moxing)));
        Assert.Equal(boss.transform, lasers[0].transform.parent.parent);
        Assert.Equal("3034(Clone)", lasers[0].transform.parent.name);

        boss.SendMessage("Attack3");
        Scene.Frames(1.2f);
        var taper = BattleScene.Lasers.Where(l => l.transform.parent.name == "3035(Clone)").ToArray();
        Assert.Equal(6, taper.Length);
        Assert.All(taper, l => Assert.Equal((5, 3f, 300118), (l.damage, l.deleteTime, l.moxing)));
        Scene.Frames(0.9f);
        Assert.DoesNotContain(BattleScene.Lasers, l => l.transform.parent.name == "3034(Clone)");
        Assert.Equal(6, BattleScene.Lasers.Length);

        boss.SendMessage("Attack4");
        Scene.Frames(0.05f);
        Assert.Equal(new[] { "(5.00, 3.00, 0.00)", "(5.00, -3.00, 0.00)", "(-3.00, 4.00, 0.00)", "(0.00, -4.00, 0.00)" },
            BattleScene.Untagged("Warning(Clone)").Select(w => w.transform.position.ToString()));
        Assert.Equal(new[] { "(5.00, 3.00, 0.00)", "(5.00, -3.00, 0.00)", "(0.00, 4.00, 0.00)", "(0.00, -4.00, 0.00)" },
            BattleScene.Untagged("Line(Clone)").Select(w => w.transform.position.ToString()));
        Assert.Empty(BattleScene.Untagged("3036(Clone)"));
        Scene.Frames(2);
        var missiles = BattleScene.Untagged("3036(Clone)");
        Assert.Equal(new[] { "(12.00, 3.00, 0.00)", "(-12.00, -3.00, 0.00)", "(-3.00, -6.00, 0.00)", "(0.00, 6.00, 0.00)" },
            missiles.Select(m => (m.transform.position).ToString()));
        Assert.Equal(Quaternion.Euler(0, 0, 180), missiles[0].transform.rotation);
        Assert.Equal(40, missiles[0].GetComponentInChildren<SkillBulletMove>().damage);
    }
}
