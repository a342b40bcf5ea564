/*
 * Pause screen that stops game time while it is active and offers restart, main menu and back.
 * Enabling sets Time.timeScale to 0 and disabling sets it to 1, so hiding the panel by any route
 * resumes play.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PauseScreenScript : MonoBehaviour {
    public static PauseScreenScript instance;
    public TweenScale pauseTweenScale;

    void Awake()
    {
        instance = this;
        pauseTweenScale = gameObject.GetComponent<TweenScale>();
    }

    void OnEnable()
    {
        Time.timeScale = 0;
    }

    void OnDisable() {
        Time.timeScale = 1;
    }

    public void RestartButtonClicked()
    {
        // The time scale is global and carries into the reloaded scene, so it is reset before
        // loading.
        Time.timeScale = 1f;
        SceneManager.LoadScene(Application.loadedLevel);//reload current scene

        SoundFxManager.instance.buttonSound1.Play();
    }

    public void MainMenuButtonClicked()
    {
        // Leaving theme 8 here uses up the bonus stage the same way BalletGameController.Start
        // does.
        if (Game.currentThemeIndex == 8)//if stage is bonus stage
        {
            Game.bonusStageUnlocked = 0;
            Game.SetBonusStageFutureDate();
            Game.SaveGameSettings();
        }
        Time.timeScale = 1f;            

        if (TTCommon.Instance != null && Game.adsIAPDone == 0)
        {
            TTCommon.Instance.ShowInterstitial("sceneTransitions");
        }

        MainMenuScreenScript.mainMenuCameraPosition = MainMenuScreenScript.CameraPosition.Map;

        SceneManager.LoadScene("Main Menu");
        SoundFxManager.instance.buttonSound1.Play();
    }

    public void OnBackButtonClicked() {
        Time.timeScale = 1f;
        gameObject.SetActive(false);

        // Rewinding the tween lets the next PlayForward scale the panel in from its start.
        pauseTweenScale.ResetToBeginning();

        SoundFxManager.instance.buttonSound1.Play();
    }

    internal void PlayForwardTween()
    {
        pauseTweenScale.PlayForward();
    }
}
