/// <summary>
/// A skill whose buff modifiers are added while a weapon of its type is in hand.
/// </summary>
public class PassiveSkill
{
    public Buff buff;
}
