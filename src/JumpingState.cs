using UnityEngine;


/// <summary>
/// In the air: sets jump speed on entry and returns to the ground state when the ray finds ground.
/// </summary>
public class JumpingState : PlayerState
{
    public override void EnterState(PlayerMovement ctx)
    {
        ctx.Animator.SetBool("isJumping", true);
        // Jump speed is scaled by the fixed timestep, so at 0.02 s a JumpForce of 500 gives 10
        // units per second.
        ctx.Rigidbody.velocity = new Vector3(ctx.Rigidbody.velocity.x, ctx.JumpForce*Time.deltaTime, 0);
    }

    public override void UpdateState(PlayerMovement ctx)
    {
        ctx.HandleMovement();
        ctx.Animator.SetFloat("YVelocity", ctx.Rigidbody.velocity.y);
        // The 1.5-unit ray starts at the transform and still hits ground just after the jump, so
        // ground counts only once the body no longer rises.
        if (ctx.Rigidbody.velocity.y <= 0 && Physics2D.Raycast(ctx.transform.position, Vector2.down, 1.5f, ctx.GroundLayer))
        {
            ctx.SwitchState(ctx.GroundedState);
        }
    }

    public override void ExitState(PlayerMovement ctx)
    {
        ctx.Animator.SetBool("isJumping", false);
    }
}
