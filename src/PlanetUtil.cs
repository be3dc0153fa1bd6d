using System;

/// <summary>
/// Shared enums and constants of the game.
/// </summary>
public static class PlanetUtil
{
    public enum StageName
    {
        stage1,
        stage2,
        stage3,
    }

    public enum CharacterTypes
    {
        CT_Player,
        CT_Monster,
    }

    /// <summary>
    /// Index into a stat array, which holds MaxExp + 1 entries. Indices 2 (damage), 4 (crit), 11 and 17
    /// are read by number.
    /// </summary>
    public enum CharacterStat
    {
        Level = 0,
        MaxHp = 1,
        MaxBullet = 5,
        MaxMagazine = 6,
        MaxExp = 26,
    }

    public enum WeaponType
    {
        Rifle,
        Handgun,
        Shotgun,
        Sniper,
    }

    /// <summary>
    /// Equip slots: three weapon slots, then the armor.
    /// </summary>
    public enum ItemType
    {
        Weapon0 = 0,
        Weapon1 = 1,
        Weapon2 = 2,
        Armor = 3,
    }

    [Flags]
    public enum CharacterState
    {
        Idle = 0,
        Move = 1 << 0,
        Dash = 1 << 1,
        Attack = 1 << 2,
        Jump = 1 << 3,
        Reload = 1 << 4,
        Skill = 1 << 5,
        Guard = 1 << 6,
        SuperArmor = 1 << 7,
        Death = 1 << 8,
    }

    /// <summary>
    /// Presets and categories of StatusScript.SetStatable.
    /// </summary>
    [Flags]
    public enum StatableSet
    {
        TutoMonsterMove = 1 << 0,
        TutoMove = 1 << 1,
        TutoJump = 1 << 2,
        TutoAvoid = 1 << 3,
        TutoAvoidOnly = 1 << 4,
        TutoAttack = 1 << 5,
        TutoSkill = 1 << 6,
        TutoStop = 1 << 7,
        IdleMode = 1 << 8,
        SkillMoveAble = 1 << 9,
        SkillDontCtrl = 1 << 10,
        GuardMode = 1 << 11,
        SuperMode = 1 << 12,
        DelayMode = 1 << 13,
        Movement = 1 << 14,
        Attack = 1 << 15,
        Util = 1 << 16,
        Hit = 1 << 17,
        HitAction = 1 << 18,
    }

    /// <summary>
    /// Index into DBMgr.audios.
    /// </summary>
    public const int S_P_Hit = 0;
}
