using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A monster's status: its skills, its phases by HP and what it gives when it dies.
/// </summary>
public class MonsterStatusScript : StatusScript
{
    /// <summary>
    /// One phase: it is left when HpRate falls to hpRate (-1: never). Later phases raise the two
    /// multipliers and tint the sprite.
    /// </summary>
    public class PhaseData
    {
        public float hpRate;
        public float scale0;
        public float scale1;
        public int skillCount;
        public int specialSkillIdx;
        public Color color;
    }

    public Collider2D AttackRange;
    public BarUIScript hpBar;

    [Header("Monster")]
    public string keyCategory;
    public string keyName;
    public int exp;
    public int RewardId;

    #region skill & phase
    public List<MonsterDefSkill> skills = new List<MonsterDefSkill>();
    public List<PhaseData> phases = new List<PhaseData>();
    public int nowPhase;
    public MonsterDefSkill specialSkill;
    /// <summary>
    /// Started on the ControlScript each time the monster enters a new phase.
    /// </summary>
    public Func<MonsterStatusScript, IEnumerator> phaseAction;
    #endregion

    /// <summary>
    /// Empties the skills and phases before the stats are reset, so a pooled monster starts clean.
    /// </summary>
    public override void Init()
    {
        skills.Clear();
        phases.Clear();
        specialSkill = null;
        phaseAction = null;
        nowPhase = 0;

        base.Init();
    }

    public void AddSkill(MonsterDefSkill _skill)
    {
        skills.Add(_skill);
    }

    /// <summary>
    /// The first phase's colour is shown at once.
    /// </summary>
    public void AddPhaseData(float _hpRate, float _scale0, float _scale1, int _skillCount, int _specialSkillIdx, Color _color)
    {
        phases.Add(new PhaseData
        {
            hpRate = _hpRate,
            scale0 = _scale0,
            scale1 = _scale1,
            skillCount = _skillCount,
            specialSkillIdx = _specialSkillIdx,
            color = _color,
        });

        if (phases.Count == 1)
            sr.color = _color;
    }

    /// <summary>
    /// HP is clamped to 0..max HP. At 0 the monster dies: the player gets its exp and it goes back to
    /// the pool. Else a hit that takes HpRate to the phase's hpRate moves to the next phase.
    /// </summary>
    public override void Demage(float _dmg)
    {
        status[7] = Mathf.Clamp(status[7] - _dmg, 0, (int)this[PlanetUtil.CharacterStat.MaxHp]);
        hpBar.SetParam(HpRate, (int)status[7], (int)this[PlanetUtil.CharacterStat.MaxHp], false);
        bHit = true;

        if (HpRate == 0)
        {
            State = PlanetUtil.CharacterState.Death;
            GameMgr.Instance.player.AddExp(exp);
            gameObject.SetActive(false);
            return;
        }

        if (phases[nowPhase].hpRate != -1 && HpRate <= phases[nowPhase].hpRate)
        {
            ++nowPhase;
            sr.color = phases[nowPhase].color;
            specialSkill = skills[phases[nowPhase].specialSkillIdx];

            if (phaseAction != null)
                cs.StartCoroutine(phaseAction(this));
        }
    }
}
