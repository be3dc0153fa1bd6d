using UnityEngine;

/// <summary>
/// The three weapon slots: the weapon type in each (-1 empty) and the slot in hand.
/// </summary>
public class WeaponUIScript : MonoBehaviour
{
    public int nowSlot;
    public PlanetUtil.WeaponType[] slotTypes = { (PlanetUtil.WeaponType)(-1), (PlanetUtil.WeaponType)(-1), (PlanetUtil.WeaponType)(-1) };

    public void SwapWeapon(int _slot)
    {
        nowSlot = _slot;
    }

    public void ChangeWaeapon(PlanetUtil.ItemType _slot, PlanetUtil.WeaponType _type)
    {
        slotTypes[(int)_slot] = _type;
    }
}
