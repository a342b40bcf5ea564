/*
 * Gameplay screen controller that publishes itself through a static instance set in Awake. Awake
 * hides the tutorial button outside theme 0, and in endless mode also hides the timer and score.
 * Its button handlers forward to the player movement, UI controller and sound singletons. The
 * tutorial toggle saves settings and reloads the current level with the flag flipped.
 */
using UnityEngine;

public class BalletGameplayScreen : MonoBehaviour
{
    public UISlider gamePlayProgressBar;

    public UILabel actText;

    public static BalletGameplayScreen instance;

    public GameObject tutorialButtonObject;

    public GameObject timerObject;

    public GameObject scoreObject;

    private void Awake()
    {
        instance = this;

        // Outside theme index 0 the tutorial is turned off as well as having its button hidden.
        if (Game.currentThemeIndex != 0)
        {
            Game.isTutorialOn = false;
            tutorialButtonObject.SetActive(false);
        }

        if (Game.isEndlessMode)
        {
            timerObject.SetActive(false);
            scoreObject.SetActive(false);
            tutorialButtonObject.SetActive(false);
        }
    }

    public void StopAnimation()
    {
        Debug.Log("Stop Animation");
        PlayerMovementScript.instance.StopPlayer();
    }

    public void PauseGameplay()
    {
        GameplayUIController.instance.EnablePauseScreen();
        SoundFxManager.instance.buttonTapSound.Play();
    }

    public void OnBackButtonClicked()
    {
        gameObject.SetActive(false);
    }

    public void TutorialButtonClicked()
    {
        SoundFxManager.instance.buttonTapSound.Play();
        Game.isTutorialPlayed = 1;
        Game.SaveGameSettings();
        // The flag is flipped after SaveGameSettings, and the level reload then restarts gameplay
        // with the new value.
        Game.isTutorialOn = !Game.isTutorialOn;
        Application.LoadLevel(Application.loadedLevel);
    }
}
