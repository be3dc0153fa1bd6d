/// <summary>
/// One character stat: its default, the add and scale sums of every modifier, and the final value.
/// </summary>
[System.Serializable]
public class Stat
{
    public float def;
    public float final;
    public float add;
    public float scale;

    /// <summary>
    /// final = (def + add) * (1 + scale)
    /// </summary>
    public void Calc()
    {
        final = (def + add) * (1f + scale);
    }

    public Stat Clone()
    {
        return (Stat)MemberwiseClone();
    }

    #region modifier
    public void ApplyAdd(float _value)
    {
        add += _value;
    }

    public void DeApplyAdd(float _value)
    {
        add -= _value;
    }

    public void ApplyScale(float _value)
    {
        scale += _value;
    }

    public void DeApplyScale(float _value)
    {
        scale -= _value;
    }
    #endregion
}
