/*
 * Shakes a sprite left and right around its starting local position while a stun lasts, then hides
 * it once the time runs out. SetStun uses the renderer that Start caches, so Start must run first.
 */
using UnityEngine;
using UnityEngine.UI;

public class StunEffectScript : MonoBehaviour
{
    float runningTime;
    SpriteRenderer sr;

    Transform tf;

    Vector3 originPos;
    Vector3 min;
    Vector3 max;

    float half;
    float acc;

    float x = 0.5f;
    float time = 0.5f;

    void Start()
    {
        sr = GetComponent<SpriteRenderer>();

        tf = transform;

        originPos = tf.localPosition;

        min = new Vector3(originPos.x - x, originPos.y);
        max = new Vector3(originPos.x + x, originPos.y);

        half = time * 0.5f;

        acc = 0;

    }
	
	void Update ()
    {
        if (0 < runningTime)
        {
            runningTime -= Time.deltaTime;
            acc += Time.deltaTime;
            // acc wraps every 2 * time seconds, moving from min to max in the first half and back
            // in the second; e.g. with time 0.5 and acc 0.75, 2 - 1.5 = 0.5 gives the midpoint.
            acc %= (time) * 2;
            if (acc < time)
            {
                tf.localPosition = Vector3.Lerp(min, max, acc / time);
            }
            else
            {

                tf.localPosition = Vector3.Lerp(min, max, 2 - (acc / time));
            }
        }
        else
        {
            sr.enabled = false;
        }
    }

    public void SetStun(float _time)
    {
        runningTime = _time;
        sr.enabled = true;
    }
}
