using UnityEngine;

public class PlayerMovement : MonoBehaviour
{
    public float speed = 3;
    public bool stun;

    private Rigidbody rb;

    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody>();
    }

    /// <summary>
    /// The stick drives the velocity on the ground plane; a stunned player stays put.
    /// </summary>
    public void Move(float x, float y)
    {
        if (stun)
        {
            StopMoving();
            return;
        }
        rb.velocity = new Vector3(x, 0, y) * speed;
    }

    public void StopMoving()
    {
        rb.velocity = Vector3.zero;
    }
}
