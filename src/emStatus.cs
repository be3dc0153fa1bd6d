/// <summary>
/// Named indices into StatusScript.statable, past the ones SetStatable touches.
/// </summary>
public enum emStatus
{
    SEvent0 = 13,
}
