/*
 * Runs the main menu. On start it hides the reset control in store builds, restores purchases once
 * per install and counts a rate-prompt boot once per app session. It also jumps straight to the
 * stage map when the static camera position was left at Map. Static fields keep their values
 * across reloads of this scene, while instance fields start fresh. Buttons play a tap sound and
 * hand off to ScreenHandler, the audio settings or other screens. The test unlock method sets
 * every purchase flag, refreshes whichever screens exist and then saves.
 */
using UnityEngine;

public class MainMenuScreenScript : MonoBehaviour {

    /// <summary>
    /// Only Map is acted on, in CheckForCameraPosition, which then resets the value to MainScreen.
    /// </summary>
    public enum CameraPosition {
        None,MainScreen,ShopScreen,
        Map,
    }

    public static MainMenuScreenScript instance;
    /// <summary>
    /// These static flags survive Application.LoadLevel reloads, so firstLaunch lets the boot count
    /// run once per app session rather than once per menu load.
    /// </summary>
    private static bool isStarting = true;
	public static CameraPosition mainMenuCameraPosition = CameraPosition.MainScreen;
	public static bool shouldShowInvitationPopup;
	public static bool shouldShowCongratulationPopup;
    private static bool firstLaunch = true;
    public GameObject resetContainer;
    public TweenWidth settingMiniPanelTween;
    public bool isSettingWidgetHidden = true;
	public GameObject[] storeButtons;

    public MainMenuScreenScript () {}

    void Awake(){
        instance = this;
    }

    // Use this for initialization
    void Start(){
        if (Game.isReadyForAppStore) {
            // Scaling to zero hides the reset controls without deactivating them.
            resetContainer.transform.localScale = Vector3.zero;
        }
        
        if (isStarting) {
            isStarting = false;
        }
        
        
        // "First Boot" reads 0 until it is set here, so transactions are restored only on the
        // first run, and Save stores the flag at once.
        if (ValPlayerPrefs.GetInt ("First Boot", 0) == 0) {
            Unibiller.restoreTransactions();
                        
            ValPlayerPrefs.SetInt ("First Boot", 1);
            ValPlayerPrefs.Save ();
        }
        
                
        if (firstLaunch)
        {
                RateItHandler.instance.RateUsBootupCount();
				firstLaunch = false;	        
        }
        
        CheckForCameraPosition ();
		CheckForStoreButtons();
    }
	
	internal void CheckForStoreButtons(){
		if(Game.isEverythingAvailable()){
			// The buttons are only ever hidden here, never shown again, so once everything is
			// available they stay off.
			for(int i=0; i < storeButtons.Length; i++){
				storeButtons[i].SetActive(false);
			}
		}
	}
	
	internal void CheckForCameraPosition() {
        if (MainMenuScreenScript.mainMenuCameraPosition == MainMenuScreenScript.CameraPosition.Map) {
            ScreenHandler.instance.mainMenuPanel.SetActive(false);
            ScreenHandler.instance.ShowStageSelectionScreen();
            // Resetting to MainScreen means the map opens automatically only once per request.
            MainMenuScreenScript.mainMenuCameraPosition = CameraPosition.MainScreen;
        }

    }
	
	public void PlayButtonPressed(){
		SoundFxManager.instance.buttonTapSound.Play();
		// Rewinding the open settings panel before leaving keeps isSettingWidgetHidden in step
		// with what is shown.
		if (!isSettingWidgetHidden){
			settingMiniPanelTween.ResetToBeginning();
			isSettingWidgetHidden = true;
		}
		
		gameObject.SetActive(false);
		ScreenHandler.instance.ShowPlayerSelectScreen();
	}
	
	public void StoreButtonPressed(){
        SoundFxManager.instance.buttonTapSound.Play();
		ScreenHandler.instance.ShowStorePopup();
	}
	
	public void SettingsButtonPressed(){
	    SoundFxManager.instance.buttonTapSound.Play();
	    
		if (! isSettingWidgetHidden){
		    settingMiniPanelTween.PlayReverse();
		}else {
		    settingMiniPanelTween.PlayForward();
		}
		// The direction is chosen before the flag flips: when hidden, the tween plays forward to
		// open; when shown, it plays in reverse to close.
		isSettingWidgetHidden = !isSettingWidgetHidden;
	}
	
	public void MusicButtonClicked(){
	    SoundFxManager.instance.buttonTapSound.Play();
		AudioSettingsNGUI.instance.MusicONOFFButtonClicked();
	}
	
	public void SoundButtonClicked(){
		SoundFxManager.instance.buttonTapSound.Play();
		AudioSettingsNGUI.instance.SoundONOFFButtonClicked();
	}

	public void RateButtonClicked()
    {
		SoundFxManager.instance.buttonTapSound.Play();
		Application.OpenURL(GameVariables.storeURL);
	}

    public void ResetButtonClicked(){
		SoundFxManager.instance.buttonTapSound.Play();
        Game.Reset();
        // Reloading the scene rebuilds the menu from the reset game data, while the static fields
        // above keep their values.
        Application.LoadLevel(Application.loadedLevel);
    }

	public void ForParentsClicked(){
		// Parent Log event
		TTCommon.LogEvent("For_Parents", false,new string[2] {"Clicked_From_Scene", "Cover_Page"} );
            
		SoundFxManager.instance.buttonTapSound.Play();
		Application.OpenURL("http://www.kidsgames.example/privacy_policy.html");
	}

	public void SelterexRayClicked(){
		// More Game Event
		TTCommon.LogEvent("More_Apps", false,new string[2] {"Clicked_From_Scene", "Cover_Page"} );

	
		SoundFxManager.instance.buttonTapSound.Play();
		GlobalObject.instance.MoreGames();
	}

	// Added for TEST.
	public void TestModeButtonClicked(){
		// Toggles store mode and reloads the scene, so Start re-evaluates whether the reset
		// controls are hidden.
		Game.isReadyForAppStore = !Game.isReadyForAppStore;
		Application.LoadLevel(Application.loadedLevel);
	}
	
	public void UnlockAllIAPButtonClicked(){
		// Unlock movesPack
		Game.isPlayerPurchased = 1;
		Game.isMovesPurchased = 1;
		Game.isEndlessPurchased = 1; // Unlock endless program IAP
		Game.isEverythingUnlocked = 1;
		Game.adsIAPDone = 1;
		TTCommon.Instance.HideBannerAds();
		// Unlock all Ballerinas
		for (int i=0;i<Game.totalNumberOfPlayers;i++)
		{
			// Every index below totalNumberOfPlayers is marked unlocked, so isplayerUnlocked needs
			// at least that many entries.
			Game.isplayerUnlocked[i]= 1;
		}
		// Unlock everything
		if (Game.isEverythingAvailable())
		{
			Game.isEverythingUnlocked = 1;
		}
		// Refresh Players screen
		if(PlayerSelectScreen.instance)
		{
			// Each refresh is guarded by a check on the screen's static instance, because any of
			// these screens may not exist at this moment.
			PlayerSelectScreen.instance.Refresh();
		}															
		// Refresh MoveScreen
		if (MoveButtonsManager.instance)
		{
			MoveButtonsManager.instance.Refresh();
		}

		// Close UnlockMovesPopup and go back to MoveSelectScreen
		if(UnlockMovesPopup.instance)
		{	
			UnlockMovesPopup.instance.CloseButtonClicked();
		}
		// Refresh Stage buttons
		if (StageSelectScreen.instance)
		{
			StageSelectScreen.instance.RefreshScreen();
		}
		
		// Refresh Store Screen
		if (StoreScreenScript.instance)
		{
			StoreScreenScript.instance.RefreshScreen();
		}
		// Hide Un-necessary buttons
		if (instance)
		{
			instance.CheckForStoreButtons();
		}
		// Refresh program select screen
		if (SelectProgramScreen.instance)
		{
			SelectProgramScreen.instance.RefreshScreen();
		}
		// Saving last persists all the flags set above.
		Game.SaveGameSettings();
		
	}
}
