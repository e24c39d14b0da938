/*
 * Player state contract: PlayerMovement calls enter on entry, update on each physics step, and
 * exit on leaving.
 */
using UnityEngine;

public abstract class PlayerState
{
    public abstract void EnterState(PlayerMovement ctx);
    public abstract void UpdateState(PlayerMovement ctx);

    public abstract void ExitState(PlayerMovement ctx);
   
}
