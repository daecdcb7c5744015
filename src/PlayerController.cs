/*
 * Reads the horizontal axis each frame and applies it as velocity on the physics step, only while
 * playing. It collects trigger objects tagged as collectible for score.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    private Rigidbody2D rb;
    private float moveInput;

    private void Start()
    {
        rb = GetComponent<Rigidbody2D>();
    }

    private void Update()
    {
        if (GameManager.Instance.CurrentState == GameState.Playing)
        {
            moveInput = Input.GetAxis("Horizontal");
        }
    }

    private void FixedUpdate()
    {
        if (GameManager.Instance.CurrentState == GameState.Playing)
        {
            // Vertical speed is forced to zero, and an axis value of 0.5 gives 0.5 × 10 = 5 units
            // per second.
            rb.linearVelocity = new Vector2(moveInput * Variables.MOVE_SPEED, 0);
        }
        else
        {
            rb.linearVelocity = Vector2.zero;
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag(Variables.TAG_COLLECTIBLE))
        {
            GameManager.Instance.AddScore();
            Destroy(other.gameObject);
        }
    }
}
