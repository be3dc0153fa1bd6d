/*
 * Stores a dash attack's settings exactly as the constructor is given them, with the per-phase
 * Datas kept by the base. It has no CoSkill of its own, so running it ends at once.
 */
using UnityEngine;

/// <summary>
/// A dash attack: one dash entry per phase.
/// </summary>
public class MonsterDashSkill : MonsterDefSkill
{
    public BoxCollider2D range;
    /// <summary>
    /// Indexed by phase, like datas.
    /// </summary>
    public Vector2[] dashDatas;
    public float preDelay;
    public float attackTime;
    public float postDelay;
    public Vector2 offset;
    public Vector2 size;

    public MonsterDashSkill(BoxCollider2D _range, Datas[] _datas, Vector2[] _dashDatas, float _preDelay, float _attackTime, float _postDelay, Vector2 _offset, Vector2 _size)
        : base(_datas)
    {
        range = _range;
        dashDatas = _dashDatas;
        preDelay = _preDelay;
        attackTime = _attackTime;
        postDelay = _postDelay;
        offset = _offset;
        size = _size;
    }
}
