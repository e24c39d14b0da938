using UnityEngine;

/// <summary>
/// Base for enemies: health, knockback, and a short freeze after each hit.
/// </summary>
public abstract class Enemy : MonoBehaviour
{
    [SerializeField] protected float _knockbackForce;
    [SerializeField] protected int _maxHealth;
    protected int _actualHealth;
    protected Rigidbody2D _rigidbody;
    [SerializeField]protected float _speed;
    protected bool canMove=true;
    protected virtual void Start()
    {
        _actualHealth = _maxHealth;
        _rigidbody = GetComponent<Rigidbody2D>();
    }
    
    /// <summary>
    /// Knockback is applied before the death check, so a killing hit still pushes the enemy before
    /// it is destroyed. A dead enemy takes no more hits, so it dies only once.
    /// </summary>
    public void TakeHit(int damage, Vector2 direction)
    {
        if (_actualHealth <= 0)
        {
            return;
        }
        _actualHealth -= damage;
        TakeKnockback(direction);
        if (_actualHealth <= 0)
        {
            Death();
        }
    }

    public void TakeKnockback(Vector2 direction)
    {
        _rigidbody.AddForce(_knockbackForce*direction.normalized*Time.deltaTime);
        StartCoroutine(StopMoving());
    }

    /// <summary>
    /// Each death decrements the combat counter; the building phase starts once it reaches zero or
    /// below.
    /// </summary>
    private void Death()
    {
        CombatPhaseManager.Instance.SubtractEnemiesInScene();
        Destroy(gameObject);
    }

    /// <summary>
    /// canMove stays false for 0.4 s, so subclasses must check it before overwriting velocity.
    /// </summary>
    System.Collections.IEnumerator StopMoving()
    {
        canMove = false;
        yield return new WaitForSeconds(0.4f);
        canMove = true;
    }
}
