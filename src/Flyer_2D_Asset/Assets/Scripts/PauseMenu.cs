/*
 * Shows a pause overlay and freezes game time while a toggle flag is set. Update reads the "Pause"
 * button and reapplies the flag each frame. The public methods clear the flag, reload the scene,
 * load the title scene or quit.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PauseMenu : MonoBehaviour
{

    public GameObject pauseMenu;
    bool paused;

    // Start is called before the first frame update
    void Start()
    {
        pauseMenu.SetActive(false);
    } 

    void Update()
    {

        if (Input.GetButtonDown("Pause"))
        {
            // Update keeps running at timeScale 0, so the same button also unpauses.
            paused = !paused;
        }

        if(paused)
        {
            pauseMenu.SetActive(true);
            Time.timeScale = 0;
        }

        if(!paused)
        {
            pauseMenu.SetActive(false);
            Time.timeScale = 1;
        }

    }

    public void Resume()
    {
        // Only clears the flag; the next Update hides the menu and restores time scale 1.
        paused = false;
    }

    public void Restart()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

    public void MainMenu()
    {
        SceneManager.LoadScene("Scenes/TitleScreen");
    }

    public void Exit()
    {
        Application.Quit();
    }
}
