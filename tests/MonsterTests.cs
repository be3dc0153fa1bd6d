/*
 * Checks the monsters that PlanetMonster.CreateMonster builds from pool types: their data, skill
 * and phase lists, the reuse of a pooled instance, boss phase changes and the boss special
 * patterns. Each test moves time with Run in 0.1 s frames, so the coroutine checks depend on how
 * many seconds have run. The boss figures rest on FemaleNagaBoss having 1000 hp, which its bar
 * text shows after 300 damage.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using PoolType = ObjectPoolManager.PoolType;

public class MonsterTests : GameTest
{
    /// <summary>
    /// Puts the monster at (_x, 0). A null result stays null through the cast, and a result of any
    /// other type throws InvalidCastException.
    /// </summary>
    static MonsterStatusScript Create(PoolType _type, float _x = 0f)
    {
        return (MonsterStatusScript)PlanetMonster.CreateMonster(_type, new Vector3(_x, 0f));
    }

    /// <summary>
    /// Each row gives the pool type, keyCategory, keyName, exp, RewardId, the skill kinds in order
    /// and the phase count. HellHound, Wizard and Skeleton share key, exp and reward and differ
    /// only in their skills.
    /// </summary>
    [Theory]
    [InlineData(PoolType.damage, "NormalMonster", "RedReptail", 10, 2101, "Dash Normal", 1)]
    [InlineData(PoolType.RedReptailBoss, "BossMonster", "RedReptailBoss", 100, 2201, "Dash Normal Multi Throw", 3)]
    [InlineData(PoolType.MaleNaga, "NormalMonster", "MaleNaga", 20, 2102, "Normal Shot", 1)]
    [InlineData(PoolType.FemaleNaga, "NormalMonster", "FemaleNaga", 40, 2103, "Normal Shot", 1)]
    [InlineData(PoolType.MaleNagaBoss, "BossMonster", "MaleNagaBoss", 300, 2202, "Normal Going Shot", 3)]
    [InlineData(PoolType.MaleNagaBlack, "NormalMonster", "MaleNagaBlack", 10, 2104, "Normal Going", 1)]
    [InlineData(PoolType.FemaleNagaBlack, "NormalMonster", "FemaleNagaBlack", 40, 2105, "Normal Shot Shot", 1)]
    [InlineData(PoolType.FemaleNagaBoss, "BossMonster", "FemaleNagaBoss", 600, 2203, "Shot Shot Shot", 3)]
    [InlineData(PoolType.HellHound, "NormalMonster", "Stage3Monster", 10, 2102, "Normal", 1)]
    [InlineData(PoolType.Wizard, "NormalMonster", "Stage3Monster", 10, 2102, "Shot", 1)]
    [InlineData(PoolType.Skeleton, "NormalMonster", "Stage3Monster", 10, 2102, "Normal", 1)]
    public void CreateMonsterBuildsEachType(PoolType _type, string _category, string _key, int _exp, int _reward, string _skills, int _phases)
    {
        var m = Create(_type, 3f);

        Assert.Equal(3f, m.transform.position.x);
        Assert.Equal((_category, _key, _exp, _reward), (m.keyCategory, m.keyName, m.exp, m.RewardId));
        // Class names are cut down to the skill kind, so MonsterShotSkill becomes Shot, and joined
        // with spaces in list order.
        Assert.Equal(_skills, string.Join(" ", m.skills.Select(s => s.GetType().Name.Replace("Monster", "").Replace("Skill", ""))));
        Assert.Equal(_phases, m.phases.Count);
        Assert.Equal(-1f, m.phases.Last().hpRate);
        Assert.Equal(1f, m.HpRate);
    }

    [Fact]
    public void UnlistedTypeLogsAnErrorAndGivesNull()
    {
        // The stub's Debug.LogError writes to Console.Error, so this redirect catches the error
        // text that is checked below.
        var log = new StringWriter();
        Console.SetError(log);

        // NagaBullet is a pool type with no monster build, so CreateMonster must give null and
        // name the type in its error.
        Assert.Null(PlanetMonster.CreateMonster(PoolType.NagaBullet, Vector3.zero));
        Assert.Contains("NagaBullet", log.ToString());
    }

    [Fact]
    public void MonsterFromThePoolStartsClean()
    {
        var first = Create(PoolType.FemaleNagaBoss);
        // 1000 - 400 leaves 600 hp, which is below the 700 where phase 1 begins, so phase, colour
        // and special skill all change before the next hit kills the monster.
        first.Demage(400f);
        first.Demage(1000f);
        Assert.False(first.gameObject.activeSelf);

        var again = Create(PoolType.FemaleNagaBoss);

        // Getting the same object back shows that the pool reused the dead monster. The counts of
        // 3 show that setting it up again does not append to its lists.
        Assert.Same(first, again);
        Assert.Equal(3, again.skills.Count);
        Assert.Equal(3, again.phases.Count);
        Assert.Equal(0, again.nowPhase);
        Assert.Null(again.specialSkill);
        Assert.Equal(Color.white, again.sr.color);
        Assert.Equal(1f, again.HpRate);
    }

    [Fact]
    public void BossHitsChangePhaseAndDeathGivesExp()
    {
        var boss = Create(PoolType.FemaleNagaBoss);
        var volley = (MonsterShotSkill)boss.skills[1];

        // 1000 - 299 = 701 hp is still phase 0. One more point gives 700, HpRate 0.7, and phase 1.
        boss.Demage(299f);
        Assert.Equal(0, boss.nowPhase);

        boss.Demage(1f);
        Assert.Equal(1, boss.nowPhase);
        Assert.Equal(new Color(1f, 0.7f, 0.7f), boss.sr.color);
        Assert.Same(volley, boss.specialSkill);
        Assert.Equal(6, volley.blts.Count);
        Assert.Equal("700 / 1000", boss.hpBar.GetComponent<UnityEngine.UI.Text>().text);

        // 700 - 400 = 300 hp reaches phase 2, which has a deeper red.
        boss.Demage(400f);
        Assert.Equal(2, boss.nowPhase);
        Assert.Equal(new Color(1f, 0.4f, 0.4f), boss.sr.color);

        // The boss's 600 exp takes the player from level 1, where max exp is 100, to level 2. A
        // monster's death does not show game over.
        boss.Demage(5000f);
        Assert.Equal(PlanetUtil.CharacterState.Death, boss.State);
        Assert.False(boss.gameObject.activeSelf);
        Assert.Equal(2, game.playerData.level);
        Assert.False(game.uiMgr.gameOver.activeSelf);
    }

    [Fact]
    public void MaleNagaBossBurrowsToTheWallAndRestores()
    {
        var boss = Create(PoolType.MaleNagaBoss);
        // Sorting order is set to 3 first so the final check proves the pattern puts back the
        // earlier value and not a default.
        boss.sr.sortingOrder = 3;
        var wall = new GameObject("Wall", typeof(BoxCollider2D));
        // The wall's box has size 1 and is centred on x 10, so its face is at x 9.5.
        wall.layer = LayerMask.NameToLayer("Ground");
        wall.transform.position = new Vector3(10f, 0f);

        boss.cs.StartCoroutine(PlanetMonster.CoMaleNagaBossSpeacialPattern(boss));
        Run(1f);
        Assert.Equal(0, boss.sr.sortingOrder);
        Assert.False(boss.hpBar.gameObject.activeSelf);
        Assert.True(boss.rb.isKinematic);
        Assert.True(boss.transform.position.y < -2f);

        Run(4f);
        // After 5 s in all, the boss is 1 unit short of the wall face, back at ground level and
        // facing left.
        Assert.Equal(8.5f, boss.transform.position.x, 3);
        Assert.Equal(0f, boss.transform.position.y, 3);
        Assert.True(boss.lookLeft && boss.sr.flipX);
        Assert.Equal(3, boss.sr.sortingOrder);
        Assert.True(boss.hpBar.gameObject.activeSelf);
        Assert.True(boss.statable[(int)emStatus.SEvent0].able);
        Assert.Equal(PlanetUtil.CharacterState.Idle, boss.State);
        Assert.False(boss.rb.isKinematic);
    }

    [Fact]
    public void MaleNagaBossBurrowWithNoWallAheadChangesNothing()
    {
        var boss = Create(PoolType.MaleNagaBoss);
        var wall = new GameObject("Wall", typeof(BoxCollider2D));
        wall.layer = LayerMask.NameToLayer("Ground");
        // The only Ground wall is at x -10, on the other side from the wall in the previous test.
        wall.transform.position = new Vector3(-10f, 0f);

        boss.cs.StartCoroutine(PlanetMonster.CoMaleNagaBossSpeacialPattern(boss));

        // These checks run before any frame has passed. The stub's StartCoroutine runs the routine
        // to its first yield at once, so they show the state right after that first step.
        Assert.False(boss.rb.isKinematic);
        Assert.True(boss.hpBar.gameObject.activeSelf);
        Run(1f);
        Assert.Equal(Vector3.zero, boss.transform.position);
    }

    [Fact]
    public void FemaleNagaBossVolleyEndsWhenItsBulletsAreGone()
    {
        var boss = Create(PoolType.FemaleNagaBoss);
        var volley = (MonsterShotSkill)boss.skills[1];
        // specialSkill starts null on a new monster, so the volley is put there by hand.
        boss.specialSkill = volley;

        boss.cs.StartCoroutine(PlanetMonster.CoFemaleNagaBossSpeacialPattern(boss));
        Assert.Equal(4, volley.blts.Count);
        var first = volley.blts[0].GetComponent<GOBulletScript>().velocity;
        var last = volley.blts[3].GetComponent<GOBulletScript>().velocity;
        // Angles come from Atan2 in degrees: the four bullets span -10° to 10° at speed 5.
        Assert.Equal(-10f, Mathf.Atan2(first.y, first.x) * Mathf.Rad2Deg, 3);
        Assert.Equal(10f, Mathf.Atan2(last.y, last.x) * Mathf.Rad2Deg, 3);
        Assert.Equal(5f, last.magnitude, 3);

        Run(1f);
        Assert.Same(volley, boss.specialSkill);
        // At speed 5, one second carries a bullet about 4.9 units along x (5 × cos 10°).
        Assert.True(volley.blts[0].transform.position.x > 4f);

        Run(1f);
        Assert.Null(boss.specialSkill);
        Assert.Empty(volley.blts);
    }

    [Fact]
    public void FemaleNagaBossVolleyNeedsAShotSkill()
    {
        var boss = Create(PoolType.FemaleNagaBoss);
        // A MonsterDefSkill is not a shot skill, so the pattern must leave specialSkill unchanged
        // and log a message.
        var melee = new MonsterDefSkill(null);
        boss.specialSkill = melee;
        var log = new StringWriter();
        // The stub's Debug.Log writes to Console.Out, so this redirect catches that message.
        Console.SetOut(log);

        boss.cs.StartCoroutine(PlanetMonster.CoFemaleNagaBossSpeacialPattern(boss));
        Run(1f);

        Assert.Same(melee, boss.specialSkill);
        Assert.Contains("특수 패턴 불가", log.ToString());
    }
}
