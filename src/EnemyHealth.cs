/*
 * Keeps an enemy's health: filled to the maximum on Start, lowered by TakeDamage, with no death
 * check.
 */
using UnityEngine;

public class EnemyHealth : MonoBehaviour
{
    [SerializeField] private int maxHealth;
    private int actualHealth;

    private void Start()
    {
        actualHealth = maxHealth;
    }

    public void TakeDamage(int damage)
    {
        actualHealth-=damage;
    }
}
