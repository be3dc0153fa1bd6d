/*
 * Holds a character's stats, current values, equipment, skills, buffs and action flags, and keeps
 * the derived numbers in step. Items and passive skills add and scale values inside the Stat
 * objects, and CalcStat recomputes every final value while keeping the current HP fraction. Init,
 * optionally after cloning a stat array, recalculates, refills ammo for each weapon slot and, for
 * players, sets level-based values and refreshes the HP, ammo and exp bars. Equip, SwapWeapon,
 * AddBuff and LevelUp each end by recalculating. SetStatable switches groups of Statable flags for
 * tutorial steps and combat modes.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class StatusScript : MonoBehaviour
{
    /// <summary>
    /// Awake overwrites cs and rb with components found on the same GameObject, so values set in
    /// the Inspector for them are replaced.
    /// </summary>
    public ControlScript cs;
    
    [HideInInspector]
    public SpriteRenderer sr;
    [HideInInspector]
    public Animator am;
    [HideInInspector]
    public AudioSource ado;

    public Rigidbody2D rb;
    public Transform shotPos;
    public Transform centerPos;

    /// <summary>
    /// Not assigned in this class, yet SwapWeapon calls it, so it has to be set in the Inspector.
    /// </summary>
    public WeaponSwapEffectScript swapEffect;

    [Header("Info")]
    public int id;
    /// <summary>
    /// This field hides the inherited Object.name, so Demage's comparison with "Player" reads this
    /// value and not the GameObject's name.
    /// </summary>
    public string name;
    /// <summary>
    /// CT_Player is what makes Init and SetStatable apply level data and refresh the HP, ammo and
    /// exp bars.
    /// </summary>
    public PlanetUtil.CharacterTypes type;
    public GameObject listStandingBlock;

    public Collider2D col;

    public GameObject Rf_Target;
    public GameObject Hg_Target;
    public Transform Scv_Target;

    /// <summary>
    /// Index of the active weapon slot, 0 to 2, used for items, nowBullet and nowMagazine alike.
    /// </summary>
    public int nowWeapon;
    public PlanetUtil.WeaponType nowWeaponType;

    // Status
    [Header("Status")]
    public Stat[] stats;

    #region variable
    public Vector2 velocity = Vector2.zero;
    public Vector2 velocityAcc = Vector2.zero;

    public bool NowStanding
    {
        get { return nowStanding; }
        set
        {
            nowStanding = value;
        }
    }

    public bool nowStanding = false;
    public bool lookLeft = false;

    public bool bHit = false;
    public bool bAttack = false;

    #endregion

    #region statusScope
    /// <summary>
    /// Casts the enum to an array index, so stats must be ordered by CharacterStat value; it
    /// returns the final value, which is only current after Calc has run.
    /// </summary>
    public float this[PlanetUtil.CharacterStat _type]
    {
        get { return stats[(int)_type].final; }
    }
    /// <summary>
    /// Current HP in status[7] over the final MaxHp, e.g. 144 / 288 = 0.5.
    /// </summary>
    public float HpRate
    {
        get { return status[7] / this[PlanetUtil.CharacterStat.MaxHp]; }
    }
    #endregion

    public Coroutine coSkill;
    public Coroutine coAttack;
    public Coroutine coReload;
    public Coroutine coStuck;

    #region Item

    /// <summary>
    /// Four equipment slots. Slots 0 to 2 hold weapons and are cast to Weapon wherever they are
    /// read; Equip rejects any type value of 4 or more.
    /// </summary>
    [Header("EquipItem")]
    EquipItem[] items = new EquipItem[4];

    /// <summary>
    /// One entry per weapon slot. ResetBullet fills each one from the MaxBullet and MaxMagazine
    /// that the slot's own weapon produces.
    /// </summary>
    public int[] nowBullet = new int[3];
    public int[] nowMagazine = new int[3];
    #endregion

    #region skill
    /// <summary>
    /// passiveSkills is indexed by weapon type and its lists are created in Awake; only the list
    /// for the active weapon's type is applied to the stats. playerActiveSkill is indexed by weapon
    /// type, then by button slot 0 or 1.
    /// </summary>
    [Header("Skills")]
    public List<PassiveSkill>[] passiveSkills = new List<PassiveSkill>[4];
    public ActiveSkill[,] playerActiveSkill = new ActiveSkill[4, 2];
    #endregion

    #region buff & about StatableFlag
    /// <summary>
    /// AddBuff refuses a buff whose id is already in the list. Buffs already in the list at Start
    /// are initialized there.
    /// </summary>
    [Header("Buff/Debuff")]
    [SerializeField]
    public List<Buff> buffList = new List<Buff>();
    /// <summary>
    /// Index 7 is current HP and index 11 is current exp. Indices 8 and 9 are copied from stats 11
    /// and 17 by StatReset, and index 8 is also copied by CalcStat.
    /// </summary>
    public float[] status = new float[12];

    #region StatableFlag
    /// <summary>
    /// Sixteen flags, created in Awake and again by StatableReset if missing. SetStatable switches
    /// them by fixed index.
    /// </summary>
    [HideInInspector]
    internal Statable[] statable = new Statable[16];
    #endregion
    #endregion

    // 상태 코드
    [BitMask(typeof(PlanetUtil.CharacterState))]    //Bit Mask Drawer Script
    public PlanetUtil.CharacterState state = PlanetUtil.CharacterState.Idle;
    /// <summary>
    /// Reads and writes go through State, so an int assignment takes the same path as an enum
    /// assignment.
    /// </summary>
    public int StateInt
    {
        get { return (int)State; }
        set
        {
            State = (PlanetUtil.CharacterState)value;
        }
    }
    public PlanetUtil.CharacterState State
    {
        get
        {
            return state;
        }
        set
        {
            state = value;
            switch (state)
            {
                case PlanetUtil.CharacterState.Idle:
                    break;
                case PlanetUtil.CharacterState.Move:
                    break;
                case PlanetUtil.CharacterState.Dash:
                    break;
                case PlanetUtil.CharacterState.Attack:
                    break;
                case PlanetUtil.CharacterState.Jump:
                    break;
                case PlanetUtil.CharacterState.Reload:
                    break;
            }
        }
    }

    #region InitReset
    /// <summary>
    /// Stores the result of each stat's Clone() in a new array instead of keeping the caller's
    /// array, then runs the full Init.
    /// </summary>
    public void Init(Stat[] _stats)
    {
        stats = new Stat[_stats.Length];
        for (int i = 0; i < stats.Length; ++i)
            stats[i] = _stats[i].Clone();

        Init();
    }
    /// <summary>
    /// The order matters. The first CalcStat makes the Level final current for CalcLevelData, the
    /// second applies the base values CalcLevelData wrote, and StatReset then refills HP.
    /// </summary>
    public virtual void Init()
    {
        buffList.Clear();

        CalcStat();

        // Statable flags are all reset to true, and ammo is refilled per weapon slot before the
        // level data changes the stats.
        StatableReset();
        ResetBullet();

        if(type == PlanetUtil.CharacterTypes.CT_Player)
        {
            CalcLevelData();
        }

        CalcStat();

        // CalcStat scales HP by the fraction it had before. On a first Init, status[7] is 0, so HP
        // stays 0 until StatReset sets it to MaxHp.
        StatReset();

        if(type == PlanetUtil.CharacterTypes.CT_Player)
        {
            GameMgr.Instance.uiMgr.hpBar.SetParam(HpRate, (int)status[7], (int)this[PlanetUtil.CharacterStat.MaxHp], false);
            UpdateBulletUI(false);
            UpdateExpUI(false);
        }

        // Writes the field directly instead of going through the State setter.
        state = PlanetUtil.CharacterState.Idle;

    }

    void CalcLevelData()
    {
        // Writes base (def) values only, so CalcStat must run afterwards. Example for level 2:
        // MaxHp def = 200 * 1.2^2 = 288, stats[2] def = 35 + 10 = 45, stats[4] def = 0.04.
        int level = (int)this[PlanetUtil.CharacterStat.Level];
        //체력
        stats[(int)PlanetUtil.CharacterStat.MaxHp].def = 200f * Mathf.Pow(1.2f, level);
        //데미지
        stats[2].def = 35 + level * 5;
        //치명타
        stats[4].def = level * 0.02f;

        // MaxExp works out to 100 + 100 * (level - 1) * level / 2: level 1 gives 100, level 2
        // gives 200, level 3 gives 400 and level 4 gives 700. A level of 1 or less skips the loop
        // and gives 100.
        int sum = 100;
        int t = 100;
        for (int i = 1; i < level; ++i)
        {
            sum += t;
            t += 100;
        }
        stats[(int)PlanetUtil.CharacterStat.MaxExp].def = sum;
    }


    /// <summary>
    /// Sets HP to the truncated MaxHp, e.g. 288.9 becomes 288, without keeping the previous HP
    /// fraction.
    /// </summary>
    public void StatReset()
    {
        status[7] = (int)this[PlanetUtil.CharacterStat.MaxHp];
        status[8] = (int)stats[11].final;
        status[9] = (int)stats[17].final;
    }

    /// <summary>
    /// Creates the flags only when the first one is missing, then sets every flag to true.
    /// </summary>
    public void StatableReset()
    {
        if(statable[0] == null)
        {
            for (int i = 0; i < statable.Length; ++i)
            {
                statable[i] = new Statable();
            }
        }

        for (int i = 0; i < statable.Length; ++i)
        {
            statable[i].Reset(true);
        }

    }

    public void ResetBullet()
    {
        // All three weapons are stripped first, so each slot's maxima below reflect only its own
        // weapon plus the bonuses outside the weapon slots. Slot 3 is never touched here.
        for (int i = 0; i < 3; ++i)
            DeApplyItemPower(items[i]);

        // An empty slot applies nothing, so it is filled from the stats with no weapon bonus.
        for (int i = 0; i < 3; ++i)
        {
            ApplyItemPower(items[i]);
            // The final values must be recalculated after applying the item before the maxima are
            // read.
            CalcStat();

            nowBullet[i] = (int)this[PlanetUtil.CharacterStat.MaxBullet];
            nowMagazine[i] = (int)this[PlanetUtil.CharacterStat.MaxMagazine];

            DeApplyItemPower(items[i]);
        }

        // Leaves only the active weapon applied when done. Callers do not need to re-apply it.
        ApplyItemPower(items[nowWeapon]);
        CalcStat();
    }

    public void UpdateBulletUI(bool _Immediate = false)
    {
        // this[] returns a float, so the division is not integer division; e.g. 15 bullets with
        // MaxBullet 30 gives 0.5.
        float rate = nowBullet[nowWeapon] / this[PlanetUtil.CharacterStat.MaxBullet];

        GameMgr.Instance.uiMgr.bltBar.SetParam(rate, nowBullet[nowWeapon], nowMagazine[nowWeapon], _Immediate);
    }

    public void UpdateExpUI(bool _Immediate = false)
    {
        // For example, 50 exp with MaxExp 200 gives a bar rate of 0.25.
        float rate = status[11] / this[PlanetUtil.CharacterStat.MaxExp];
        GameMgr.Instance.uiMgr.expBar.SetParam(rate, (int)status[11], (int)this[PlanetUtil.CharacterStat.MaxExp], _Immediate);
    }
    #endregion

    void Awake()
    {
        cs = GetComponent<ControlScript>();
        ado = GetComponent<AudioSource>();
        sr = transform.GetComponentInChildren<SpriteRenderer>();
        am = transform.GetComponentInChildren<Animator>();
        rb = GetComponent<Rigidbody2D>();


        #region initFlagList

        // 캐릭터 스킬리스트
        for (int i = 0; i < passiveSkills.Length; ++i)
            passiveSkills[i] = new List<PassiveSkill>();

        // Created here so SetStatable and StatableResetAll can run even before Init.
        for (int i = 0; i < statable.Length; ++i)
            statable[i] = new Statable();

        #endregion
    }

    void Start()
    {
        // Buffs placed in the list before play are bound to this character, then HP is filled to
        // MaxHp.
        for (int i = 0; i < buffList.Count; ++i)
            buffList[i].Init(this);

        StatReset();
    }

    public void CalcStat()
    {
        // The fraction is taken before the stats change; e.g. 100 of 200 HP (0.5) with MaxHp going
        // to 288 ends at 144.
        float originHpRate = HpRate;

        foreach (var v in stats)
            v.Calc();

        // status[8] is refreshed on every recalculation, while status[9] changes only in
        // StatReset.
        status[8] = (int)stats[11].final;
        status[7] = (int)(originHpRate * this[PlanetUtil.CharacterStat.MaxHp]);
    }

    #region skill
    public bool EquipSkill(PlanetUtil.WeaponType _type, int _slot, int _index = -1)
    {
        // An index of -1 empties the slot, both here and in playerData.equipSkills; it always
        // returns true.
        if (_index == -1)
        {
            playerActiveSkill[(int)_type, _slot] = null;
            GameMgr.Instance.playerData.equipSkills[(int)_type, _slot] = -1;

            //disable skill button
            UpdateSkillButton();
            return true;
        }

        // The skill object comes from playerData's table for this weapon type and is bound to this
        // character with SetStat before it is slotted.
        ActiveSkill tmp = GameMgr.Instance.playerData.skills[(int)_type, _index];

        tmp.SetStat(this);
        playerActiveSkill[(int)_type, _slot] = tmp;
        GameMgr.Instance.playerData.equipSkills[(int)_type, _slot] = _index;

        //update skill button
        UpdateSkillButton();

        return true;
    }

    /// <summary>
    /// Reads the slot's skills from the weapon type of the current item. With no weapon in the
    /// current slot both buttons are disabled.
    /// </summary>
    void UpdateSkillButton()
    {
        // Refreshes both skill buttons from the active weapon's type.
        for (int i = 0; i < 2; ++i)
        {
            if (items[nowWeapon] != null && playerActiveSkill[(int)((Weapon)items[nowWeapon]).wpType, i] != null)
            {
                //enable skill button
                GameMgr.Instance.uiMgr.skill[i].SetSkill(true, playerActiveSkill[(int)((Weapon)items[nowWeapon]).wpType, i].icon);
                // Passes the cooldown entry for the skill's current level and the difference
                // between its coolTime and the current Time.time.
                GameMgr.Instance.uiMgr.skill[i].SetCoolTime
                    (playerActiveSkill[(int)((Weapon)items[nowWeapon]).wpType, i].curCoolTime[playerActiveSkill[(int)((Weapon)items[nowWeapon]).wpType, i].level],
                    playerActiveSkill[(int)((Weapon)items[nowWeapon]).wpType, i].coolTime - Time.time, true);
            }
            else
            {
                //disable skill button
                GameMgr.Instance.uiMgr.skill[i].SetSkill(false, null);
            }
        }
    }
    #endregion

    #region equip
    public bool Equip(PlanetUtil.ItemType _type, EquipItem _item)
    {
        // Type values of 4 or more have no slot and are refused.
        if (4 <= (int)_type)
            return false;

        // The slot is written before the comparison, so equipping the item that is already there
        // changes nothing and returns false.
        EquipItem originItem = items[(int)_type];
        items[(int)_type] = _item;

        if (originItem == _item)
            return false;

        // Removing an item (null) leaves the playerData entry unchanged.
        if(_item != null)
        {
            GameMgr.Instance.playerData.items[(int)_type] = _item;
        }

        // Kept because the block below can move nowWeapon when the active weapon is removed.
        int originWeapon = nowWeapon;

        #region equipStat
        // Stat bonuses are swapped only for the active weapon slot or for armor; an inactive
        // weapon slot holds its item without applying it.
        if ((int)_type == nowWeapon || _type == PlanetUtil.ItemType.Armor)
        {
            if (originItem != null)
                DeApplyItemPower(originItem);
            if (_item != null)
                ApplyItemPower(_item);
            else if (_type != PlanetUtil.ItemType.Armor)
            {
                // Example: with the active slot 0 emptied, slot 1 is tried first and then slot 2.
                // If both are empty, nowWeapon stays 0 with no bonus applied.
                if (items[(nowWeapon + 1) % 3] != null)
                {
                    nowWeapon = (nowWeapon + 1) % 3;
                    ApplyItemPower(items[nowWeapon]);
                }
                else if (items[(nowWeapon + 2) % 3] != null)
                {
                    nowWeapon = (nowWeapon + 2) % 3;
                    ApplyItemPower(items[nowWeapon]);
                }

                GameMgr.Instance.uiMgr.weaponUI.SwapWeapon(nowWeapon);
            }
                
        }
        #endregion

        #region passive
        // Passive skills follow the weapon type of the active slot, so they are swapped along with
        // the weapon, also when the removed weapon's slot was handed to the next one.
        if ((int)_type == originWeapon)
        {
            if(originItem != null)
                DeApplyPassiveSkill(((Weapon)originItem).wpType);
            if(items[nowWeapon] != null)
                ApplyPassiveSkill(((Weapon)items[nowWeapon]).wpType);

            UpdateSkillButton();
        }
        #endregion

        #region UI
        // Only weapon slots update the weapon UI and ammo; armor skips this part.
        if ((int)_type <= 2)
        {
            if (_item != null)
            {
                GameMgr.Instance.uiMgr.weaponUI.ChangeWaeapon(_type, ((Weapon)_item).wpType);
                //업데이트
                if ((int)_type != nowWeapon && items[nowWeapon] != null)
                {
                    // The active weapon's passives and bonuses are removed before the switch to
                    // the new slot.
                    DeApplyPassiveSkill(((Weapon)items[nowWeapon]).wpType);
                    DeApplyItemPower(items[nowWeapon]);
                }
                // Setting nowWeapon one step behind makes SwapWeapon, which tries +1 first, land
                // on the new slot; e.g. _type 1 gives nowWeapon 0, and SwapWeapon then moves to 1.
                nowWeapon = ((int)_type + 2) % 3;
                SwapWeapon();
            }
            else
                GameMgr.Instance.uiMgr.weaponUI.ChangeWaeapon(_type, (PlanetUtil.WeaponType)(-1));

            // Ammo is refilled in every weapon slot whenever a weapon slot changes.
            ResetBullet();
            UpdateBulletUI(false);
        }

        #endregion

        CalcStat();
        return true;
    }

    /// <summary>
    /// Moves to the next occupied slot in the order +1, then +2, modulo 3. If no other slot holds
    /// an item it returns with nothing changed. The passive skills go with the applied weapon.
    /// </summary>
    public void SwapWeapon()
    {
        // The starting slot is kept so its bonuses and passives can be removed after the move.
        int origin = nowWeapon;
        if (items[(nowWeapon + 1) % 3] != null)
        {
            nowWeapon = (nowWeapon + 1) % 3;
        }
        else if (items[(nowWeapon + 2) % 3] != null)
        {
            nowWeapon = (nowWeapon + 2) % 3;
        }
        else
            return;

        // isApplyed decides the passive step: passives are removed only if the old item's bonus is
        // still applied, and added only if the new item's bonus is not yet applied.
        if (items[origin] != null && items[origin].isApplyed)
            DeApplyPassiveSkill(((Weapon)items[origin]).wpType);
        if (!items[nowWeapon].isApplyed)
            ApplyPassiveSkill(((Weapon)items[nowWeapon]).wpType);
        DeApplyItemPower(items[origin]);
        ApplyItemPower(items[nowWeapon]);
        // nowWeaponType is set here from the active weapon's type.
        nowWeaponType = ((Weapon)items[nowWeapon]).wpType;
        CalcStat();
        UpdateBulletUI(false);

        GameMgr.Instance.uiMgr.weaponUI.SwapWeapon(nowWeapon);

        // Shows the new weapon's name through the swap effect, then refreshes the skill buttons.
        swapEffect.ShowSwapEffect(items[nowWeapon].name);

        UpdateSkillButton();
    }

    /// <summary>
    /// isApplyed makes a repeat call do nothing, so an item's add and scale values from pfm and
    /// addPfm enter the stats at most once until they are removed.
    /// </summary>
    void ApplyItemPower(EquipItem _item)
    {
        if (_item != null)
        {
            if (_item.isApplyed == true)
                return;

            _item.isApplyed = true;

            if (_item.pfm != null)
            {
                foreach (var v in _item.pfm)
                {
                    stats[(int)v.type].ApplyAdd(v.add);
                    stats[(int)v.type].ApplyScale(v.scale);
                }
            }

            if (_item.addPfm != null)
            {
                foreach (var v in _item.addPfm)
                {
                    stats[(int)v.type].ApplyAdd(v.add);
                    stats[(int)v.type].ApplyScale(v.scale);
                }
            }
        }
    }
    /// <summary>
    /// Undoes ApplyItemPower for the same lists; an item not marked as applied is skipped, so
    /// values are never subtracted twice.
    /// </summary>
    void DeApplyItemPower(EquipItem _item)
    {
        if (_item != null)
        {
            if (_item.isApplyed == false)
                return;

            _item.isApplyed = false;

            if (_item.pfm != null)
            {
                foreach (var v in _item.pfm)
                {
                    stats[(int)v.type].DeApplyAdd(v.add);
                    stats[(int)v.type].DeApplyScale(v.scale);
                }
            }

            if (_item.addPfm != null)
            {
                foreach (var v in _item.addPfm)
                {
                    stats[(int)v.type].DeApplyAdd(v.add);
                    stats[(int)v.type].DeApplyScale(v.scale);
                }
            }
        }
    }

    /// <summary>
    /// Has no applied flag, so each call stacks again; callers keep it paired with
    /// DeApplyPassiveSkill for the same weapon type.
    /// </summary>
    void ApplyPassiveSkill(PlanetUtil.WeaponType _wptype)
    {
        foreach (var v in passiveSkills[(int)_wptype])
        {
            foreach (var b in v.buff.buff)
            {
                stats[(int)b.type].ApplyAdd(b.add);
                stats[(int)b.type].ApplyScale(b.scale);
            }
        }
    }

    void DeApplyPassiveSkill(PlanetUtil.WeaponType _wptype)
    {
        foreach (var v in passiveSkills[(int)_wptype])
        {
            foreach (var b in v.buff.buff)
            {
                stats[(int)b.type].DeApplyAdd(b.add);
                stats[(int)b.type].DeApplyScale(b.scale);
            }
        }
    }

    #endregion

    #region buff & status & Statable
    public bool AddBuff(Buff _buff)
    {
        // Buff ids are unique in the list; a second buff with an id already present is refused.
        foreach (var v in buffList)
        {
            if (v.id == _buff.id)
                return false;
        }

        // The buff is initialized with this character before it is listed, and the stats are
        // recalculated afterwards.
        _buff.Init(this);
        buffList.Add(_buff);

        CalcStat();
        return true;
    }

    public bool AddBuff(int _id)
    {
        // Id 0 is treated as no buff: it reports success and adds nothing.
        if (_id == 0)
            return true;

        return AddBuff(GameMgr.Instance.dbMgr.GetBuff(_id));
    }

    public bool RemoveBuff(Buff _buff)
    {
        // Only takes the entry out of the list, without Uninit or CalcStat.
        return buffList.Remove(_buff);
    }

    public bool RemoveBuff(int _id)
    {
        // Acts on the first buff with a matching id, calling its Uninit and then recalculating.
        for(int i = 0; i < buffList.Count; ++i)
        {
            if(buffList[i].id == _id)
            {
                buffList[i].Uninit();
                CalcStat();
                return true;
            }
        }

        return false;
    }

    public EquipItem GetItem(int _idx)
    {
        return items[_idx];
    }

    public bool AddMagazine(int _value)
    {
        // Weapon slot 2 never takes extra magazines.
        if (nowWeapon == 2)
            return false;

        nowMagazine[nowWeapon] += _value;
        // Capped at MaxMagazine; e.g. 5 + 10 with a maximum of 12 gives 12.
        nowMagazine[nowWeapon] = Mathf.Min((int)this[PlanetUtil.CharacterStat.MaxMagazine], nowMagazine[nowWeapon]);
        UpdateBulletUI(false);
        return true;
    }

    public void AddExp(int _value)
    {
        status[11] += _value;

        // LevelUp sets exp to 0, so any surplus is dropped and one call raises at most one level;
        // e.g. 90 of 100 plus 30 ends at level up with 0 exp.
        if (status[11] >= this[PlanetUtil.CharacterStat.MaxExp])
            LevelUp();

        GameMgr.Instance.playerData.nowExp = status[11];

        // The bar is drawn against the MaxExp that LevelUp may just have raised.
        GameMgr.Instance.uiMgr.expBar.SetParam(status[11] / this[PlanetUtil.CharacterStat.MaxExp], 
            (int)status[11],
            (int)this[PlanetUtil.CharacterStat.MaxExp], false);
    }

    /// <summary>
    /// Level is stat 0, so it is recalculated before CalcLevelData reads it, and the level data is
    /// rebuilt and recalculated before the new level is read back.
    /// </summary>
    public void LevelUp()
    {
        ado.PlayOneShot(GameMgr.Instance.dbMgr.audios[PlanetUtil.S_P_Hit]);

        GameObject go = GameMgr.Instance.objMgr.BringObject(ObjectPoolManager.PoolType.Fx_LevelUp);
        go.GetComponent<GOLevelupFx>().tg = centerPos;
        // Only the Level stat is recalculated here, which is enough for CalcLevelData to read the
        // new level.
        stats[(int)PlanetUtil.CharacterStat.Level].def += 1;
        stats[(int)PlanetUtil.CharacterStat.Level].Calc();
        // Exp restarts from 0 at each level.
        status[11] = 0;

        CalcLevelData();
        CalcStat();

        GameMgr.Instance.playerData.level = (int)this[PlanetUtil.CharacterStat.Level];
        // Every level up adds one skill point to playerData.
        GameMgr.Instance.playerData.skillPoint++;

        GameMgr.Instance.uiMgr.level.text = GameMgr.Instance.playerData.level.ToString();
    }

    public virtual void Demage(float _dmg)
    {
        // HP is clamped between 0 and the truncated MaxHp; e.g. 30 HP taking 50 damage ends at 0.
        status[7] = Mathf.Clamp(status[7] - _dmg, 0, (int)this[PlanetUtil.CharacterStat.MaxHp]);
        if (name == "Player")
        {
            GameMgr.Instance.uiMgr.hpBar.SetParam(HpRate, (int)status[7], (int)this[PlanetUtil.CharacterStat.MaxHp], false);
        }

        // The clamp makes exactly 0 reachable, which sets Death and calls UIMgr's Die.
        if (HpRate == 0)
        {
            State = PlanetUtil.CharacterState.Death;

            UIMgr.Instance.Die();
        }
        bHit = true;


    }

    /// <summary>
    /// Sets every one of the sixteen flags to the same value.
    /// </summary>
    public void StatableResetAll(bool _set = true)
    {
        for (int i = 0; i < statable.Length; ++i)
        {
            statable[i].Reset(_set);
        }
    }

    public void SetStatable(PlanetUtil.StatableSet _statableSet, bool _set = true)
    {
        // The tutorial presets and IdleMode are checked in this order and each one returns, so
        // only the first matching bit is used and the HP bar refresh at the end is skipped.
        if ((_statableSet & PlanetUtil.StatableSet.TutoMonsterMove) != 0)
        {
            State = PlanetUtil.CharacterState.Idle;

            statable[0].Reset(true);
            statable[5].Reset(false);
            statable[3].Reset(false);
            statable[4].Reset(false);
            statable[11].Reset(true);
            statable[2].Reset(false);
            statable[6].Reset(false);
            statable[12].Reset(true);
            statable[10].Reset(false);
            return;
        }

        if ((_statableSet & PlanetUtil.StatableSet.TutoMove) != 0)
        {
            State = PlanetUtil.CharacterState.Idle;

            statable[0].Reset(true);
            statable[5].Reset(false);
            statable[3].Reset(false);
            statable[4].Reset(false);
            statable[11].Reset(false);
            statable[2].Reset(false);
            statable[6].Reset(false);
            statable[12].Reset(false);
            statable[10].Reset(false);
            return;
        }

        if ((_statableSet & PlanetUtil.StatableSet.TutoJump) != 0)
        {
            State = PlanetUtil.CharacterState.Idle;

            statable[0].Reset(true);
            statable[5].Reset(false);
            statable[3].Reset(true);
            statable[4].Reset(false);
            statable[11].Reset(false);
            statable[2].Reset(false);
            statable[6].Reset(false);
            statable[12].Reset(false);
            statable[10].Reset(false);
            return;
        }

        if ((_statableSet & PlanetUtil.StatableSet.TutoAvoid) != 0)
        {
            State = PlanetUtil.CharacterState.Idle;

            statable[0].Reset(true);
            statable[5].Reset(false);
            statable[3].Reset(false);
            statable[4].Reset(false);
            statable[11].Reset(false);
            statable[2].Reset(true);
            statable[6].Reset(false);
            statable[12].Reset(false);
            statable[10].Reset(false);
            return;
        }

        if ((_statableSet & PlanetUtil.StatableSet.TutoAvoidOnly) != 0)
        {
            State = PlanetUtil.CharacterState.Idle;

            statable[0].Reset(false);
            statable[5].Reset(false);
            statable[3].Reset(false);
            statable[4].Reset(false);
            statable[11].Reset(false);
            statable[2].Reset(true);
            statable[6].Reset(false);
            statable[12].Reset(false);
            statable[10].Reset(false);
            return;
        }

        if ((_statableSet & PlanetUtil.StatableSet.TutoAttack) != 0)
        {
            State = PlanetUtil.CharacterState.Idle;

            statable[0].Reset(false);
            statable[5].Reset(true);
            statable[3].Reset(false);
            statable[4].Reset(false);
            statable[11].Reset(false);
            statable[2].Reset(false);
            statable[6].Reset(false);
            statable[12].Reset(false);
            statable[10].Reset(false);
            return;
        }

        if ((_statableSet & PlanetUtil.StatableSet.TutoSkill) != 0)
        {
            State = PlanetUtil.CharacterState.Idle;

            statable[0].Reset(false);
            statable[5].Reset(false);
            statable[3].Reset(false);
            statable[4].Reset(false);
            statable[11].Reset(false);
            statable[2].Reset(false);
            statable[6].Reset(true);
            statable[12].Reset(false);
            statable[10].Reset(false);
            return;
        }

        if ((_statableSet & PlanetUtil.StatableSet.TutoStop) != 0)
        {
            // TutoStop sets SuperArmor and turns every listed flag off.
            State = PlanetUtil.CharacterState.SuperArmor;

            statable[0].Reset(false);
            statable[5].Reset(false);
            statable[3].Reset(false);
            statable[4].Reset(false);
            statable[11].Reset(false);
            statable[2].Reset(false);
            statable[6].Reset(false);
            statable[12].Reset(false);
            statable[10].Reset(false);
            return;
        }

        // IdleMode turns on every flag it lists but leaves statable[10] as it was.
        if ((_statableSet & PlanetUtil.StatableSet.IdleMode) != 0)
        {
            Debug.Log("idle모드");
            State = PlanetUtil.CharacterState.Idle;

            statable[0].Reset(true);
            statable[5].Reset(true);
            statable[3].Reset(true);
            statable[4].Reset(true);
            statable[11].Reset(true);
            statable[2].Reset(true);
            statable[6].Reset(true);
            statable[12].Reset(true);
            return;
        }

        // From here on the blocks do not return, so combined bits all apply in order, and a later
        // mode overrides the flags and state set by an earlier one.
        if ((_statableSet & PlanetUtil.StatableSet.SkillMoveAble) != 0)
        {
            State = PlanetUtil.CharacterState.Skill;

            statable[0].Reset(true);
            statable[5].Reset(false);
            statable[3].Reset(false);
            statable[4].Reset(false);
            statable[11].Reset(true);
            statable[2].Reset(true);
            statable[6].Reset(false);
            statable[12].Reset(true);
        }

        if ((_statableSet & PlanetUtil.StatableSet.SkillDontCtrl) != 0)
        {
            State = PlanetUtil.CharacterState.Skill;

            statable[0].Reset(false);
            statable[5].Reset(false);
            statable[3].Reset(false);
            statable[4].Reset(false);
            statable[11].Reset(true);
            statable[2].Reset(false);
            statable[6].Reset(true);
            statable[12].Reset(true);
        }

        if ((_statableSet & PlanetUtil.StatableSet.GuardMode) != 0)
        {
            State = PlanetUtil.CharacterState.Guard;

            statable[0].Reset(false);
            statable[5].Reset(false);
            statable[3].Reset(false);
            statable[4].Reset(false);
            statable[11].Reset(true);
            statable[2].Reset(false);
            statable[6].Reset(false);
            statable[12].Reset(true);
        }

        if ((_statableSet & PlanetUtil.StatableSet.SuperMode) != 0)
        {
            State = PlanetUtil.CharacterState.SuperArmor;

            statable[0].Reset(false);
            statable[5].Reset(false);
            statable[3].Reset(false);
            statable[4].Reset(false);
            statable[11].Reset(false);
            statable[2].Reset(false);
            statable[6].Reset(false);
            statable[12].Reset(false);
        }


        if ((_statableSet & PlanetUtil.StatableSet.DelayMode) != 0)
        {
            // DelayMode writes the field directly instead of going through the State setter.
            state = PlanetUtil.CharacterState.Idle;

            statable[0].Reset(false);
            statable[5].Reset(false);
            statable[3].Reset(false);
            statable[4].Reset(false);
            statable[11].Reset(true);
            statable[2].Reset(false);
            statable[6].Reset(false);
            statable[12].Reset(true);
        }

        #region 카테고리별
        // The category bits take their value from _set instead of a fixed preset: Movement covers
        // 0, 2, 3 and 4, Attack covers 5 and 6, Util covers 8 and 9, and Hit covers 11.
        if ((_statableSet & PlanetUtil.StatableSet.Movement) != 0)
        {
            statable[0].Reset(_set);
            statable[3].Reset(_set);
            statable[4].Reset(_set);
            statable[2].Reset(_set);
        }
        if ((_statableSet & PlanetUtil.StatableSet.Attack) != 0)
        {
            statable[5].Reset(_set);
            statable[6].Reset(_set);

        }
        if ((_statableSet & PlanetUtil.StatableSet.Util) != 0)
        {
            statable[9].Reset(_set);
            statable[8].Reset(_set);
        }
        if ((_statableSet & PlanetUtil.StatableSet.Hit) != 0)
        {
            statable[11].Reset(_set);
        }
        #endregion

        #region additional
        if ((_statableSet & PlanetUtil.StatableSet.HitAction) != 0)
        {
            statable[12].Reset(_set);
        }
        #endregion

        // Reached only when no preset returned early.
        if (type == PlanetUtil.CharacterTypes.CT_Player)
        {
            GameMgr.Instance.uiMgr.hpBar.SetParam(HpRate, (int)status[7], (int)this[PlanetUtil.CharacterStat.MaxHp], false);
        }

    }
    #endregion
}
