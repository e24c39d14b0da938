/*
 * Sets the animator's isDay flag from phase events: false when the building phase ends, true when
 * it starts. Awake fetches the Animator before OnEnable subscribes the handlers, and OnDisable
 * unsubscribes them.
 */
using UnityEngine;

public class Void : MonoBehaviour
{
    private Animator animator;

    private void Awake()
    {
        animator = GetComponent<Animator>();
    }

    #region Unity Function
    private void OnEnable()
    {
        EventManager.buildingPhaseEnded += ChangeToNightAnimation;
        EventManager.buildingPhaseStarted += ChangeToDayAnimation;
    }

    private void OnDisable()
    {
        EventManager.buildingPhaseEnded -= ChangeToNightAnimation;
        EventManager.buildingPhaseStarted -= ChangeToDayAnimation;
    }
    #endregion


    private void ChangeToDayAnimation()
    {
        animator.SetBool("isDay", true);
    }

    private void ChangeToNightAnimation()
    {
        animator.SetBool("isDay", false);
    }

    
}
