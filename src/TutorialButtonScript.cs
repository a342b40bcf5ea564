/*
 * Shows whether tutorial mode is on and toggles it, restarting the act so the change takes effect.
 * The on and off indicators are set 0.1 seconds after Start.
 */
using UnityEngine;

public class TutorialButtonScript : MonoBehaviour {
    public static TutorialButtonScript instance;
    public GameObject tutorialOnIndicator1, tutorialOffIndicator1;

    void Awake()
    {
        instance = this;
    }

	// Use this for initialization
	void Start () {
        Invoke("Start1", 0.1f); //for halting the game at start 
	}

    void Start1()
    {
        if(Game.isTutorialOn)
        {
            tutorialOnIndicator1.gameObject.SetActive(true);
            tutorialOffIndicator1.gameObject.SetActive(false);
        }
        else{
            tutorialOnIndicator1.gameObject.SetActive(false);
            tutorialOffIndicator1.gameObject.SetActive(true);
        }
    }

    internal void TutorialButtonClicked()
    {
        // The branches test the old value; the flag is flipped before the delayed restart.
        if (Game.isTutorialOn)
        {
            // Turning the tutorial off marks it as played and saves before the restart.
            Game.isTutorialPlayed = 1;
            Game.SaveGameSettings();
            GameUIController.instance.tempRestart = true;
            // Invoke runs on scaled time, so the scale is set to 1; otherwise the delayed restart
            // would never fire while paused.
            Time.timeScale = 1f;
            NativeAlertManager.instance.ShowAlertWindowWithButton("Tutorial Mode Off", "Tutorial mode will now turn off. Tap the \"Tutorial\" button in the upper right if you want to turn tutorial mode back on.", "OK");
            Invoke("Restart", 0.1f);
        }
        else
        {
            GameUIController.instance.RestartButtonClicked();
        }
        Game.isTutorialOn = !Game.isTutorialOn;
        Game.SaveGameSettings();
    }

    void Restart()
    {
        GameUIController.instance.RestartButtonClicked();
    }
}
