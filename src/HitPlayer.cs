/*
 * Deals 3 damage to a Player-tagged object it collides with and knocks it away from this object.
 */
using UnityEngine;

public class HitPlayer : MonoBehaviour
{

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            
            collision.gameObject.GetComponent<PlayerHealth>().TakeDamage(3,collision.transform.position-transform.position);
        }
    }
}
