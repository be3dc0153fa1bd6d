using UnityEngine;

/// <summary>
/// The level-up effect: follows tg for a moment, then goes back to the pool.
/// </summary>
public class GOLevelupFx : MonoBehaviour
{
    Transform target;
    float remain;

    /// <summary>
    /// The transform to follow; setting it starts the effect's time.
    /// </summary>
    public Transform tg
    {
        get { return target; }
        set
        {
            target = value;
            remain = 1f;
        }
    }

    void Update()
    {
        if (target != null)
            transform.position = target.position;

        remain -= Time.deltaTime;
        if (remain <= 0f)
            gameObject.SetActive(false);
    }
}
