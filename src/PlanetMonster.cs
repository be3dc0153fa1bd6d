/*
 * Builds configured monsters from pooled objects and supplies the coroutines some bosses run as
 * special patterns. CreateMonster maps a pool type to one factory method. Each factory takes an
 * object from GameMgr's object pool at the given position, reads its MonsterStatusScript and calls
 * Init. It then attaches skills built from hard-coded tables, adds phase entries, and sets key
 * strings, exp and a reward id before returning the status script. Every boss factory gives each
 * skill four Datas entries and adds three phase entries, and the two naga bosses also store a
 * coroutine in phaseAction that moves the monster through its transform, rigidbody, sprite
 * renderer and status flags.
 */
using System.Collections;
using UnityEngine;

public static class PlanetMonster
{
    /// <summary>
    /// Dispatches on pool type to the matching factory. Any type without a case, bullet pools such
    /// as NagaBullet included, falls through to the error log and returns null, so callers must
    /// check the result before using it.
    /// </summary>
    public static StatusScript CreateMonster(ObjectPoolManager.PoolType _type, Vector3 _pos)
    {
        switch (_type)
        {
            // The damage pool type is the one CreateRedRepTail itself pulls from, so this case and
            // that factory must be changed together.
            case ObjectPoolManager.PoolType.damage:
                return CreateRedRepTail(_pos);
            case ObjectPoolManager.PoolType.RedReptailBoss:
                return CreateRedRepTailBoss(_pos);

            case ObjectPoolManager.PoolType.MaleNaga:
                return CreateMaleNaga(_pos);
            case ObjectPoolManager.PoolType.FemaleNaga:
                return CreateFemaleNaga(_pos);
            case ObjectPoolManager.PoolType.MaleNagaBoss:
                return CreateMaleNagaBoss(_pos);
            case ObjectPoolManager.PoolType.MaleNagaBlack:
                return CreateMaleNagaBlack(_pos);
            case ObjectPoolManager.PoolType.FemaleNagaBlack:
                return CreateFemaleNagaBlack(_pos);
            case ObjectPoolManager.PoolType.FemaleNagaBoss:
                return CreateFemaleNagaBoss(_pos);

            case ObjectPoolManager.PoolType.HellHound:
                return CreateHellHound(_pos);
            case ObjectPoolManager.PoolType.Wizard:
                return CreateWizard(_pos);
            case ObjectPoolManager.PoolType.Skeleton:
                return CreateSkeleton(_pos);           
        }

        // Only reached when no case matched; nothing is taken from the pool in that path.
        Debug.LogError("Not Found type " + _type);
        return null;
    }  

    /// <summary>
    /// Every factory here follows the same order: take the object, call Init, read AttackRange,
    /// build skills, add them, then add phase data and set the key strings, exp and reward id. Init
    /// always runs before any skill or phase is added.
    /// </summary>
    public static StatusScript CreateRedRepTail(Vector3 _pos)
    {
        // The object comes from the pool rather than being instantiated, so the same GameObject
        // can be handed out again later and is configured anew by this call.
        var findObj = GameMgr.Instance.objMgr.BringObject(ObjectPoolManager.PoolType.damage, _pos, Quaternion.identity);
        var pms = findObj.GetComponent<MonsterStatusScript>();
        pms.Init();

        var attackRange = pms.AttackRange;

        var datas = new MonsterDefSkill.Datas[1];
        datas[0] = new MonsterDefSkill.Datas(1f, 3, 2f, 3f);
        // The explicit cast throws InvalidCastException if AttackRange is not a BoxCollider2D, so
        // melee-style skills depend on the prefab's collider type. The two Vector2 values are
        // passed as they stand to the skill.
        var attackData0 = new MonsterNormalSkill((BoxCollider2D)attackRange, datas, 0.5f, 0.2f, 0.4f, new Vector2(0.56f, 1.4f), new Vector2(2.5f, 2.5f));

        var datas2 = new MonsterDefSkill.Datas[1];
        datas2[0] = new MonsterDefSkill.Datas(1.2f, 1111, 7f, 12f);
        Vector2[] dashDatas = new Vector2[1];
        dashDatas[0] = new Vector2(10f, 1f);
        // dashDatas holds one Vector2 per Datas entry, so both arrays here have length one; the
        // boss version keeps the two arrays at length four.
        var attackData1 = new MonsterDashSkill((BoxCollider2D)attackRange, datas2, dashDatas, 1.2f, 0.1f, 0.8f, new Vector2(1.05f, 1.3f), new Vector2(3.35f, 2.6f));

        // The dash skill is added before the normal skill here, the reverse of the order used by
        // the naga factories.
        pms.AddSkill(attackData1);
        pms.AddSkill(attackData0);

        // The fourth argument equals the number of skills added in every factory in this file: 2
        // here, 1 for the single-skill monsters, 3 for FemaleNagaBlack and the naga bosses, 4 for
        // the reptile boss.
        pms.AddPhaseData(-1f, 1f, 1f, 2, 0, Color.white);

        pms.keyCategory = "NormalMonster";
        pms.keyName = "RedReptail";

        pms.exp = 10;

        pms.RewardId = 2101;

        return pms;
    }

    public static StatusScript CreateMaleNaga(Vector3 _pos)
    {
        var findObj = GameMgr.Instance.objMgr.BringObject(ObjectPoolManager.PoolType.MaleNaga, _pos, Quaternion.identity);

        var pms = findObj.GetComponent<MonsterStatusScript>();
        pms.Init();

        var attackRange = pms.AttackRange;

        var datas = new MonsterDefSkill.Datas[1];
        datas[0] = new MonsterDefSkill.Datas(1f, 3, 1.5f, 3f);
        var attackData0 = new MonsterNormalSkill((BoxCollider2D)attackRange, datas, 0.3f, 0.1f, 0.5f, new Vector2(0.02f, 1.4f), new Vector2(2.5f, 2.5f));

        var datas2 = new MonsterDefSkill.Datas[1];
        datas2[0] = new MonsterDefSkill.Datas(1f, 3, 10f, 3f);
        var sd = new MonsterShotSkill.SubData[1];
        sd[0] = new MonsterShotSkill.SubData(10f, 10f, 1, false, true, 0f, 0f, 1);
        // Shot skills take no collider; they are given a bullet pool type instead, so this
        // monster's second attack comes from pooled NagaBullet objects.
        var attackData1 = new MonsterShotSkill(datas2, sd, ObjectPoolManager.PoolType.NagaBullet, 0.3f, 0.3f, 0.4f);

        pms.AddSkill(attackData0);
        pms.AddSkill(attackData1);

        pms.AddPhaseData(-1f, 1f, 1f, 2, 0, Color.white);

        pms.keyCategory = "NormalMonster";
        pms.keyName = "MaleNaga";

        pms.exp = 20;

        pms.RewardId = 2102;

        return pms;
    }

    public static StatusScript CreateFemaleNaga(Vector3 _pos)
    {
        var findObj = GameMgr.Instance.objMgr.BringObject(ObjectPoolManager.PoolType.FemaleNaga, _pos, Quaternion.identity);

        var pms = findObj.GetComponent<MonsterStatusScript>();
        pms.Init();

        var attackRange = pms.AttackRange;

        var datas = new MonsterDefSkill.Datas[1];
        datas[0] = new MonsterDefSkill.Datas(0.9f, 3, 1.5f, 3f);
        // Its melee box differs from the male naga's, (0.9, 1) and (1.25, 0.9) against (0.02, 1.4)
        // and (2.5, 2.5); FemaleNagaBlack reuses this one.
        var attackData0 = new MonsterNormalSkill((BoxCollider2D)attackRange, datas, 0.5f, 0.1f, 0.4f, new Vector2(0.9f, 1f), new Vector2(1.25f, 0.9f));

        var datas2 = new MonsterDefSkill.Datas[1];
        datas2[0] = new MonsterDefSkill.Datas(0.3f, 3, 5f, 3f);
        var sd2 = new MonsterShotSkill.SubData[1];
        sd2[0] = new MonsterShotSkill.SubData(10f, 10f, 1, false, true, 0f, 20f, 5);
        var attackData1 = new MonsterShotSkill(datas2, sd2, ObjectPoolManager.PoolType.NagaBullet, 0.5f, 0.4f, 0.4f);

        pms.AddSkill(attackData0);
        pms.AddSkill(attackData1);

        pms.AddPhaseData(-1f, 1f, 1f, 2, 0, Color.white);

        pms.keyCategory = "NormalMonster";
        pms.keyName = "FemaleNaga";

        pms.exp = 40;

        pms.RewardId = 2103;

        return pms;
    }

    /// <summary>
    /// Its normal skill repeats CreateMaleNaga's values exactly; only the second skill changes, to
    /// a MonsterGoingSkill that shares the same attack box.
    /// </summary>
    public static StatusScript CreateMaleNagaBlack(Vector3 _pos)
    {
        var findObj = GameMgr.Instance.objMgr.BringObject(ObjectPoolManager.PoolType.MaleNagaBlack, _pos, Quaternion.identity);

        var pms = findObj.GetComponent<MonsterStatusScript>();
        pms.Init();

        var attackRange = pms.AttackRange;

        var datas = new MonsterDefSkill.Datas[1];
        datas[0] = new MonsterDefSkill.Datas(1f, 3, 1.5f, 3f);
        var attackData0 = new MonsterNormalSkill((BoxCollider2D)attackRange, datas, 0.3f, 0.1f, 0.5f, new Vector2(0.02f, 1.4f), new Vector2(2.5f, 2.5f));

        var datas2 = new MonsterDefSkill.Datas[1];
        datas2[0] = new MonsterDefSkill.Datas(1f, 1, 3f, 3f);
        var sd2 = new MonsterGoingSkill.SubData[1];
        sd2[0] = new MonsterGoingSkill.SubData(2f, 5);
        var attackData1 = new MonsterGoingSkill((BoxCollider2D)attackRange, datas2, sd2, 0.2f, 0.3f, 0.2f, new Vector2(0.02f, 1.4f), new Vector2(2.5f, 2.5f));

        pms.AddSkill(attackData0);
        pms.AddSkill(attackData1);

        pms.AddPhaseData(-1f, 1f, 1f, 2, 0, Color.white);

        pms.keyCategory = "NormalMonster";
        pms.keyName = "MaleNagaBlack";

        pms.exp = 10;

        pms.RewardId = 2104;

        return pms;
    }

    /// <summary>
    /// Combines the other nagas' attacks: attackData0 and attackData2 repeat CreateFemaleNaga's two
    /// skills and attackData1 repeats CreateMaleNaga's shot, value for value.
    /// </summary>
    public static StatusScript CreateFemaleNagaBlack(Vector3 _pos)
    {
        var findObj = GameMgr.Instance.objMgr.BringObject(ObjectPoolManager.PoolType.FemaleNagaBlack, _pos, Quaternion.identity);

        var pms = findObj.GetComponent<MonsterStatusScript>();
        pms.Init();

        var attackRange = pms.AttackRange;

        var datas0 = new MonsterDefSkill.Datas[1];
        datas0[0] = new MonsterDefSkill.Datas(0.9f, 3, 1.5f, 3f);
        var attackData0 = new MonsterNormalSkill((BoxCollider2D)attackRange, datas0, 0.5f, 0.1f, 0.4f, new Vector2(0.9f, 1f), new Vector2(1.25f, 0.9f));

        var datas1 = new MonsterDefSkill.Datas[1];
        datas1[0] = new MonsterDefSkill.Datas(1f, 3, 10f, 3f);
        var sd1 = new MonsterShotSkill.SubData[1];
        sd1[0] = new MonsterShotSkill.SubData(10f, 10f, 1, false, true, 0f, 0f, 1);
        var attackData1 = new MonsterShotSkill(datas1, sd1, ObjectPoolManager.PoolType.NagaBullet, 0.3f, 0.3f, 0.4f);

        var datas2 = new MonsterDefSkill.Datas[1];
        datas2[0] = new MonsterDefSkill.Datas(0.3f, 3, 5f, 3f);
        var sd2 = new MonsterShotSkill.SubData[1];
        sd2[0] = new MonsterShotSkill.SubData(10f, 10f, 1, false, true, 0f, 20f, 5);
        var attackData2 = new MonsterShotSkill(datas2, sd2, ObjectPoolManager.PoolType.NagaBullet, 0.5f, 0.4f, 0.4f);

        pms.AddSkill(attackData0);
        pms.AddSkill(attackData1);
        pms.AddSkill(attackData2);

        // The fourth argument is 3 here because three skills were added above.
        pms.AddPhaseData(-1f, 1f, 1f, 3, 0, Color.white);

        pms.keyCategory = "NormalMonster";
        pms.keyName = "FemaleNagaBlack";

        pms.exp = 40;

        pms.RewardId = 2105;

        return pms;
    }

    /// <summary>
    /// HellHound, Wizard and Skeleton each add one skill and one phase entry, and all three share
    /// keyName "Stage3Monster" and RewardId 2102, the same reward id as MaleNaga.
    /// </summary>
    public static StatusScript CreateHellHound(Vector3 _pos)
    {
        var findObj = GameMgr.Instance.objMgr.BringObject(ObjectPoolManager.PoolType.HellHound, _pos, Quaternion.identity);

        var pms = findObj.GetComponent<MonsterStatusScript>();
        pms.Init();

        var attackRange = pms.AttackRange;

        var datas = new MonsterDefSkill.Datas[1];
        datas[0] = new MonsterDefSkill.Datas(1f, 9999, 1.05f, 1f);
        var attackData0 = new MonsterNormalSkill((BoxCollider2D)attackRange, datas, 0.16f, 0.8f, 0.16f, new Vector2(0.7f, 1.3f), new Vector2(1.4f, 1.7f));

        pms.AddSkill(attackData0);
        pms.AddPhaseData(-1f, 1f, 1f, 1, 0, Color.white);

        pms.keyCategory = "NormalMonster";
        pms.keyName = "Stage3Monster";

        pms.exp = 10;

        pms.RewardId = 2102;

        return pms;
    }

    /// <summary>
    /// AttackRange is never read here because the only skill is a shot skill, which needs no
    /// collider.
    /// </summary>
    public static StatusScript CreateWizard(Vector3 _pos)
    {
        var findObj = GameMgr.Instance.objMgr.BringObject(ObjectPoolManager.PoolType.Wizard, _pos, Quaternion.identity);

        var pms = findObj.GetComponent<MonsterStatusScript>();
        pms.Init();

        var datas = new MonsterDefSkill.Datas[1];
        datas[0] = new MonsterDefSkill.Datas(1f, 9999, 10f, 2f);
        var sd = new MonsterShotSkill.SubData[1];
        sd[0] = new MonsterShotSkill.SubData(15f, 10f, 1, false, true, 0f, 0f, 1);
        var attackData0 = new MonsterShotSkill(datas, sd, ObjectPoolManager.PoolType.WizardBlt, 0.2f, 0.3f, 0.2f);

        pms.AddSkill(attackData0);
        pms.AddPhaseData(-1f, 1f, 1f, 1, 0, Color.white);

        pms.keyCategory = "NormalMonster";
        pms.keyName = "Stage3Monster";

        pms.exp = 10;

        pms.RewardId = 2102;

        return pms;
    }

    public static StatusScript CreateSkeleton(Vector3 _pos)
    {
        var findObj = GameMgr.Instance.objMgr.BringObject(ObjectPoolManager.PoolType.Skeleton, _pos, Quaternion.identity);

        var pms = findObj.GetComponent<MonsterStatusScript>();
        pms.Init();

        var attackRange = pms.AttackRange;

        var datas = new MonsterDefSkill.Datas[1];
        datas[0] = new MonsterDefSkill.Datas(1f, 9999, 1.5f, 3f);
        var attackData0 = new MonsterNormalSkill((BoxCollider2D)attackRange, datas, 0.56f, 0.08f, 0.8f, new Vector2(0.8f, 0.85f), new Vector2(1.5f, 1.7f));

        pms.AddSkill(attackData0);
        pms.AddPhaseData(-1f, 1f, 1f, 1, 0, Color.white);

        pms.keyCategory = "NormalMonster";
        pms.keyName = "Stage3Monster";

        pms.exp = 10;

        pms.RewardId = 2102;

        return pms;
    }

    /// <summary>
    /// Each of the four skills gets four Datas entries; the three AddPhaseData calls below set the
    /// fourth argument to 4, matching the four skills added.
    /// </summary>
    public static StatusScript CreateRedRepTailBoss(Vector3 _pos)
    {
        var findObj = GameMgr.Instance.objMgr.BringObject(ObjectPoolManager.PoolType.RedReptailBoss, _pos, Quaternion.identity);
        var pms = findObj.GetComponent<MonsterStatusScript>();
        pms.Init();

        var attackRange = pms.AttackRange;

        var datas = new MonsterDefSkill.Datas[4];
        datas[0] = new MonsterDefSkill.Datas(1f, 3, 3f, 3f);
        datas[1] = new MonsterDefSkill.Datas(1.2f, 3, 2f, 3f);
        datas[2] = new MonsterDefSkill.Datas(1f, 3, 2f, 3f);
        datas[3] = new MonsterDefSkill.Datas(1f, 3, 2f, 3f);
        var attackData0 = new MonsterNormalSkill((BoxCollider2D)attackRange, datas, 0.5f, 0.2f, 0.4f, new Vector2(0.7f, 1.47f), new Vector2(2.25f, 2.39f));

        var datas2 = new MonsterDefSkill.Datas[4];
        datas2[0] = new MonsterDefSkill.Datas(1.2f, 2, 9f, 12f);
        datas2[1] = new MonsterDefSkill.Datas(1.6f, 2, 9f, 12f);
        datas2[2] = new MonsterDefSkill.Datas(1.8f, 2, 9f, 12f);
        datas2[3] = new MonsterDefSkill.Datas(1.4f, 2, 9f, 12f);
        Vector2[] dashDatas = new Vector2[4];
        dashDatas[0] = new Vector2(10f, 1f);
        dashDatas[1] = new Vector2(10f, 1f);
        dashDatas[2] = new Vector2(10f, 1f);
        dashDatas[3] = new Vector2(10f, 1f);
        var attackData1 = new MonsterDashSkill((BoxCollider2D)attackRange, datas2, dashDatas, 1.2f, 0.1f, 0.8f, new Vector2(1.05f, 1.3f), new Vector2(3.35f, 2.6f));

        var datas3 = new MonsterDefSkill.Datas[4];
        datas3[0] = new MonsterDefSkill.Datas(1f, 1, 3f, 3f);
        datas3[1] = new MonsterDefSkill.Datas(1.1f, 1, 3f, 3f);
        datas3[2] = new MonsterDefSkill.Datas(1.2f, 1, 3f, 3f);
        datas3[3] = new MonsterDefSkill.Datas(1.4f, 1, 3f, 3f);
        // hitCounts has one value per datas3 entry, both of length four.
        var hitCounts = new int[] { 3, 3, 4, 6 };
        var attackData2 = new MonsterMultiSkill((BoxCollider2D)attackRange, datas3, hitCounts, new Vector2(0.7f, 1.47f), new Vector2(2.25f, 2.39f));

        var datas4 = new MonsterDefSkill.Datas[4];
        datas4[0] = new MonsterDefSkill.Datas(1f, 1, 9f, 6f);
        datas4[1] = new MonsterDefSkill.Datas(1.1f, 1, 9f, 6f);
        datas4[2] = new MonsterDefSkill.Datas(1.2f, 1, 9f, 6f);
        datas4[3] = new MonsterDefSkill.Datas(1.4f, 5, 9f, 6f);
        // throwCounts likewise lines up with datas4 by index, both of length four; this skill is
        // built from the ThrowRock pool and takes no collider.
        var throwCounts = new int[] { 1, 1, 2, 6 };
        var attackData3 = new MonsterThrowSkill(ObjectPoolManager.PoolType.ThrowRock, datas4, throwCounts);

        pms.AddSkill(attackData1);
        pms.AddSkill(attackData0);
        pms.AddSkill(attackData2);
        pms.AddSkill(attackData3);

        // Phase entries are added with first arguments 0.7, 0.3, then -1, and the tint deepens
        // from white to (1, 0.8, 0.8) to (1, 0.4, 0.4). The same descending pattern is used by
        // both naga bosses.
        pms.AddPhaseData(0.7f, 1f, 1f, 4, 0, Color.white);
        pms.AddPhaseData(0.3f, 1.4f, 1.2f, 4, 3, new Color(1f, 0.8f, 0.8f));
        pms.AddPhaseData(-1f, 1.5f, 1.4f, 4, 3, new Color(1f, 0.4f, 0.4f));

        pms.keyCategory = "BossMonster";
        pms.keyName = "RedReptailBoss";

        pms.exp = 100;

        pms.RewardId = 2201;

        return pms;
    }

    /// <summary>
    /// Waits one frame and ends without touching the monster. CreateRedRepTailBoss does not set
    /// phaseAction, so this pattern is not stored on that boss.
    /// </summary>
    public static IEnumerator CoRedRepTailBossSpeacialPattern(MonsterStatusScript _mstat)
    {
        yield return null;
    }

    public static StatusScript CreateMaleNagaBoss(Vector3 _pos)
    {
        var findObj = GameMgr.Instance.objMgr.BringObject(ObjectPoolManager.PoolType.MaleNagaBoss, _pos, Quaternion.identity);

        var pms = findObj.GetComponent<MonsterStatusScript>();
        pms.Init();

        var attackRange = pms.AttackRange;

        var datas = new MonsterDefSkill.Datas[4];
        datas[0] = new MonsterDefSkill.Datas(1f, 3, 3f, 3f);
        datas[1] = new MonsterDefSkill.Datas(1.2f, 3, 3f, 3f);
        datas[2] = new MonsterDefSkill.Datas(1.4f, 3, 3f, 3f);
        datas[3] = new MonsterDefSkill.Datas(2f, 3, 3f, 3f);
        var attackData0 = new MonsterNormalSkill((BoxCollider2D)attackRange, datas, 0.3f, 0.1f, 0.5f, new Vector2(0.02f, 1.4f), new Vector2(2.5f, 2.5f));

        var datas2 = new MonsterDefSkill.Datas[4];
        datas2[0] = new MonsterDefSkill.Datas(1f, 1, 6f, 3f);
        datas2[1] = new MonsterDefSkill.Datas(1f, 1, 6f, 3f);
        datas2[2] = new MonsterDefSkill.Datas(1f, 1, 6f, 3f);
        datas2[3] = new MonsterDefSkill.Datas(3f, 5, 999f, 3f);
        // The fourth SubData and Datas entries break sharply from the three identical ones before
        // them, so edits to one index should be checked against its partner in the other array.
        var sd2 = new MonsterGoingSkill.SubData[4];
        sd2[0] = new MonsterGoingSkill.SubData(1.2f, 5);
        sd2[1] = new MonsterGoingSkill.SubData(1.2f, 5);
        sd2[2] = new MonsterGoingSkill.SubData(1.2f, 5);
        sd2[3] = new MonsterGoingSkill.SubData(1.2f, 999);
        var attackData1 = new MonsterGoingSkill((BoxCollider2D)attackRange, datas2, sd2, 0.2f, 0.3f, 0.2f, new Vector2(0.02f, 1.4f), new Vector2(2.5f, 2.5f));

        var datas3 = new MonsterDefSkill.Datas[4];
        datas3[0] = new MonsterDefSkill.Datas(0.9f, 1, 10f, 3f);
        datas3[1] = new MonsterDefSkill.Datas(0.9f, 1, 10f, 3f);
        datas3[2] = new MonsterDefSkill.Datas(1.2f, 1, 10f, 3f);
        datas3[3] = new MonsterDefSkill.Datas(1.5f, 1, 10f, 3f);
        var sd3 = new MonsterShotSkill.SubData[4];
        sd3[0] = new MonsterShotSkill.SubData(10f, 5f, 1, true, true, 2f, 0f, 1);
        sd3[1] = new MonsterShotSkill.SubData(10f, 5f, 1, true, true, 3f, 0f, 1);
        sd3[2] = new MonsterShotSkill.SubData(15f, 5f, 1, true, true, 3f, 0f, 1);
        sd3[3] = new MonsterShotSkill.SubData(20f, 7f, 15, true, true, 3f, 0f, 1);
        var attackData2 = new MonsterShotSkill(datas3, sd3, ObjectPoolManager.PoolType.NagaBullet, 0.3f, 0.3f, 0.4f);

        pms.AddSkill(attackData0);
        pms.AddSkill(attackData1);
        pms.AddSkill(attackData2);

        // Same thresholds as the other bosses, but the fourth argument rises from 2 to 3 after the
        // first entry, while three skills are added above.
        pms.AddPhaseData(0.7f, 1f, 1f, 2, 0, Color.white);
        pms.AddPhaseData(0.3f, 1f, 1f, 3, 1, new Color(1f, 0.7f, 0.7f));
        pms.AddPhaseData(-1f, 1f, 1f, 3, 1, new Color(1f, 0.4f, 0.4f));

        // Stores the sinking-and-resurfacing coroutine on the monster; this factory only assigns
        // it.
        pms.phaseAction = CoMaleNagaBossSpeacialPattern;

        pms.keyCategory = "BossMonster";
        pms.keyName = "MaleNagaBoss";

        pms.exp = 300;

        pms.RewardId = 2202;

        return pms;
    }

    /// <summary>
    /// Moves the boss under the ground and brings it up beside the nearest Ground wall in its
    /// facing direction. It hides the HP bar and sets the Attack flag while moving, then restores
    /// everything at the end. The restore steps only run if the coroutine reaches its end, so
    /// stopping it midway leaves the monster kinematic, hidden and flagged as attacking.
    /// </summary>
    public static IEnumerator CoMaleNagaBossSpeacialPattern(MonsterStatusScript _mstat)
    {
        var hitInfo = new RaycastHit2D[1];
        // The ray starts 0.2 units above the pivot so it is cast from slightly inside the body
        // rather than at its base.
        var rayPos = _mstat.transform.position + new Vector3(0f, 0.2f, 0f);
        var rayDir = new Vector2(1f, 0f);

        var filter = new ContactFilter2D();
        filter.layerMask = LayerMask.GetMask("Ground");
        filter.useLayerMask = true;

        // rayDir starts as (1, 0); a left-facing monster casts (-1, 0) instead.
        if (_mstat.lookLeft) rayDir *= -1f;

        // This overload casts with no distance limit and fills at most one hit, since hitInfo has
        // length one; only colliders on the Ground layer count.
        var cnt = Physics2D.Raycast(rayPos, rayDir, filter, hitInfo);
        if (cnt == 0)
        {
            // With no wall found the pattern ends before any state has been changed, so nothing
            // needs restoring.
            yield break;
        }

        // Steps one unit back from the hit point toward the monster. For example, a wall hit at x
        // = 12 while facing right gives rayDir (1, 0) and a target x of 11.
        var tgPos = hitInfo[0].point - rayDir;

        // The old sorting order is saved so it can be put back after the monster has been drawn at
        // order 0 during the move.
        int oldSort = _mstat.sr.sortingOrder;
        _mstat.hpBar.Show(false);

        _mstat.sr.sortingOrder = 0;
        _mstat.statable[(int)emStatus.SEvent0].Reset(false);
        _mstat.State |= PlanetUtil.CharacterState.Attack;
        // A kinematic rigidbody is not moved by gravity or collisions, so only the Lerp below
        // positions the body.
        _mstat.rb.isKinematic = true;

        // Both legs take two seconds. acc/time can pass 1 on the last frame, but Vector3.Lerp
        // clamps t to the 0 to 1 range, so the end point is never overshot. At acc = 1 the first
        // leg is halfway, 2.5 units below the start.
        float acc = 0;
        float time = 2f;
        var srcPos = _mstat.transform.position;
        var dstPos = srcPos + new Vector3(0f, -5f, 0f);
        while (acc < time)
        {
            acc += Time.deltaTime;
            _mstat.transform.position = Vector3.Lerp(srcPos, dstPos, (acc / time));
            yield return null;
        }

        // The facing is flipped once while underground, before the rising leg.
        _mstat.cs.FlipXToggle();

        acc = 0f;
        // tgPos is a Vector2, so both points of the rising leg have z = 0 once converted to
        // Vector3; they run from 5.2 to 0.2 units below the target.
        srcPos = tgPos + new Vector2(0f, -5.2f);
        dstPos = tgPos + new Vector2(0f, -0.2f);
        while (acc < time)
        {
            acc += Time.deltaTime;
            _mstat.transform.position = Vector3.Lerp(srcPos, dstPos, (acc / time));
            yield return null;

            // Runs after every yield of the rising leg to keep the sprite's flip in step with
            // lookLeft.
            _mstat.cs.FlipX(_mstat.lookLeft);
        }

        // Undoes the setup in the same steps: sorting order, the SEvent0 status entry, the Attack
        // flag, physics, then the HP bar.
        _mstat.sr.sortingOrder = oldSort;
        _mstat.statable[(int)emStatus.SEvent0].Reset(true);
        _mstat.State &= ~PlanetUtil.CharacterState.Attack;
        _mstat.rb.isKinematic = false;
        _mstat.hpBar.Show(true);

        yield return null;
    }

    public static StatusScript CreateFemaleNagaBoss(Vector3 _pos)
    {
        var findObj = GameMgr.Instance.objMgr.BringObject(ObjectPoolManager.PoolType.FemaleNagaBoss, _pos, Quaternion.identity);

        var pms = findObj.GetComponent<MonsterStatusScript>();
        pms.Init();

        var datas = new MonsterDefSkill.Datas[4];
        datas[0] = new MonsterDefSkill.Datas(0.9f, 2, 10f, 3f);
        datas[1] = new MonsterDefSkill.Datas(0.9f, 2, 10f, 3f);
        datas[2] = new MonsterDefSkill.Datas(1f, 2, 10f, 3f);
        datas[3] = new MonsterDefSkill.Datas(1f, 2, 10f, 3f);
        // All four SubData entries are identical, so this skill varies across entries only through
        // its Datas values.
        var sd = new MonsterShotSkill.SubData[4];
        sd[0] = new MonsterShotSkill.SubData(10f, 8f, 1, false, true, 0f, 0f, 1);
        sd[1] = new MonsterShotSkill.SubData(10f, 8f, 1, false, true, 0f, 0f, 1);
        sd[2] = new MonsterShotSkill.SubData(10f, 8f, 1, false, true, 0f, 0f, 1);
        sd[3] = new MonsterShotSkill.SubData(10f, 8f, 1, false, true, 0f, 0f, 1);
        var attackData0 = new MonsterShotSkill(datas, sd, ObjectPoolManager.PoolType.NagaBullet, 0.5f, 0.4f, 0.4f);

        var datas2 = new MonsterDefSkill.Datas[4];
        datas2[0] = new MonsterDefSkill.Datas(0.3f, 2, 10f, 3f);
        datas2[1] = new MonsterDefSkill.Datas(0.3f, 2, 10f, 3f);
        datas2[2] = new MonsterDefSkill.Datas(0.4f, 2, 10f, 3f);
        datas2[3] = new MonsterDefSkill.Datas(0.4f, 2, 10f, 3f);
        // Across the four entries the sixth argument grows from 20 to 90 and the last from 4 to
        // 15, and the third becomes 5 in the final entry.
        var sd2 = new MonsterShotSkill.SubData[4];
        sd2[0] = new MonsterShotSkill.SubData(5f, 6f, 1, false, true, 0f, 20f, 4);
        sd2[1] = new MonsterShotSkill.SubData(5f, 6f, 1, false, true, 0f, 30f, 6);
        sd2[2] = new MonsterShotSkill.SubData(5f, 6f, 1, false, true, 0f, 40f, 8);
        sd2[3] = new MonsterShotSkill.SubData(5f, 6f, 5, false, true, 0f, 90f, 15);
        var attackData1 = new MonsterShotSkill(datas2, sd2, ObjectPoolManager.PoolType.NagaBullet, 0.5f, 0.4f, 0.4f);

        var datas3 = new MonsterDefSkill.Datas[4];
        datas3[0] = new MonsterDefSkill.Datas(0.8f, 3, 1.5f, 3f);
        datas3[1] = new MonsterDefSkill.Datas(0.8f, 3, 1.5f, 3f);
        datas3[2] = new MonsterDefSkill.Datas(0.9f, 3, 1.5f, 3f);
        datas3[3] = new MonsterDefSkill.Datas(1.1f, 3, 1.5f, 3f);
        var sd3 = new MonsterShotSkill.SubData[4];
        sd3[0] = new MonsterShotSkill.SubData(5f, 6f, 1, true, true, 2f, 0f, 1);
        sd3[1] = new MonsterShotSkill.SubData(5f, 6f, 1, true, true, 4f, 0f, 1);
        sd3[2] = new MonsterShotSkill.SubData(5f, 6f, 1, true, true, 4f, 0f, 1);
        sd3[3] = new MonsterShotSkill.SubData(5f, 6f, 1, true, true, 4f, 0f, 1);
        var attackData2 = new MonsterShotSkill(datas3, sd3, ObjectPoolManager.PoolType.NagaBullet, 0.5f, 0.4f, 0.4f);

        pms.AddSkill(attackData0);
        pms.AddSkill(attackData1);
        pms.AddSkill(attackData2);

        // The fourth argument is 3 in every entry, matching the three skills added above.
        pms.AddPhaseData(0.7f, 1f, 1f, 3, 0, Color.white);
        pms.AddPhaseData(0.3f, 1f, 1f, 3, 1, new Color(1f, 0.7f, 0.7f));
        pms.AddPhaseData(-1f, 1f, 1f, 3, 1, new Color(1f, 0.4f, 0.4f));

        // The stored pattern depends on specialSkill being set on the monster to a
        // MonsterShotSkill; this factory assigns only the coroutine.
        pms.phaseAction = CoFemaleNagaBossSpeacialPattern;

        pms.keyCategory = "BossMonster";
        pms.keyName = "FemaleNagaBoss";

        pms.exp = 600;

        pms.RewardId = 2203;

        return pms;
    }

    /// <summary>
    /// Fires the monster's special shot skill and waits until its tracked bullets are gone before
    /// clearing specialSkill.
    /// </summary>
    public static IEnumerator CoFemaleNagaBossSpeacialPattern(MonsterStatusScript _mstat)
    {
        // The `is` test is false for null too, so any skill that is not a MonsterShotSkill ends
        // the pattern here after a log, leaving specialSkill untouched.
        if(_mstat.specialSkill == null || !(_mstat.specialSkill is MonsterShotSkill))
        {
            Debug.Log("특수 패턴 불가");
            yield break;
        }

        // The skill's coroutine is started on the monster's cs component, so it runs independently
        // of this one, with null as its second argument.
        _mstat.cs.StartCoroutine(_mstat.specialSkill.CoSkill(_mstat, null));

        // blts is the skill's own list, so removing entries here also removes them from the skill.
        var blts = ((MonsterShotSkill)_mstat.specialSkill).blts;
        // If the list is empty when first checked, the loop never runs and specialSkill is cleared
        // at once.
        while(blts.Count != 0)
        {
            // Scans from the front and stops at the first active bullet, removing only the
            // inactive bullets before it. Example: [off, off, on, off] becomes [on, off]; once
            // that bullet goes inactive, a later pass removes both.
            for(int i=0; i<blts.Count; i++)
            {
                if( blts[i].activeSelf ){
                    break;
                }
                // The post-decrement keeps i on the element that shifted into the removed slot, so
                // no entry is skipped.
                blts.RemoveAt(i--);
            }

            // The list is polled every half second rather than every frame.
            yield return new WaitForSeconds(0.5f);
        }

        // Cleared only after all bullets have been removed.
        _mstat.specialSkill = null;
    }
}
