using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the name of the weapon taken in hand for a moment.
/// </summary>
public class WeaponSwapEffectScript : MonoBehaviour
{
    Text text;
    float remain;

    void Awake()
    {
        text = GetComponent<Text>();
    }

    public void ShowSwapEffect(string _name)
    {
        text.text = _name;
        remain = 1f;
    }

    void Update()
    {
        if (0f < remain)
        {
            remain -= Time.deltaTime;
            if (remain <= 0f)
                text.text = "";
        }
    }
}
