/*
 * Damages any Player-tagged object that enters its trigger and knocks it straight up.
 */
using UnityEngine;

public class Spikes : MonoBehaviour
{
    [SerializeField] private int damage;
    private void OnTriggerEnter2D(Collider2D collision) {
        if (collision.gameObject.CompareTag("Player"))
        {
            collision.gameObject.GetComponent<PlayerHealth>().TakeDamage(damage, Vector2.up);
        }
    }
}
