/*
 * Fires pooled bullets for a monster. CoSkill reads the SubData of the caster's nowPhase, so
 * subDatas needs an entry for every phase the caster reaches. For each bullet it asks the pool
 * manager for an object, starts it with GOBulletScript.Shot and records it in blts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shoots bullets from a pool: one SubData per phase. Every bullet shot is kept in blts.
/// </summary>
public class MonsterShotSkill : MonsterDefSkill
{
    public class SubData
    {
        public float speed;
        public float distance;
        public int shotCount;
        public bool guided;
        public bool flag;
        public float guideTime;
        public float angle;
        public int ways;

        public SubData(float _speed, float _distance, int _shotCount, bool _guided, bool _flag, float _guideTime, float _angle, int _ways)
        {
            speed = _speed;
            distance = _distance;
            shotCount = _shotCount;
            guided = _guided;
            flag = _flag;
            guideTime = _guideTime;
            angle = _angle;
            ways = _ways;
        }
    }

    public SubData[] subDatas;
    public ObjectPoolManager.PoolType bltType;
    public float preDelay;
    public float attackTime;
    public float postDelay;

    /// <summary>
    /// Grows by ways entries per volley and is not cleared here; a reused pooled bullet can be
    /// listed more than once.
    /// </summary>
    public List<GameObject> blts = new List<GameObject>();

    public MonsterShotSkill(Datas[] _datas, SubData[] _subDatas, ObjectPoolManager.PoolType _bltType, float _preDelay, float _attackTime, float _postDelay)
        : base(_datas)
    {
        subDatas = _subDatas;
        bltType = _bltType;
        preDelay = _preDelay;
        attackTime = _attackTime;
        postDelay = _postDelay;
    }

    /// <summary>
    /// Fires shotCount volleys, attackTime apart. A volley is ways bullets spread evenly over angle
    /// degrees around the facing, or around the target when there is one.
    /// </summary>
    public override IEnumerator CoSkill(MonsterStatusScript _mstat, StatusScript _target)
    {
        var sub = subDatas[_mstat.nowPhase];

        for (int shot = 0; shot < sub.shotCount; ++shot)
        {
            // There is no wait before the first volley, and a shotCount of 0 fires nothing.
            if (shot != 0)
                yield return new WaitForSeconds(attackTime);

            Vector2 dir = new Vector2(_mstat.lookLeft ? -1f : 1f, 0f);
            // The aim is taken again for each volley, so a moving target is followed between
            // volleys.
            if (_target != null)
                dir = _target.transform.position - _mstat.transform.position;
            // Atan2 gives the facing in degrees: right is 0 and left is 180.
            float baseAngle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;

            for (int i = 0; i < sub.ways; ++i)
            {
                float angle = baseAngle;
                // With one way the bullet flies straight at the aim; with ways 3 and angle 30 the
                // offsets are -15, 0 and +15 degrees.
                if (1 < sub.ways)
                    angle += sub.angle * (i / (sub.ways - 1f) - 0.5f);
                angle *= Mathf.Deg2Rad;

                // The bullet is placed at the caster, and its direction comes from the velocity
                // alone.
                var go = GameMgr.Instance.objMgr.BringObject(bltType, _mstat.transform.position, Quaternion.identity);
                go.GetComponent<GOBulletScript>().Shot(new Vector2(Mathf.Cos(angle), Mathf.Sin(angle)) * sub.speed, sub.distance);
                blts.Add(go);
            }
        }
    }
}
