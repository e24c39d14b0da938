using UnityEngine;
using UnityEngine.SceneManagement;
public class Menu : MonoBehaviour
{
    public string cena = "MenuInicial";
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void StartGame()
    {
        cena = "MainGame";
        // Names must match scenes in build settings for LoadScene.
        SceneManager.LoadScene(cena);

    }

    public void GameOptions()
    {
        cena = "GameOptions";
        SceneManager.LoadScene(cena);
        
    }

    public void GameCredits()
    {
        cena = "Credits";
        SceneManager.LoadScene(cena);

    }
    public void QuitGame()
    {
        // Quit is ignored when playing in the editor.
        Application.Quit();
    }

}
