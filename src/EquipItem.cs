/// <summary>
/// An item in an equip slot. isApplyed tells whether its modifiers are on the owner's stats.
/// </summary>
[System.Serializable]
public class EquipItem
{
    public string name;
    public Performance[] pfm;
    public Performance[] addPfm;
    public bool isApplyed;
}
