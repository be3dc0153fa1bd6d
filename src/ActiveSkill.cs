using UnityEngine;

/// <summary>
/// A skill the player equips to a skill button.
/// </summary>
public class ActiveSkill
{
    public Sprite icon;
    public int level;
    /// <summary>
    /// Cool time by level.
    /// </summary>
    public float[] curCoolTime;
    /// <summary>
    /// Time.time when the skill is ready again.
    /// </summary>
    public float coolTime;
    public StatusScript caster;

    public void SetStat(StatusScript _caster)
    {
        caster = _caster;
    }
}
