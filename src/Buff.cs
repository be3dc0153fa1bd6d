/// <summary>
/// A buff or debuff: its modifiers are on the owner's stats from Init until Uninit.
/// </summary>
[System.Serializable]
public class Buff
{
    public int id;
    public int spriteID;
    public float[] datas;
    public Performance[] buff;

    protected StatusScript owner;

    /// <summary>
    /// Applies the modifiers to the owner's stats; the player also gets the buff's icon.
    /// </summary>
    public virtual void Init(StatusScript _owner)
    {
        owner = _owner;

        foreach (var v in buff)
        {
            owner.stats[(int)v.type].ApplyAdd(v.add);
            owner.stats[(int)v.type].ApplyScale(v.scale);
        }

        if (owner.type == PlanetUtil.CharacterTypes.CT_Player)
            GameMgr.Instance.uiMgr.buffIcon.AddBuffIcon(this);
    }

    /// <summary>
    /// Takes the modifiers off and the buff out of the owner's list.
    /// </summary>
    public virtual void Uninit()
    {
        foreach (var v in buff)
        {
            owner.stats[(int)v.type].DeApplyAdd(v.add);
            owner.stats[(int)v.type].DeApplyScale(v.scale);
        }

        owner.RemoveBuff(this);
    }
}
