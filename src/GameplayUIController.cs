/*
 * Shows the gameplay panels: the result screen, the rewarded-video offer, the moves purchase
 * screen and the pause screen, each opened with a sound. Other scripts open them through the
 * static instance, often by name with a delayed Invoke. Update maps the Escape key onto whichever
 * back action fits the current state.
 */
using UnityEngine;

public class GameplayUIController : MonoBehaviour {
    public static GameplayUIController instance;
    public GameObject gameplayHUD, watchVideoPanel, finalResultPanel, movesIAPPanel, pauseScreenPanel;
    
    void Awake () {
        instance = this;
    }

    internal void ShowFinalResultScreen() {
        finalResultPanel.SetActive(true);

        // Fills the result with the act's score, a pass or fail message and the act's name.
        ActResultScreen result = finalResultPanel.GetComponent<ActResultScreen>();
        BalletScoreManager score = BalletScoreManager.instance;
        // The result bar copies the in-game bar's fraction, and the message list is chosen with
        // the same bronze threshold the controller uses for a pass.
        result.actScoreBar.value = score.scorebar.value;
        string[] messages = score.currentActScore >= BalletGameController.instance.scoreToPassAct ? GameVariables.actPassMessages : GameVariables.actFailMessages;
        // Random.Range with ints excludes the upper bound, so any index of the list can be picked.
        result.messageText.text = messages[Random.Range(0, messages.Length)];
        result.actText.text = Game.balletNames[Game.currentThemeIndex];
        FinalScreenStars.instance.StartCoroutine(FinalScreenStars.instance.AnimateStars(score.starsEarned));

        //play slide in animation
        iTween.ScaleFrom(finalResultPanel, Vector3.zero, 1);

        SoundFxManager.instance.whosSound.Play();
    }

    internal void ShowWatchVideoPopup()
    {
        watchVideoPanel.SetActive(true);

        //play slide in animation
        iTween.ScaleFrom(watchVideoPanel, Vector3.zero, 1);

        SoundFxManager.instance.whosSound.Play();    
    }

    internal void ShowPurchaseMovesScreen()
    {
        // Pausing only from Playing leaves Finish in place after an act, which
        // UnlockMovesPopup.CloseButtonClicked uses to choose between resuming and leaving for the
        // menu.
        if (Game.gameState == Game.GameState.Playing) {
            Game.gameState = Game.GameState.Pause;
        }
        movesIAPPanel.SetActive(true);

        //play slide in animation
        iTween.ScaleFrom(movesIAPPanel, Vector3.zero, 1);

        SoundFxManager.instance.whosSound.Play();
    }

    internal void EnablePauseScreen()
    {
        pauseScreenPanel.SetActive(true);
        PauseScreenScript.instance.PlayForwardTween();
    
        SoundFxManager.instance.whosSound.Play();
    }

    void Update()
    {
        // Escape is ignored unless the HUD is showing.
        if (Input.GetKeyDown(KeyCode.Escape) && gameplayHUD.activeSelf)
        {
            if (Game.gameState == Game.GameState.Finish)
            {
                if(WatchVideoScreen.instance)
                    WatchVideoScreen.instance.OnBackButtonClicked();
            }
            else
            {
                // The pause screen sets the time scale to 0 while enabled, so a scale of 1 means
                // nothing is paused yet; otherwise Escape closes the moves offer if it is open, or
                // else the pause screen.
                if (Time.timeScale == 1f)
                    EnablePauseScreen();
                else
                {
                    if (!movesIAPPanel.activeSelf)//moves iap is not open
                        PauseScreenScript.instance.OnBackButtonClicked();
                    else //close iap
                        UnlockMovesPopup.instance.CloseButtonClicked();
                }
            }
        }
    }
}
