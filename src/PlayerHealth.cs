/*
 * Tracks the player's health against a maximum and updates the life bar on each change. Damage
 * also knocks the player back through PlatformerMovement. During combat, health at or below zero
 * raises the game-over event on every frame.
 */
using UnityEngine;

public class PlayerHealth : MonoBehaviour
{
    [SerializeField] private int _health;
    private int _actualHealth;

    private PlatformerMovement _playerMovement;
     [SerializeField] private LifeBarscriptController lifeBar;

    void Start()
    {
        ResetHealth(); 
        _playerMovement = GetComponent<PlatformerMovement>();
    }

    private void Update()
    {
        // Building-phase frames skip the check, and GameManager restores health when that phase
        // starts.
        if (GameManager.Instance.Phase == Phase.BuildingPhase)
        {
            return;
        }
        if (_actualHealth <= 0)
        {
            EventManager.gameOvered?.Invoke();
        }
    }

    public void TakeDamage(int dmg, Vector2 direction )
    {

        _actualHealth -= dmg;
        _playerMovement.TakeKnockBack(direction);
        lifeBar.UpdateHealthBar(_actualHealth, _health);
    }

    public void ResetHealth()
    {
        _actualHealth = _health;
        lifeBar.UpdateHealthBar(_actualHealth, _health);
    }

    /// <summary>
    /// Restores current health by value; the maximum stays.
    /// </summary>
    public void Recover(int value)
    {
        // There is no cap, so recovering 5 at 8 of 10 gives 13.
        _actualHealth += value;
        lifeBar.UpdateHealthBar(_actualHealth, _health);
    }
}
