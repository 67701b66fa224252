/*
 * Pushes the body horizontally from the input axes on every physics step.
 */
using UnityEngine;

public class Movement : MonoBehaviour
{
    Rigidbody body;
    float moveSpeed = 60f;

    void Start()
    {
        body = GetComponent<Rigidbody>();
    }

    void FixedUpdate()
    {
        // Each axis runs from -1 to 1, giving at most 60 force per axis.
        body.AddForce(new Vector3(Input.GetAxis("Horizontal") * moveSpeed, 0, Input.GetAxis("Vertical") * moveSpeed));
    }
}
