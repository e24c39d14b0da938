using UnityEngine;
using UnityEngine.SceneManagement;
public class credits : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void QuitGame()
    {
        // Returns to the main menu; the scene must be in build settings.
        SceneManager.LoadScene("MenuInicial"); 
    }
}
