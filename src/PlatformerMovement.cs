/*
 * Moves the player as a side-scrolling character. Update reads horizontal input, casts a ground
 * ray and updates facing and animation. FixedUpdate writes the velocity, applies jumps and sets a
 * fixed fall speed. Jumping stays possible for a short window after leaving the ground. Knockback
 * from hits pushes the body and stops walking for a delay; PlayerHealth calls it.
 */
using System.Collections;
using UnityEngine;

public class PlatformerMovement : MonoBehaviour
{
    private Rigidbody2D rig;
    private bool isRight = true;
    private bool canWalk =true;
    private float horizontalInput;

    [SerializeField]private float speed;
    [SerializeField] private float jumpForce;
    [SerializeField] private float raycastDistance;
    [SerializeField] private float gravity;
    [SerializeField] private float knockbackForce;
   [SerializeField]private float delayOnHit=0.2f;

    [SerializeField] private Transform rayCastPosition;
    [SerializeField] private AudioClip jumpSFX;

    public LayerMask groundLayer;

    private bool isOnGround;
    public bool IsOnGround => isOnGround;
     /// <summary>
     /// True on the ground. Once the player is airborne, the JumpDelay coroutines keep it true for
     /// about 0.2 seconds and then clear it.
     /// </summary>
     private bool canJump;
    private Animator _animator;
    void Start()
    {
        _animator = GetComponent<Animator>();
        rig = GetComponent<Rigidbody2D>();
    }
    void Update()
    {
        horizontalInput = Input.GetAxis("Horizontal");
        isOnGround = Physics2D.Raycast(rayCastPosition.position, Vector2.down, raycastDistance,groundLayer);
        if (isOnGround)
        {
            canJump = isOnGround;
        }
        if (!isOnGround && canJump)
        {
            // Starts a new coroutine on each airborne frame while canJump is true. The first one
            // to finish clears canJump after 0.2 seconds, and after that no more are started.
            StartCoroutine(JumpDelay(0.2f));
        }
        if ((horizontalInput > 0 && !isRight) || (horizontalInput < 0 && isRight))
        {
            Flip();
        }

        _animator.SetBool("isJumping",!isOnGround);
        _animator.SetBool("isRunning", horizontalInput != 0);
        _animator.SetFloat("YVelocity",rig.velocity.y);
        
    }

    private void FixedUpdate()
    {
        if (canWalk)
        {
            // In FixedUpdate, deltaTime is the fixed step, e.g. speed 300 with a 0.02 step gives 6
            // units per second.
            rig.velocity = new Vector2(horizontalInput * speed * Time.deltaTime, rig.velocity.y);
        }
        // Holding Jump resets the upward velocity on every physics step while canJump is true, so
        // a longer hold gives a longer rise.
        if (canJump && Input.GetButton("Jump"))
        {
            OnJump();
        }

        if (!isOnGround && rig.velocity.y <= 3)
        {
            // Once upward speed drops to 3 or less, vertical speed is replaced by a fixed fall,
            // e.g. gravity 500 with a 0.02 step gives -10.
            rig.velocity =new Vector2(rig.velocity.x, -gravity*Time.deltaTime);
            
        }

    }
    private void Flip()
    {
        isRight = !isRight;
        // Mirrors the sprite by swapping yaw between 0 and 180; any other yaw is left unchanged.
        if (transform.eulerAngles.y == 0)
        {
            transform.eulerAngles = new Vector3(0, 180, 0);
        }

        else if (transform.eulerAngles.y == 180)
        {
            transform.eulerAngles = new Vector3(0, 0, 0);
        }
    }

    void OnJump()
    {

        rig.velocity = new Vector2(rig.velocity.x, jumpForce*Time.deltaTime);
    }
    IEnumerator JumpDelay(float timerCount)
    {
        if (rig.velocity.y > 0)
        {
            canJump= false;
        }
        canJump = true;
        yield return new WaitForSeconds(timerCount);
        canJump = false;
    }

    public void TakeKnockBack(Vector2 direction)
    {
        rig.AddForce(direction.normalized*knockbackForce*Time.deltaTime, ForceMode2D.Impulse);
        StartCoroutine(HitDelay());
    }

    IEnumerator HitDelay()
    {
        canWalk = false;
        yield return new WaitForSeconds(delayOnHit);
        canWalk = true;
    }

     private void OnDrawGizmos()
    {
        Gizmos.color = Color.red;

        // Draws the ground ray in the editor so raycastDistance can be checked.
        Gizmos.DrawRay(rayCastPosition.position, Vector2.down * raycastDistance);
    }

    public void PlayJumpSFX()
    {
        AudioManager.Instance.PlaySFX(jumpSFX);
    }
}
