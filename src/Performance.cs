/// <summary>
/// A stat modifier held by items and buffs: add and scale for one stat.
/// </summary>
[System.Serializable]
public class Performance
{
    public PlanetUtil.CharacterStat type;
    public float add;
    public float scale;
}
