/*
 * Counts enemies in the scene and raises the building-phase event when the count reaches zero.
 */
using UnityEngine;

public class CombatPhaseManager : MonoBehaviour
{
    private int numberOfEnemiesInScene;
    public static CombatPhaseManager Instance { get; private set; }

    private void Awake()
    {
        Instance = this;
    }
    public void AddEnemiesInScene()
    {
        numberOfEnemiesInScene++;
    }

    public void SubtractEnemiesInScene()
    {
        numberOfEnemiesInScene--;
        // The test is <= rather than ==, so the event fires again on every removal past zero.
        if (numberOfEnemiesInScene <= 0)
        {
            EventManager.buildingPhaseStarted?.Invoke();
        }
    }
}
