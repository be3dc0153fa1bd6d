using UnityEngine;

/// <summary>
/// The game's data: sprites, sounds, the buff table and the base stats. Built in Awake: the art and
/// sound are blank placeholders.
/// </summary>
public class DBMgr : MonoBehaviour
{
    public AudioClip[] audios;

    [Header("Base Stats")]
    public Stat[] playerStats;
    public Stat[] monsterStats;

    Sprite[] sprites;

    void Awake()
    {
        sprites = new Sprite[] { new Sprite(), new Sprite() };
        audios = new AudioClip[] { new AudioClip() };

        playerStats = NewStats();
        playerStats[(int)PlanetUtil.CharacterStat.Level].def = 1;
        playerStats[(int)PlanetUtil.CharacterStat.MaxBullet].def = 30;
        playerStats[(int)PlanetUtil.CharacterStat.MaxMagazine].def = 5;

        monsterStats = NewStats();
        monsterStats[(int)PlanetUtil.CharacterStat.MaxHp].def = 1000;
    }

    Stat[] NewStats()
    {
        var stats = new Stat[(int)PlanetUtil.CharacterStat.MaxExp + 1];
        for (int i = 0; i < stats.Length; ++i)
            stats[i] = new Stat();
        return stats;
    }

    public Sprite GetSprite(int _id)
    {
        return sprites[_id];
    }

    /// <summary>
    /// A fresh copy of the buff with that id: 1 lasts, 2 is timed. Any other id gives null.
    /// </summary>
    public Buff GetBuff(int _id)
    {
        switch (_id)
        {
            case 1:
                return new Buff { id = 1, spriteID = 0, datas = new float[0],
                    buff = new[] { new Performance { type = PlanetUtil.CharacterStat.MaxHp, add = 50f } } };
            case 2:
                return new TimeLimitBuff { id = 2, spriteID = 1, datas = new[] { 5f },
                    buff = new[] { new Performance { type = PlanetUtil.CharacterStat.MaxHp, scale = 0.5f } } };
        }

        return null;
    }
}
