using UnityEngine;

// Responsible to hold the game running correctly

public class FallDown_GameManager : MonoBehaviour
{

    // A static variable for abstraction
    public static FallDown_GameManager instance;

    // Is the game in restart mode ? so the logic works with another style
    public static bool isRestart = false;

    // Is the game over ?
    public bool isGameOver;

    // Is the player on respawn mode ? so camera works another style to follow him correctly
    public bool isRespawn;

    // player's own Transform component
    public Transform playerT;

    // The _Quad object in the scene to make it transparent while game is paused
    public Renderer menuBG;

    // Game menu which shows when game is paused
    public GameObject MainMenu;

    // Accelerate Button
    public GameObject accelerateButton;

    // Is the game is in menu mode ?
    public bool isMainMenu = true;

    void Awake()
    {
        // Internal reference
        instance = this;

        // isRestart is static, so it survives the scene reload done after game over and skips the
        // menu on the next load.
        if (isRestart)
        {
            RestartGame();
        }
    }

    void Start()
    {
        // Accelerate button is hidden
        accelerateButton.SetActiveRecursively(false);

        //Activate button if game running in a mobile platform
        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
        {
            // SetActiveRecursively is the older Unity API; the accelerate button is shown only on
            // iPhone and Android.
            accelerateButton.SetActiveRecursively(true);
        }

        //Start Game 
        Invoke("PlayGame", 1);
    }

    void Update()
    {
        // Detect if game is paused
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            PauseGame();
        }
    }

    // When user clicks 'PLAY' button, game is playing ( This function is called from the InputManager class )
    public void PlayGame()
    {
        // After game over, PLAY reloads the current scene instead of resuming it.
        if (isGameOver)
        {
            ProgressLoadingLevel.loadLevel(Application.loadedLevel, false);
        }
        else
        {
            ResumeGame();
        }
    }

    // When user clicks 'PAUSE' button, game is paused ( This function is called from the InputManager class )
    public void PauseGame()
    {
        EnableMainMenuButtons();
    }

    // When user clicks 'PLAY', game is resumed ( This function is called from PlayGame )
    private void ResumeGame()
    {
        //The only difference between Restart game and Resume game is isRestart variable is changed to false.
        DisableMainMenuButtons();
        // ResumeGame leaves isRestart unchanged; RestartGame clears it.
        PlayerController.canPlayerMove = true;
    }

    // When game is restarted, game is played for the first time
    private void RestartGame()
    {
        DisableMainMenuButtons();
        isRestart = false;
        PlayerController.canPlayerMove = true;
    }



    /// <summary>
    /// QuitGame runs first so the result is recorded before the flags for the reload are set.
    /// </summary>
    public void GameOver()
    {
        // That function exits the game
        QuitGame();
        isGameOver = true;
        isRestart = true;
        // Setting isRestart here makes the reloaded scene call RestartGame from Awake.
        PlayerController.canPlayerMove = false;
    }

    public void QuitGame()
    {
        Debug.Log("Exiting");
        // timeScale is reset to 1 so any slowed or paused time does not carry over.
        Time.timeScale = 1;
        bool won = false;
        // A score that equals OneStarScore exactly counts as a win.
        if (CurrentMiniGame.Score >= MiniGameScoreHandler.OneStarScore) {
            won = true; 
        }
        CurrentMiniGame.Won = won;
        CurrentMiniGame.Finished = true;
        
    }


    public void RespawnCharacter()
    {
        // Respawn Character when LifeController reduces life
        FallDown_CameraController.instance.isPlayerRespawn = true;
        // The player is moved to the point recorded when the last platform was triggered; the
        // camera then glides toward its target.
        playerT.position = PlayerController.instance.respawnPoint;
        PlayerController.canPlayerMove = true;
    }


    //Enables menu buttons
    private void EnableMainMenuButtons()
    {
        MainMenu.SetActiveRecursively(true);
        isMainMenu = true;
    }

    //Closes menu buttons
    private void DisableMainMenuButtons()
    {
        MainMenu.SetActiveRecursively(false);
        // Restoring timeScale here also undoes any pause applied elsewhere.
        Time.timeScale = 1;
        isMainMenu = false;
    }
}
