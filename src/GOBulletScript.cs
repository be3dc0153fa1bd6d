using UnityEngine;

/// <summary>
/// A bullet: flies at its velocity and goes back to the pool after its distance.
/// </summary>
public class GOBulletScript : MonoBehaviour
{
    public Vector2 velocity;
    public float distance;
    float moved;

    public void Shot(Vector2 _velocity, float _distance)
    {
        velocity = _velocity;
        distance = _distance;
        moved = 0f;
    }

    void Update()
    {
        transform.position += (Vector3)(velocity * Time.deltaTime);
        moved += velocity.magnitude * Time.deltaTime;

        if (distance <= moved)
            gameObject.SetActive(false);
    }
}
