/*
 * Player state for standing on the ground: each physics step handles horizontal movement, and
 * holding Jump switches to the jumping state.
 */
using UnityEngine;


public class GroundedState : PlayerState
{
    public override void EnterState(PlayerMovement ctx)
    {

    }

    

    public override void UpdateState(PlayerMovement ctx)
    {
        ctx.HandleMovement();
        if (Input.GetButton("Jump"))
        {
            ctx.SwitchState(ctx.JumpingState);
        }
    }

    public override void ExitState(PlayerMovement ctx)
    {
        
    }
}
