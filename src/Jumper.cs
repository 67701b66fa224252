/*
 * Handles jumping and slamming on the Jump button. When grounded, a press launches the body
 * upward; in the air, it drives it down with an impulse. On landing on the water plane, the
 * follower is snapped under the body. A press made within the threshold of that landing chains
 * another jump with a larger multiplier.
 */
using UnityEngine;

public class Jumper : MonoBehaviour
{
    [SerializeField]
    GameObject follower;
    Rigidbody body;
    bool grounded = false;
    float jumpTime = 0f;
    float jumpSpeed = 150f;
    float comboModifier = 1f;
    float slamSpeed = -150f;
    float threshold = .15f;

    void Start()
    {
        body = GetComponent<Rigidbody>();
    }

    void Update()
    {
        if (Input.GetButtonDown("Jump"))
        {
            jumpTime = Time.time;

            if (grounded)
            {
                Jump();
            }
            else
            {
                // The press time recorded above is what the next landing checks for a combo.
                body.AddForce(new Vector3(0f, slamSpeed, 0f), ForceMode.Impulse);
            }
        }
    }

    private void Jump()
    {
        grounded = false;
        body.AddForce(new Vector3(0f, jumpSpeed * comboModifier, 0f), ForceMode.Impulse);
    }

    private void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.layer == LayerMask.NameToLayer("WaterPlane"))
        {
            follower.transform.position = new Vector3(Mathf.Floor(transform.position.x), follower.transform.position.y, Mathf.Floor(transform.position.z));
            // For example, a press 0.05 s before landing is under 0.15, so comboModifier gains
            // 0.10, giving 1.10 and a jump impulse of 165.
            float timeBetweenInput = Mathf.Abs(Time.time - jumpTime);

            if (timeBetweenInput < threshold)
            {
                comboModifier += threshold - timeBetweenInput;
                Debug.Log(comboModifier);
                Jump();
            }
            else
            {
                // A late or missing press ends the chain and restores the base jump strength.
                grounded = true;
                comboModifier = 1f;
            }
        }
    }
}
