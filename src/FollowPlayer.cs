/*
 * Moves an enemy toward the Player-tagged object. Each physics step sets its velocity toward the
 * player, and each frame turns it partway so its up axis faces the player.
 */
using UnityEngine;

public class FollowPlayer : Enemy
{
    private Transform _player;
    protected override void Start()
    {
        _player = GameObject.FindGameObjectWithTag("Player").transform;
        base.Start();
    }
    void FixedUpdate()
    {
       
        Vector3 _direction = _player.position-transform.position;
        // While knockback has turned movement off, velocity is left alone so the push can act.
        if (canMove)
        {
            _rigidbody.velocity = _direction.normalized * _speed * Time.deltaTime;
            
        }
        
    }

    private void LateUpdate()
    {
        CalculateRotation();
    }

    private void CalculateRotation()
    {
       
        float angle = Vector3.Angle(transform.up, _player.position - transform.position);
        int turnDir = Vector3.SignedAngle(transform.up, _player.position - transform.position,Vector3.forward) > 0 ? 1:-1;
        // Turns 2% of the remaining angle per frame, e.g. 90 degrees off gives a 1.8-degree turn.
        transform.Rotate(new Vector3(0,0, angle*turnDir)*.02f);
    }

    
}
