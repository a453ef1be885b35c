using UnityEngine;

/// <summary>
/// Moves straight ahead at a fixed step per physics tick and is destroyed on any collision.
/// </summary>
public class Bullet : MonoBehaviour
{   
    public float Speed = 0.4f;
    public float SecondsUntilDestroy = 3f;

    /// <summary>
    /// A bullet that hits nothing is destroyed SecondsUntilDestroy after startTime.
    /// </summary>
    private float startTime;

    // Use this for initialization
    public void Start()
    {
        // Store the time upon which this script was started
        startTime = Time.time;
    }

    // Update is called once per frame
    public void FixedUpdate() {
       
         
        // Move forward by Speed units - relative to the bullet instance
        gameObject.transform.position += Speed * gameObject.transform.forward;

        if (Time.time - startTime >= SecondsUntilDestroy) {
            Destroy(gameObject);
        }
    }
    // Collisions (used to take care of bullets when they hit walls)
    public void OnCollisionEnter(Collision collision)
    {
        Destroy(gameObject);
    }
}
