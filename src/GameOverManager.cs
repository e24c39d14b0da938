/*
 * Shows the game-over panel when the game-over event is raised; it subscribes while enabled and
 * unsubscribes when disabled.
 */
using UnityEngine;


public class GameOverManager : MonoBehaviour
{
    [SerializeField] private GameObject gameOverPanel;

    private void OnEnable() {
        EventManager.gameOvered += OnGameOver;
    }
    private void OnDisable()
    {
        EventManager.gameOvered -= OnGameOver;
    }

    void OnGameOver()
    {
        gameOverPanel.SetActive(true);
    }
}
