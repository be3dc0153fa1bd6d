/// <summary>
/// Throws objects from a pool: one count per phase.
/// </summary>
public class MonsterThrowSkill : MonsterDefSkill
{
    public ObjectPoolManager.PoolType bltType;
    public int[] throwCounts;

    public MonsterThrowSkill(ObjectPoolManager.PoolType _bltType, Datas[] _datas, int[] _throwCounts)
        : base(_datas)
    {
        bltType = _bltType;
        throwCounts = _throwCounts;
    }
}
