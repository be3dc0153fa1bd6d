/// <summary>
/// What is saved of the player: level, exp, items and skills.
/// </summary>
[System.Serializable]
public class PlayerData
{
    public int level;
    public float nowExp;
    public int skillPoint;

    public EquipItem[] items = new EquipItem[4];
    public ActiveSkill[,] skills = new ActiveSkill[4, 4];
    public int[,] equipSkills = new int[4, 2];
}
