using UnityEngine;
using UnityEngine.SceneManagement;

public class PauseMenu : MonoBehaviour
{
    /// <summary>
    /// The flag is static, so it outlives the scene and is shared by every instance. exitToMenu
    /// resets it before loading.
    /// </summary>
    public static bool GameIsPaused = false;

    public GameObject pauseMenuUI;
    public GameObject exitToMenuText;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        //If escape key is pressed
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (GameIsPaused)
            {
                //Close pause menu
                ResumeGame();
            } else
            {
                //Open pause menu
                PauseGame();
            }
        }
    }

    //Exit to menu button returns to the main menu
    public void exitToMenu()
    {
        // timeScale is global and persists across scene loads, so it is restored before the menu
        // loads.
        Time.timeScale = 1f;
        GameIsPaused = false;
        SceneManager.LoadScene(0);
    }

    //Resumes the game by setting the pause ui to false
    void ResumeGame()
    {
        pauseMenuUI.SetActive(false);
        Time.timeScale = 1f;
        GameIsPaused = false;
    }

    //Pauses the game by setting the pause ui to true
    void PauseGame()
    {
        pauseMenuUI.SetActive(true);
        // A timeScale of zero halts WaitForSeconds and scaled animation, but Update still runs, so
        // Escape can still resume.
        Time.timeScale = 0f;
        GameIsPaused = true;
    }
}
