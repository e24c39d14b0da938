/*
 * Player state with empty enter, update and exit steps, so no movement input is handled while it
 * is active.
 */
using UnityEngine;

public class BuildingState : PlayerState
{
    public override void EnterState(PlayerMovement ctx)
    {
        
    }

    public override void ExitState(PlayerMovement ctx)
    {
        
    }

    public override void UpdateState(PlayerMovement ctx)
    {
        
    }
}
