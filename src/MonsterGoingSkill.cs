/*
 * Stores the settings of an attack made while moving, exactly as the constructor is given them,
 * with the per-phase Datas kept by the base. It does not override CoSkill, so running it yields
 * nothing and ends at once.
 */
using UnityEngine;

/// <summary>
/// An attack made while going forward: one SubData per phase.
/// </summary>
public class MonsterGoingSkill : MonsterDefSkill
{
    public class SubData
    {
        public float time;
        public int count;

        public SubData(float _time, int _count)
        {
            time = _time;
            count = _count;
        }
    }

    public BoxCollider2D range;
    public SubData[] subDatas;
    public float preDelay;
    public float attackTime;
    public float postDelay;
    public Vector2 offset;
    public Vector2 size;

    /// <summary>
    /// The range box is kept as passed, not created here.
    /// </summary>
    public MonsterGoingSkill(BoxCollider2D _range, Datas[] _datas, SubData[] _subDatas, float _preDelay, float _attackTime, float _postDelay, Vector2 _offset, Vector2 _size)
        : base(_datas)
    {
        range = _range;
        subDatas = _subDatas;
        preDelay = _preDelay;
        attackTime = _attackTime;
        postDelay = _postDelay;
        offset = _offset;
        size = _size;
    }
}
