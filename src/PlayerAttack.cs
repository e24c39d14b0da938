/*
 * Reads the left mouse button outside the building phase and sets the "Attack" animator trigger.
 * The animation then calls OnAttack, which damages each enemy collider inside a circle and starts
 * a short cooldown. The canAttack flag is shared between Update and the cooldown coroutine.
 */
using System.Collections;
using UnityEngine;

public class PlayerAttack : MonoBehaviour
{
    [SerializeField] private float _attackRadius;
    [SerializeField] private Transform _attackPosition;
    [SerializeField] private LayerMask _layerMask;
    [SerializeField] private int _damage;
    [SerializeField] private AudioClip attackSFX;

    private bool canAttack = true;

    private Animator animator;

    #region Unity Function
    // Start is called before the first frame update
    void Start()
    {
        animator = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        if (GameManager.Instance.Phase == Phase.BuildingPhase)
            return;

        // Clicks are ignored while the cooldown coroutine holds canAttack false.
        if (Input.GetKeyDown(KeyCode.Mouse0) && canAttack)
        {
            animator.SetTrigger("Attack");
        }
    }
    #endregion

    //This function is called by the animation
    public void OnAttack()
    {
        Collider2D[] hits = Physics2D.OverlapCircleAll(_attackPosition.position, _attackRadius, _layerMask);

        if(hits != null)
        {
            foreach (Collider2D hit in hits)
            {
                // The knock direction runs from player to enemy: an enemy at (3,0) and a player at
                // (1,0) give (2,0).
                hit.GetComponent<Enemy>().TakeHit(_damage, hit.transform.position - transform.position);
            }
            
        }
        StartCoroutine(DelayToAttack());
        AudioManager.Instance.PlaySFX(attackSFX);
    }

    #region Gizmos
    private void OnDrawGizmos()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawWireSphere(_attackPosition.position, _attackRadius);
    }
    #endregion

    private IEnumerator DelayToAttack()
    {
        canAttack = false;

        // The 0.3 second cooldown starts when the animation event fires, not at the click.
        yield return new WaitForSeconds(0.3f);

        canAttack = true;
    }

}
