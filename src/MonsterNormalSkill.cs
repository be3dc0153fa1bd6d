using UnityEngine;

/// <summary>
/// A melee attack in the range box, at offset with size.
/// </summary>
public class MonsterNormalSkill : MonsterDefSkill
{
    public BoxCollider2D range;
    public float preDelay;
    public float attackTime;
    public float postDelay;
    public Vector2 offset;
    public Vector2 size;

    public MonsterNormalSkill(BoxCollider2D _range, Datas[] _datas, float _preDelay, float _attackTime, float _postDelay, Vector2 _offset, Vector2 _size)
        : base(_datas)
    {
        range = _range;
        preDelay = _preDelay;
        attackTime = _attackTime;
        postDelay = _postDelay;
        offset = _offset;
        size = _size;
    }
}
