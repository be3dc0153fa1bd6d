using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A bar with its fill and a "now / max" text.
/// </summary>
public class BarUIScript : MonoBehaviour
{
    Image fill;
    Text text;
    float rate;

    void Awake()
    {
        fill = GetComponent<Image>();
        text = GetComponent<Text>();
    }

    /// <summary>
    /// Sets the text at once; the fill moves to the rate in Update, or at once when immediate.
    /// </summary>
    public void SetParam(float _rate, int _now, int _max, bool _immediate)
    {
        rate = _rate;
        text.text = _now + " / " + _max;

        if (_immediate)
            fill.fillAmount = _rate;
    }

    void Update()
    {
        fill.fillAmount = Mathf.MoveTowards(fill.fillAmount, rate, Time.deltaTime);
    }

    public void Show(bool _show)
    {
        gameObject.SetActive(_show);
    }
}
