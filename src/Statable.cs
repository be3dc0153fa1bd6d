/// <summary>
/// One "can do" flag of a character.
/// </summary>
public class Statable
{
    public bool able;

    public void Reset(bool _set)
    {
        able = _set;
    }
}
