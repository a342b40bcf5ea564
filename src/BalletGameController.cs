/*
 * Sets up and ends one timed ballet act. Awake loads saved settings and the current stage, then
 * derives the act's maximum score and its bronze, silver and gold thresholds, which
 * BalletScoreManager compares against. Start spawns the chosen dancer and sets the state to Start,
 * and StartGame switches it to Playing. When BalletTimeManager reports time over, OnTimeOver
 * freezes play and opens either the rewarded-video offer or the result screen. ShowPopups later
 * records stars and unlocks, then opens a purchase screen or goes to the main menu.
 */
using UnityEngine;
using TabTale.Plugins.PSDK;
using UnityEngine.SceneManagement;

public class BalletGameController : MonoBehaviour {
    /// <summary>
    /// Set in Awake; other scripts in this document reach the controller through this field.
    /// </summary>
    public static BalletGameController instance;
    internal int maxScoreInCurrentAct;
    internal float scoreToPassAct;
    internal float scoreToGetBronze, scoreToGetSilver, scoreToGetGold;

    void Awake()
    {
        instance = this;
        Game.LoadGameSettings();
        Game.LoadCurrentGameStage();
        // Integer arithmetic scales the stage maximum to the act length: a stage maximum of 120
        // with a 30-second act gives 120 * 30 / 60 = 60, and any remainder is dropped (25 * 30 /
        // 60 = 12).
        maxScoreInCurrentAct = GameVariables.maxScoreInStages[Game.currentThemeIndex] * GameVariables.gamePlayDuration / 60;
        scoreToGetBronze = maxScoreInCurrentAct * GameVariables.sliderValueToGetBronze;
        scoreToGetSilver = maxScoreInCurrentAct * GameVariables.sliderValueToGetSilver;
        scoreToGetGold = maxScoreInCurrentAct * GameVariables.sliderValueToGetGold;        
        // Passing needs the bronze score, and reaching bronze is what earns the first star, so a
        // pass is the same as at least one star.
        scoreToPassAct = scoreToGetBronze;
    }	

	void Start () {
        // Loads the selected character prefab from Resources/CharactersNew by name; the clone
        // faces 180 degrees about Y and is renamed so it lacks Unity's "(Clone)" suffix.
        GameObject playerPrefab = Resources.Load(string.Format("CharactersNew/{0}", Game.playerNames[Game.currentPlayerIndex])) as GameObject;
        GameObject player = (GameObject)Instantiate(playerPrefab, Vector3.zero, Quaternion.Euler(0, 180f, 0));
        player.name = playerPrefab.name;
        // Dropping the prefab reference lets UnloadUnusedAssets free what nothing else still
        // references.
        playerPrefab = null;
        Resources.UnloadUnusedAssets();

        Game.gameState = Game.GameState.Start;

        // Entering theme 8 resets bonusStageUnlocked and saves at once, so the bonus stage is used
        // up on entry whether or not the act is finished.
        if (Game.currentThemeIndex == 8)//if stage is bonus stage
        {
            Game.bonusStageUnlocked = 0;
            Game.SetBonusStageFutureDate();
            Game.SaveGameSettings();
        }
	}
    
    internal void StartGame() {
        Game.gameState = Game.GameState.Playing;
    }

    internal void OnTimeOver() {
        IPsdkRewardedAds service = PSDKMgr.Instance.GetRewardedAdsService();
        // Finish is set first so ComputeScore, PlayerMovementScript.Update and the timer's
        // UpdateTime stop reacting.
        Game.gameState = Game.GameState.Finish;
        PlayerMovementScript.instance.ActFinished();

        // The video offer appears only for a failed act with a rewarded ad ready; a pass, or a
        // fail with no ad, goes straight to the results. Either panel opens one second later by
        // name through Invoke.
        if (BalletScoreManager.instance.currentActScore < scoreToPassAct &&
           (service != null && service.IsAdReady()))
        {
            SoundFxManager.instance.levelFailSound.Play();
            GameplayUIController.instance.Invoke("ShowWatchVideoPopup", 1f);
        }
        else{
            GameplayUIController.instance.Invoke("ShowFinalResultScreen", 1f); 
        }      
    }

    public void ShowPopups() {
        // Popup flags are set only for an act that earned a star; the invitation is skipped when
        // the stage is not the highest unlocked one or is theme 8.
        if (BalletScoreManager.instance.starsEarned > 0)
        {
            if (Game.currentThemeIndex == Game.totalNumberOfStages)//bonus level unlock
                MainMenuScreenScript.shouldShowCongratulationPopup = true;
            else if (Game.noOfStagesUnlocked == Game.currentThemeIndex && Game.currentThemeIndex != 8)
                MainMenuScreenScript.shouldShowInvitationPopup = true;
        }

        // Progress is saved before either branch, so it is stored before the purchase screen or
        // the scene change.
        SaveGameSettings();
        //show moves purchase screen
        if (BalletScoreManager.instance.starsEarned > 0 && BalletScoreManager.instance.starsEarned < 3 && Game.isMovesPurchased == 0) {
            GameplayUIController.instance.Invoke("ShowPurchaseMovesScreen", 1f);
        }
        else
        {
            MainMenuScreenScript.mainMenuCameraPosition = MainMenuScreenScript.CameraPosition.Map;
            if (TTCommon.Instance != null && Game.adsIAPDone == 0)
            {
                TTCommon.Instance.ShowInterstitial("sceneTransitions");
            }
            SceneManager.LoadScene("Main Menu");
        }
    }

    // Save game settings
    void SaveGameSettings()
    {
        // Only a passed act completes USA or Brazil.
        if (Game.currentThemeIndex == 1 && BalletScoreManager.instance.starsEarned > 0)//complete USA Stage
        {
            Game.isUSACompleted = 1;
            Game.startBonusStage = 1;
            Game.SetBonusStageFutureDate();
        }
        else if (Game.currentThemeIndex == 2 && BalletScoreManager.instance.starsEarned > 0)//complete Brazil Stage
            Game.isBrazilCompleted = 1;

        // The unlock count only grows: with 3 stages unlocked, passing theme 1 gives Max(3, 2) =
        // 3.
        if (BalletScoreManager.instance.starsEarned > 0 && Game.currentThemeIndex != 8)
            Game.noOfStagesUnlocked = Mathf.Max(Game.noOfStagesUnlocked, Game.currentThemeIndex + 1);

        // Keeps the best star count per theme, so replaying for fewer stars leaves it unchanged.
        Game.starsAwarded[Game.currentThemeIndex] = Mathf.Max(Game.starsAwarded[Game.currentThemeIndex], BalletScoreManager.instance.starsEarned);
        Game.SaveGameSettings();
    }
}
