/*
 * Tests the player's StatusScript: stats from level data, equipping weapons, armor and skills,
 * passive skills tied to the weapon in hand, buffs, magazines, experience, damage and the statable
 * presets. The expected figures build on the level 1 data: 240 max hp, 40 in stat 2 and 100 max
 * exp. Both classes derive from GameTest, so each test works on a new player.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayerTests : GameTest
{
    [Fact]
    public void InitGivesTheLevelDataAndFillsHp()
    {
        // status[7] is the current hp, which starts full at the 240 maximum.
        Assert.Equal(240f, player[PlanetUtil.CharacterStat.MaxHp], 3);
        Assert.Equal(40f, player.stats[2].final);
        Assert.Equal(0.02f, player.stats[4].final);
        Assert.Equal(100f, player[PlanetUtil.CharacterStat.MaxExp]);
        Assert.Equal(240f, player.status[7]);
        Assert.Equal("240 / 240", game.uiMgr.hpBar.GetComponent<UnityEngine.UI.Text>().text);
        Assert.Equal("0 / 100", game.uiMgr.expBar.GetComponent<UnityEngine.UI.Text>().text);
        // The player holds its own stat objects rather than the shared table's, so what changes
        // the player's stats leaves dbMgr.playerStats alone.
        Assert.NotSame(game.dbMgr.playerStats[(int)PlanetUtil.CharacterStat.MaxHp], player.stats[(int)PlanetUtil.CharacterStat.MaxHp]);
    }
}

public class PlayerStatusTests : GameTest
{
    /// <summary>
    /// Builds a weapon whose single performance adds _maxHpAdd to max hp, so MaxHp shows which
    /// weapon is in hand.
    /// </summary>
    static Weapon NewWeapon(string _name, PlanetUtil.WeaponType _type, float _maxHpAdd)
    {
        return new Weapon { name = _name, wpType = _type, pfm = new[] { new Performance { type = PlanetUtil.CharacterStat.MaxHp, add = _maxHpAdd } } };
    }

    float MaxHp => player[PlanetUtil.CharacterStat.MaxHp];
    float Damage => player.stats[2].final;

    /// <summary>
    /// Adds one passive to that weapon type's list, raising stat 2 by _damageAdd.
    /// </summary>
    void AddPassive(PlanetUtil.WeaponType _type, float _damageAdd)
    {
        player.passiveSkills[(int)_type].Add(new PassiveSkill { buff = new Buff { buff = new[] { new Performance { type = (PlanetUtil.CharacterStat)2, add = _damageAdd } } } });
    }

    [Fact]
    public void EquipChangesStatsAndRefusesBadSlotsAndTheSameItem()
    {
        var rifle = NewWeapon("rifle", PlanetUtil.WeaponType.Rifle, 10f);
        var gun = NewWeapon("gun", PlanetUtil.WeaponType.Handgun, 20f);
        var armor = new EquipItem { name = "armor", addPfm = new[] { new Performance { type = PlanetUtil.CharacterStat.MaxHp, scale = 1f } } };

        // 240 + 10 from the rifle gives 250. Equipping the same item again is refused, and so is
        // slot 4.
        Assert.True(player.Equip(PlanetUtil.ItemType.Weapon0, rifle));
        Assert.Equal(250f, MaxHp, 3);
        Assert.False(player.Equip(PlanetUtil.ItemType.Weapon0, rifle));
        Assert.False(player.Equip((PlanetUtil.ItemType)4, gun));
        // The armor's scale of 1 doubles the total: (240 + 10) × 2 = 500.
        Assert.True(player.Equip(PlanetUtil.ItemType.Armor, armor));
        Assert.Equal(500f, MaxHp, 3);

        // Equipping slot 1 puts the gun in hand. 520 is (240 + 20) × 2, so only the weapon in hand
        // adds to max hp and the rifle in slot 0 no longer counts.
        Assert.True(player.Equip(PlanetUtil.ItemType.Weapon1, gun));
        Assert.Equal(1, player.nowWeapon);
        Assert.Equal(520f, MaxHp, 3);
        Assert.Equal(PlanetUtil.WeaponType.Handgun, game.uiMgr.weaponUI.slotTypes[1]);
        Assert.Same(gun, game.playerData.items[1]);

        // Taking off the armor keeps slot 1 in hand: 240 + 20 = 260.
        Assert.True(player.Equip(PlanetUtil.ItemType.Armor, null));
        Assert.Equal(1, player.nowWeapon);
        Assert.Equal(260f, MaxHp, 3);

        // Emptying the slot in hand falls back to slot 0 and sets the UI slot back to -1, and the
        // rifle gives 250 again.
        Assert.True(player.Equip(PlanetUtil.ItemType.Weapon1, null));
        Assert.Equal(0, player.nowWeapon);
        Assert.Equal(0, game.uiMgr.weaponUI.nowSlot);
        Assert.Equal((PlanetUtil.WeaponType)(-1), game.uiMgr.weaponUI.slotTypes[1]);
        Assert.Equal(250f, MaxHp, 3);
    }

    [Fact]
    public void PassiveSkillsFollowTheActiveWeapon()
    {
        // The passives add 1, 10 and 100 to the base 40, so each sum shows which weapon type is in
        // hand.
        AddPassive(PlanetUtil.WeaponType.Rifle, 1f);
        AddPassive(PlanetUtil.WeaponType.Handgun, 10f);
        AddPassive(PlanetUtil.WeaponType.Shotgun, 100f);

        player.Equip(PlanetUtil.ItemType.Weapon0, NewWeapon("rifle", PlanetUtil.WeaponType.Rifle, 0f));
        Assert.Equal(41f, Damage);
        player.Equip(PlanetUtil.ItemType.Weapon2, NewWeapon("shotgun", PlanetUtil.WeaponType.Shotgun, 0f));
        Assert.Equal(140f, Damage);
        // From slot 2 the swap wraps round to slot 0, so only the rifle passive counts: 41.
        player.SwapWeapon();
        Assert.Equal(41f, Damage);
        player.Equip(PlanetUtil.ItemType.Weapon1, NewWeapon("gun", PlanetUtil.WeaponType.Handgun, 0f));
        Assert.Equal(50f, Damage);

        // Emptying slot 1 while it is in hand moves on to the next occupied slot, 2, rather than
        // back to 0, so the shotgun's 100 counts again.
        player.Equip(PlanetUtil.ItemType.Weapon1, null);
        Assert.Equal(2, player.nowWeapon);
        Assert.Equal(140f, Damage);
        player.Equip(PlanetUtil.ItemType.Weapon0, null);
        player.Equip(PlanetUtil.ItemType.Weapon2, null);
        // With no weapon left, only the base 40 remains and the first skill button is hidden.
        Assert.Equal(40f, Damage);
        Assert.False(game.uiMgr.skill[0].gameObject.activeSelf);
    }

    [Fact]
    public void SwapWeaponTakesTheNextOccupiedSlot()
    {
        var swapText = player.swapEffect.GetComponent<UnityEngine.UI.Text>();
        player.Equip(PlanetUtil.ItemType.Weapon0, NewWeapon("rifle", PlanetUtil.WeaponType.Rifle, 10f));
        player.SwapWeapon();
        Assert.Equal(0, player.nowWeapon);

        player.Equip(PlanetUtil.ItemType.Weapon2, NewWeapon("gun", PlanetUtil.WeaponType.Handgun, 20f));
        // Equipping slot 2 puts that weapon in hand.
        Assert.Equal(2, player.nowWeapon);

        // The swap wraps from slot 2 back to slot 0, and max hp and the swap text follow the
        // rifle.
        player.SwapWeapon();
        Assert.Equal(0, player.nowWeapon);
        Assert.Equal(PlanetUtil.WeaponType.Rifle, player.nowWeaponType);
        Assert.Equal(250f, MaxHp, 3);
        Assert.Equal("rifle", swapText.text);
        Run(1.5f);
        Assert.Equal("", swapText.text);
    }

    [Fact]
    public void EquipSkillBindsItAndMinusOneClearsTheSlot()
    {
        var icon = new Sprite();
        var skill = new ActiveSkill { icon = icon, curCoolTime = new[] { 4f } };
        // Skill number 2 for the rifle is put in playerData first. EquipSkill then takes the
        // weapon type, the button slot and that number.
        game.playerData.skills[(int)PlanetUtil.WeaponType.Rifle, 2] = skill;
        player.Equip(PlanetUtil.ItemType.Weapon0, NewWeapon("rifle", PlanetUtil.WeaponType.Rifle, 0f));
        var button = game.uiMgr.skill[1];

        // Binding sets the skill's caster and fills playerActiveSkill[0, 1]. It also stores 2 in
        // equipSkills and shows button 1 with the skill's icon.
        Assert.True(player.EquipSkill(PlanetUtil.WeaponType.Rifle, 1, 2));
        Assert.Same(player, skill.caster);
        Assert.Same(skill, player.playerActiveSkill[0, 1]);
        Assert.Equal(2, game.playerData.equipSkills[0, 1]);
        Assert.True(button.gameObject.activeSelf);
        Assert.Same(icon, button.GetComponent<UnityEngine.UI.Image>().sprite);
        Assert.False(game.uiMgr.skill[0].gameObject.activeSelf);

        // Leaving out the skill number clears the slot, stores -1 and hides the button.
        Assert.True(player.EquipSkill(PlanetUtil.WeaponType.Rifle, 1));
        Assert.Null(player.playerActiveSkill[0, 1]);
        Assert.Equal(-1, game.playerData.equipSkills[0, 1]);
        Assert.False(button.gameObject.activeSelf);
    }

    [Fact]
    public void BuffsChangeStatsAndComeOff()
    {
        // Buff 7 adds 60 to max hp: 240 + 60 = 300.
        var buff = new Buff { id = 7, datas = new float[0], buff = new[] { new Performance { type = PlanetUtil.CharacterStat.MaxHp, add = 60f } } };

        Assert.True(player.AddBuff(buff));
        Assert.Equal(300f, MaxHp, 3);
        // A second buff with id 7 is refused. AddBuff(0) reports success, yet the list still holds
        // one entry.
        Assert.False(player.AddBuff(new Buff { id = 7, buff = new Performance[0] }));
        Assert.True(player.AddBuff(0));
        Assert.Single(player.buffList);

        // Removing buff 7 takes the 60 back off. Removing an id that is not in the list gives
        // false.
        Assert.True(player.RemoveBuff(7));
        Assert.Empty(player.buffList);
        Assert.Equal(240f, MaxHp, 3);
        Assert.False(player.RemoveBuff(7));

        // Buff 2 gives 360 max hp, 120 over the base. It ends between 4.5 s and 5.5 s later, after
        // which max hp is back to 240.
        Assert.True(player.AddBuff(2));
        Assert.Equal(360f, MaxHp, 3);
        Run(4.5f);
        Assert.Single(player.buffList);
        Run(1f);
        Assert.Empty(player.buffList);
        Assert.Equal(240f, MaxHp, 3);
    }

    [Fact]
    public void AddMagazineIsCappedAndSlotTwoRefuses()
    {
        // Starting from 1, adding 2 gives 3, and adding 100 stops at the cap of 5.
        player.nowMagazine[0] = 1;
        Assert.True(player.AddMagazine(2));
        Assert.Equal(3, player.nowMagazine[0]);
        Assert.True(player.AddMagazine(100));
        Assert.Equal(5, player.nowMagazine[0]);
        Assert.Equal("30 / 5", game.uiMgr.bltBar.GetComponent<UnityEngine.UI.Text>().text);

        // Slot 2 takes no magazines, so adding there is refused.
        player.nowWeapon = 2;
        Assert.False(player.AddMagazine(1));
    }

    [Fact]
    public void ExpAtMaxLevelsUpWithTheNewLevelData()
    {
        player.AddExp(60);
        Assert.Equal(60f, game.playerData.nowExp);
        Assert.Equal(1f, player[PlanetUtil.CharacterStat.Level]);

        // Reaching 100 levels up. The level 2 data gives max exp 200, 288 max hp and 45 in stat 2,
        // experience restarts at 0, and one skill point is granted.
        player.AddExp(40);
        Assert.Equal(2f, player[PlanetUtil.CharacterStat.Level]);
        Assert.Equal(200f, player[PlanetUtil.CharacterStat.MaxExp]);
        Assert.Equal(288f, MaxHp, 3);
        Assert.Equal(45f, player.stats[2].final);
        Assert.Equal(0f, player.status[11]);
        Assert.Equal(1, game.playerData.skillPoint);
        Assert.Equal("2", game.uiMgr.level.text);
        Assert.Equal("0 / 200", game.uiMgr.expBar.GetComponent<UnityEngine.UI.Text>().text);
        Run(1.5f);
        // After 1.5 s, the level-up effect fetched from the pool still targets the player's
        // centerPos.
        var fx = game.objMgr.BringObject(ObjectPoolManager.PoolType.Fx_LevelUp).GetComponent<GOLevelupFx>();
        Assert.Same(player.centerPos, fx.tg);
    }

    [Fact]
    public void DemageClampsHpAndKillsAtZero()
    {
        // A negative hit would heal, but hp stays at its maximum of 240.
        player.Demage(-100f);
        Assert.Equal(240f, player.status[7]);

        // 240 - 40 = 200 and the bar text follows, with no game over.
        player.Demage(40f);
        Assert.Equal(200f, player.status[7]);
        Assert.Equal("200 / 240", game.uiMgr.hpBar.GetComponent<UnityEngine.UI.Text>().text);
        Assert.False(game.uiMgr.gameOver.activeSelf);

        // Hp stops at 0 rather than going negative, and game over shows.
        player.Demage(1000f);
        Assert.Equal(0f, player.status[7]);
        Assert.Equal(PlanetUtil.CharacterState.Death, player.State);
        Assert.True(game.uiMgr.gameOver.activeSelf);
    }

    [Fact]
    public void SetStatableSetsThePresetsAndCategories()
    {
        // Reads the able flag of each of the 16 statable entries in order.
        bool[] Flags() => player.statable.Select(s => s.able).ToArray();

        player.SetStatable(PlanetUtil.StatableSet.TutoJump);
        Assert.Equal(new[] { true, true, false, true, false, false, false, true, true, true, false, false, false, true, true, true }, Flags());

        // Presets combine as flags, and this pair also puts the player in SuperArmor.
        player.SetStatable(PlanetUtil.StatableSet.SuperMode | PlanetUtil.StatableSet.Hit);
        Assert.Equal(PlanetUtil.CharacterState.SuperArmor, player.State);
        Assert.Equal(new[] { false, true, false, false, false, false, false, true, true, true, false, true, false, true, true, true }, Flags());

        // With false, the chosen categories are switched off, which clears entries 8, 9 and 12.
        player.SetStatable(PlanetUtil.StatableSet.Util | PlanetUtil.StatableSet.HitAction, false);
        Assert.False(player.statable[8].able || player.statable[9].able || player.statable[12].able);

        player.StatableResetAll();
        Assert.True(Flags().All(f => f));
    }
}
