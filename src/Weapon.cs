/// <summary>
/// An equip item that also records its weapon type.
/// </summary>
[System.Serializable]
public class Weapon : EquipItem
{
    public PlanetUtil.WeaponType wpType;
}
