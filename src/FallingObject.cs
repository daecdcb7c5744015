/*
 * Costs the player one life and destroys itself when it hits an object tagged as ground.
 */
using UnityEngine;

public class FallingObject : MonoBehaviour
{
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag(Variables.TAG_GROUND))
        {
            GameManager.Instance.TakeDamage();
            Destroy(gameObject);
        }
    }
}
