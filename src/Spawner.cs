using UnityEngine;

public class Spawner : MonoBehaviour
{
    [SerializeField] int enemiesInWave;
    [SerializeField] Enemy enemyPrefab;

    #region Gets and sets
    public static Spawner Instance { get; private set; }
    public int EnemiesInWave { get => enemiesInWave; private set => enemiesInWave = value; }
    #endregion

    #region Unity Function
    private void OnEnable()
    {
        EventManager.buildingPhaseEnded += SpawnWave;
        EventManager.buildingPhaseStarted += UpgradeDificulty;
    }

    private void OnDisable()
    {
        EventManager.buildingPhaseEnded -= SpawnWave;
        EventManager.buildingPhaseStarted -= UpgradeDificulty;
    }
    #endregion

    /// <summary>
    /// Runs at every building phase start, so each night spawns one more enemy than the last. For
    /// example, 3 becomes 4.
    /// </summary>
    private void UpgradeDificulty()
    {
        EnemiesInWave++;
    }

    private void SpawnWave()
    {
        //Filter the tag from the scene
        GameObject[] spawnPoints = GameObject.FindGameObjectsWithTag("SpawnPoint");
        // Requires at least one object tagged SpawnPoint. The int overload of Random.Range
        // excludes the upper bound, so the index stays inside the array.
        for (int i = 0; i < EnemiesInWave; i++)
        {
            //Get a random point in the scene from the array
            int spotIndex = Random.Range(0, spawnPoints.Length);
            //Offset for the sapwn to occurre in X sides
            float randomOffset = Random.Range(-0.4f, 0.4f);
            //Only spawns the enemy
            Instantiate(enemyPrefab, spawnPoints[spotIndex].transform.position + (Vector3.right * randomOffset), Quaternion.identity);
            // Each enemy is registered as it is created, so the combat phase count equals
            // EnemiesInWave.
            CombatPhaseManager.Instance.AddEnemiesInScene();
        }
    }

}
