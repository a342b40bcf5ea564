/*
 * Scene-level UI controller reached through a static instance set in Awake. Pause spawns a pause
 * popup unless the game has finished, is over, or tempRestart is set. Restart, main menu and store
 * actions run after a half-second Invoke delay. The store path first sets the static main menu
 * camera target before leaving for the Main Menu scene.
 */
using UnityEngine;

public class GameUIController : MonoBehaviour
{
    public static GameUIController instance;

    public GameObject pauseScreenPopup;

    internal bool isGoingToMainMenu;

    internal bool tempRestart;

    internal float previousTimeScale = 1f;

    private void Awake()
    {
        instance = this;
    }

    private void Start()
    {
    }

    internal void PauseButtonClicked()
    {
        if (Game.gameState == Game.GameState.Finish ||
            Game.gameState == Game.GameState.GameOver)
        {
            return;
        }

        if (tempRestart)
        {
            return;
        }

        Instantiate(pauseScreenPopup, Vector3.zero, Quaternion.identity);
    }

    internal void RestartButtonClicked()
    {
        // Invoke looks up the method by its string name, so renaming RestartClicked or
        // MainMenuClicked also requires updating these strings.
        Invoke("RestartClicked", 0.5f);
    }

    internal void RestartClicked()
    {
        Application.LoadLevel(Application.loadedLevel);
    }

    internal void MainMenuButtonClicked()
    {
        Invoke("MainMenuClicked", 0.5f);
    }

    private void MainMenuClicked()
    {
        Application.LoadLevel("Main Menu");
    }

    internal void StoreClicked()
    {
        // This is a static field, so the value is still set after the scene change that follows.
        MainMenuScreenScript.mainMenuCameraPosition = MainMenuScreenScript.CameraPosition.ShopScreen;

        MainMenuButtonClicked();
    }
}
