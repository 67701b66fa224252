/*
 * Moves a rigidbody fish forward at a fixed speed and eases it toward a new random heading every
 * second. Update pushes and clamps velocity, then Lerps rotation by t, and CalculateNewAngles
 * resets t and picks the next start and end rotations. Because the timer resets after one second
 * and t grows by 0.5 per second, t only gets to about 0.5 before the next pick. Hitting a "wall"
 * layer turns the fish around and holds that heading.
 */
using UnityEngine;
using UnityEngine.UI;

public class FishController : MonoBehaviour
{
    public bool turn;
    bool waiting;
    float surfaceNormalAngle;
    float directionModifier;
    Quaternion endRotation;
    Quaternion startRotation;
    Vector3 normal;
    Vector3 rotationAngle;
    Vector3 currentRotation;
    float timer;
    float turnTimer;
    float t;
    Rigidbody body;
    public float maxVelocity = 10f;
    void Start()
    {
        body = GetComponent<Rigidbody>();
    }

    void Update()
    {
        float turnInterval = 1f;
        timer += Time.deltaTime;
        body.AddForce(transform.forward * 10f);
        // Speed is always exactly maxVelocity whenever the fish is moving; a zero velocity stays
        // zero.
        body.velocity = body.velocity.normalized * maxVelocity;

        if (timer > turnInterval || turn)
        {
            timer = 0;
            // While turn is true this runs every frame, restarting the turn each time.
            CalculateNewAngles();
        }
        transform.rotation = Quaternion.Lerp(startRotation, endRotation, t);
        t += Time.deltaTime * 0.5f;
    }

    void CalculateNewAngles()
    {
        t = 0;
        currentRotation = transform.eulerAngles;
        directionModifier = Random.Range(-1f, 1f);
        // The random modifier gives a yaw offset of up to ±100 degrees; for example 0.3 at a yaw
        // of 90 gives 120.
        rotationAngle = new Vector3(0f, 100f * directionModifier + transform.eulerAngles.y, 0f);
        startRotation = Quaternion.Euler(currentRotation);
        endRotation = Quaternion.Euler(rotationAngle);
    }

    void OnCollisionEnter(Collision col)
    {
        if (col.collider.gameObject.layer == LayerMask.NameToLayer("wall"))
        {
            Vector3 normal = -col.contacts[0].normal;
            Vector3 collisionPoint = col.contacts[0].point;
            collisionPoint -= normal;
            body.velocity = Vector3.zero;
            timer = 0f;
            transform.RotateAround(transform.position, transform.up, 180f);
            startRotation = Quaternion.Euler(transform.eulerAngles);
            // Both ends are set to the reversed heading, so the Lerp holds it until the next pick.
            endRotation = Quaternion.Euler(transform.eulerAngles);
        }
    }
}
