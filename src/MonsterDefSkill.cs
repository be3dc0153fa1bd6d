using System.Collections;

/// <summary>
/// Base of the monster skills: one Datas entry per phase.
/// </summary>
public class MonsterDefSkill
{
    public class Datas
    {
        public float damageRate;
        public int priority;
        public float range;
        public float coolTime;

        public Datas(float _damageRate, int _priority, float _range, float _coolTime)
        {
            damageRate = _damageRate;
            priority = _priority;
            range = _range;
            coolTime = _coolTime;
        }
    }

    public Datas[] datas;

    public MonsterDefSkill(Datas[] _datas)
    {
        datas = _datas;
    }

    /// <summary>
    /// Runs the skill for the caster's current phase; the base skill does nothing.
    /// </summary>
    public virtual IEnumerator CoSkill(MonsterStatusScript _mstat, StatusScript _target)
    {
        yield break;
    }
}
