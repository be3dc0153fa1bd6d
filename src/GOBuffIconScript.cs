using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One buff icon of the BuffIconUIScript bar.
/// </summary>
public class GOBuffIconScript : MonoBehaviour
{
    Image image;
    float time;
    BuffIconUIScript owner;

    void Awake()
    {
        image = GetComponent<Image>();
    }

    /// <summary>
    /// A time of -1 is a lasting buff; any other time counts down, and at 0 the owner removes the icon.
    /// </summary>
    public void Init(Sprite _sprite, float _time, BuffIconUIScript _owner)
    {
        image.sprite = _sprite;
        time = _time;
        owner = _owner;
    }

    void Update()
    {
        if (time == -1)
            return;

        time -= Time.deltaTime;
        if (time <= 0)
        {
            time = -1;
            owner.DestroyIcon(this);
        }
    }

    /// <summary>
    /// Back to the pool after t seconds.
    /// </summary>
    public void DoDistroy(float _t)
    {
        StartCoroutine(CoDistroy(_t));
    }

    IEnumerator CoDistroy(float _t)
    {
        yield return new WaitForSeconds(_t);

        gameObject.SetActive(false);
    }
}
