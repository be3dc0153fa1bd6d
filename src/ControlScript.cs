using UnityEngine;

/// <summary>
/// Turns a character; its skills and patterns run as this component's coroutines.
/// </summary>
public class ControlScript : MonoBehaviour
{
    /// <summary>
    /// Faces left or right: the status's lookLeft and the sprite's flipX.
    /// </summary>
    public void FlipX(bool _left)
    {
        var status = GetComponent<StatusScript>();
        status.lookLeft = _left;
        status.sr.flipX = _left;
    }

    public void FlipXToggle()
    {
        FlipX(!GetComponent<StatusScript>().lookLeft);
    }
}
