/*
 * Runs the player through a small state machine. It holds one grounded, one jumping and one
 * building state, starts in grounded, and calls the active state's update on each physics step
 * with itself as context. States call back HandleMovement and SwitchState and read its rigidbody,
 * animator, jump force and ground layer.
 */
using UnityEngine;



public class PlayerMovement : MonoBehaviour
{
    private PlayerState _actualState;
    /// <summary>
    /// Each state is created once and reused, so SwitchState can compare states by reference.
    /// </summary>
    private PlayerState _groundedState = new GroundedState();
    public PlayerState GroundedState
    {
        get { return _groundedState; }
    }
    private PlayerState _jumpingState = new JumpingState();

    public PlayerState JumpingState
    {
        get { return _jumpingState; }
    }
    private PlayerState _buildingState = new BuildingState();
    public PlayerState BuildingState
    {
        get { return _buildingState; }
    }
    [SerializeField] private float _speed;
    [SerializeField] private float _jumpForce;

    [SerializeField] private LayerMask _groundLayer;
    public float Speed { get { return _speed; } }
    public float JumpForce { get { return _jumpForce; } }
    public LayerMask GroundLayer { get { return _groundLayer; } }

    private Rigidbody2D _rigidbody;
    public Rigidbody2D Rigidbody
    {
        get
        {
            return _rigidbody;
        }
        private set
        {
            _rigidbody = value;
        }
    }
    private Animator _animator;
    public Animator Animator
    {
        get
        {
            return _animator;
        }
        private set
        {
            _animator = value;
        }
    }
    private bool _isRight = true;
    void Start()
    {
        _actualState = GroundedState;
        // EnterState runs before Animator and Rigidbody are assigned, so the first state's enter
        // must not use them.
        _actualState.EnterState(this);
        Animator = GetComponent<Animator>();
        Rigidbody = GetComponent<Rigidbody2D>();
    }


    private void FixedUpdate()
    {

        _actualState.UpdateState(this);
    }

    public void SwitchState(PlayerState state)
    {
        // Switching to the current state does nothing, so exit and enter don't run for it.
        if (state == _actualState)
        {
            return;
        }
        _actualState.ExitState(this);
        _actualState = state;
        _actualState.EnterState(this);

    }

    public void HandleMovement()
    {
        float movimentX = Input.GetAxis("Horizontal");
        // This runs from FixedUpdate, so deltaTime is the fixed step, e.g. speed 300 with a 0.02
        // step gives 6 units per second.
        Rigidbody.velocity = new Vector3(movimentX * _speed * Time.deltaTime, _rigidbody.velocity.y, 0);
        if ((movimentX > 0 && !_isRight) || (movimentX < 0 && _isRight))
        {
            Flip();
        }
        // Magnitude includes vertical speed, so falling faster than 0.4 also shows the run
        // animation.
        bool showRunAnimation = Rigidbody.velocity.magnitude > 0.4f || Rigidbody.velocity.magnitude < -0.4f;
        Animator.SetBool("isRunning", showRunAnimation);

    }

    private void Flip()
    {
        _isRight = !_isRight;
        if (transform.eulerAngles.y == 0)
        {
            transform.eulerAngles = new Vector3(0, 180, 0);
        }

        else if (transform.eulerAngles.y == 180)
        {
            transform.eulerAngles = new Vector3(0, 0, 0);
        }
    }

    private void OnDrawGizmos()
    {
        Gizmos.color = Color.red;

        // Draws the same 1.5-unit ground ray that JumpingState casts.
        Gizmos.DrawRay(transform.position, Vector2.down * 1.5f);
    }
}
