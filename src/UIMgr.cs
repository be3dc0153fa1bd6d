using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's UI: bars, skill buttons, weapon slots, level, buff icons and the game over screen.
/// Awake builds them as children.
/// </summary>
public class UIMgr : MonoBehaviour
{
    public static UIMgr Instance;

    public BarUIScript hpBar;
    public BarUIScript bltBar;
    public BarUIScript expBar;
    public SkillButtonUIScript[] skill = new SkillButtonUIScript[2];
    public WeaponUIScript weaponUI;
    public Text level;
    public BuffIconUIScript buffIcon;
    public GameObject gameOver;

    void Awake()
    {
        Instance = this;

        hpBar = AddChild<BarUIScript>("HpBar", typeof(Image), typeof(Text));
        bltBar = AddChild<BarUIScript>("BltBar", typeof(Image), typeof(Text));
        expBar = AddChild<BarUIScript>("ExpBar", typeof(Image), typeof(Text));
        for (int i = 0; i < skill.Length; ++i)
            skill[i] = AddChild<SkillButtonUIScript>("Skill" + i, typeof(Image));
        weaponUI = AddChild<WeaponUIScript>("WeaponUI");
        level = AddChild<Text>("Level");
        buffIcon = AddChild<BuffIconUIScript>("BuffIcon");
        gameOver = AddChild<Transform>("GameOver").gameObject;
        gameOver.SetActive(false);
    }

    T AddChild<T>(string _name, params Type[] _types) where T : Component
    {
        var go = new GameObject(_name, _types);
        go.transform.parent = transform;
        return go.GetComponent<T>() ?? go.AddComponent<T>();
    }

    /// <summary>
    /// The player's death: shows the game over screen.
    /// </summary>
    public void Die()
    {
        gameOver.SetActive(true);
    }
}
