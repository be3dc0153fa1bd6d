using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A skill button: the skill's icon, filled as its cool time runs out.
/// </summary>
public class SkillButtonUIScript : MonoBehaviour
{
    Image icon;
    float coolTime;
    float remain;

    void Awake()
    {
        icon = GetComponent<Image>();
    }

    /// <summary>
    /// Shows the button with the skill's icon, or hides it when the slot is empty.
    /// </summary>
    public void SetSkill(bool _enable, Sprite _icon)
    {
        icon.sprite = _icon;
        gameObject.SetActive(_enable);
    }

    /// <summary>
    /// remain seconds of coolTime are left; the fill follows in Update, or at once when immediate.
    /// </summary>
    public void SetCoolTime(float _coolTime, float _remain, bool _immediate)
    {
        coolTime = _coolTime;
        remain = Mathf.Max(0f, _remain);

        if (_immediate)
            ShowCoolTime();
    }

    void Update()
    {
        remain = Mathf.Max(0f, remain - Time.deltaTime);
        ShowCoolTime();
    }

    void ShowCoolTime()
    {
        icon.fillAmount = coolTime <= 0f ? 1f : 1f - remain / coolTime;
    }
}
