using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Pools of reusable objects by type. An inactive object is back in its pool; when none is free, a new
/// one is built as its prefab would hold it.
/// </summary>
public class ObjectPoolManager : MonoBehaviour
{
    public enum PoolType
    {
        damage,
        RedReptailBoss,
        MaleNaga,
        FemaleNaga,
        MaleNagaBoss,
        MaleNagaBlack,
        FemaleNagaBlack,
        FemaleNagaBoss,
        HellHound,
        Wizard,
        Skeleton,
        NagaBullet,
        WizardBlt,
        ThrowRock,
        BuffIcon,
        Fx_LevelUp,
    }

    Dictionary<PoolType, List<GameObject>> pools = new Dictionary<PoolType, List<GameObject>>();

    public GameObject BringObject(PoolType _type)
    {
        return BringObject(_type, Vector3.zero, Quaternion.identity);
    }

    /// <summary>
    /// Reuses an inactive object of the type, else builds one; places and activates it.
    /// </summary>
    public GameObject BringObject(PoolType _type, Vector3 _pos, Quaternion _rot)
    {
        List<GameObject> pool;
        if (!pools.TryGetValue(_type, out pool))
            pools[_type] = pool = new List<GameObject>();

        GameObject go = pool.Find(v => !v.activeSelf);
        if (go == null)
        {
            go = Build(_type);
            pool.Add(go);
        }

        go.transform.position = _pos;
        go.SetActive(true);
        return go;
    }

    #region prefab
    /// <summary>
    /// Builds the object inactive, so that it wakes when it is brought.
    /// </summary>
    GameObject Build(PoolType _type)
    {
        var go = new GameObject(_type.ToString());
        go.SetActive(false);

        switch (_type)
        {
            case PoolType.NagaBullet:
            case PoolType.WizardBlt:
            case PoolType.ThrowRock:
                go.AddComponent<GOBulletScript>();
                break;
            case PoolType.BuffIcon:
                go.AddComponent<Image>();
                go.AddComponent<GOBuffIconScript>();
                break;
            case PoolType.Fx_LevelUp:
                go.AddComponent<GOLevelupFx>();
                break;
            default:
                BuildMonster(go);
                break;
        }

        return go;
    }

    void BuildMonster(GameObject _go)
    {
        _go.AddComponent<Rigidbody2D>();
        _go.AddComponent<ControlScript>();
        new GameObject("Sprite", typeof(SpriteRenderer)).transform.parent = _go.transform;

        var mss = _go.AddComponent<MonsterStatusScript>();
        mss.type = PlanetUtil.CharacterTypes.CT_Monster;

        var range = new GameObject("AttackRange", typeof(BoxCollider2D));
        range.transform.parent = _go.transform;
        mss.AttackRange = range.GetComponent<BoxCollider2D>();

        var bar = new GameObject("HpBar", typeof(Image), typeof(Text), typeof(BarUIScript));
        bar.transform.parent = _go.transform;
        mss.hpBar = bar.GetComponent<BarUIScript>();

        mss.Init(GameMgr.Instance.dbMgr.monsterStats);
    }
    #endregion
}
