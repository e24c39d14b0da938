/*
 * Pauses play when Escape is pressed by stopping game time and showing the pause menu, and its
 * buttons either hide the menu and restart time or load the main menu scene. Each frame the two
 * button labels are recolored dark or white according to Dia.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class PauseGame : MonoBehaviour
{
    public Text ResumeGameButton;
    public Text ExitGameButton;

    public GameObject pauseMenu;
    public bool Dia = true;


    /// <summary>
    /// Each channel is divided by 255 because Color takes values from 0 to 1.
    /// </summary>
    Color ColorBlack = new Color(23f / 255f, 21f / 255f, 18f / 255f, 1);
    Color ColorWhite = new Color(255, 255, 255, 1);

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // The labels are recolored every frame, so a change to Dia shows on the next frame.
        if (Dia)
        {
            ResumeGameButton.color = ColorBlack;
            ExitGameButton.color = ColorBlack;
        }
        else
        {
            ResumeGameButton.color = ColorWhite;
            ExitGameButton.color = ColorWhite;
        }





        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Time.timeScale = 0f; // we stop all the movements
            pauseMenu.SetActive(true);
        }
    }

    public void ResumeGame()
    {
        pauseMenu.SetActive(false);
        Time.timeScale = 1f; // movement continues
    }

    public void QuitGame()
    {
        SceneManager.LoadScene("MenuInicial");
    }
}
