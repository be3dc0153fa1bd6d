using UnityEngine;

/// <summary>
/// A melee attack that hits several times: one count per phase.
/// </summary>
public class MonsterMultiSkill : MonsterDefSkill
{
    public BoxCollider2D range;
    public int[] hitCounts;
    public Vector2 offset;
    public Vector2 size;

    public MonsterMultiSkill(BoxCollider2D _range, Datas[] _datas, int[] _hitCounts, Vector2 _offset, Vector2 _size)
        : base(_datas)
    {
        range = _range;
        hitCounts = _hitCounts;
        offset = _offset;
        size = _size;
    }
}
