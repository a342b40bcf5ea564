using UnityEngine;
using Prime31;

/// <summary>
/// Shares the Etcetera alert event with NativeAlertManager, so a button labelled "Yes" in any alert
/// also quits the game.
/// </summary>
public class AndroidBackPressHandler : MonoBehaviour {

	public AndroidBackPressHandler () {}

	void Awake(){
		EtceteraAndroidManager.alertButtonClickedEvent += OnAlertButtonClicked;
	}
	
	void OnDestroy(){
		EtceteraAndroidManager.alertButtonClickedEvent -= OnAlertButtonClicked;
	}

	// Use this for initialization
	void Start () {
		 	
	}
	
	// Update is called once per frame
	void Update () {
		// Checks run from the topmost popup down, so only one screen closes per key press;
		// reordering changes which screen closes first.
		if(Input.GetKeyDown(KeyCode.Escape)){
			//If rate popup is shown, on pressing back close the popup,
			if(RatePopupScript.instance != null && RatePopupScript.instance.gameObject.activeSelf){
				RatePopupScript.instance.LaterButtonClicked();
			}
			//If players invitation select screen is open, close that, 
			else if(ScreenHandler.instance.invitationScreenScript.gameObject.activeSelf){
				InvitationSelectScreen.instance.OnBackButtonClicked();
			}
			//If program select (i.e moves select popup is shown, close that)
			else if(ScreenHandler.instance.programSelectScreen.gameObject.activeSelf){
				SelectProgramScreen.instance.BackButtonClicked();
			}
			//If store screen is shown, close that.
			else if(ScreenHandler.instance.storeScreenScript.gameObject.activeSelf){
				StoreScreenScript.instance.OnBackButtonClicked();
			}
			//If player select(here we select ballerina to dance) screen is show, go back to main menu
			else if(ScreenHandler.instance.characterSelectPanel.activeSelf) {
			    PlayerSelectScreen.instance.OnBackButtonPressed();
			}
			//If map is shown, go back to main menu
			else if(ScreenHandler.instance.stageSelectScreen.activeSelf){
				StageSelectScreen.instance.OnBackButtonPressed();
			}
			else
			{
                // Back on any other state with the main menu hidden does nothing.
                if(ScreenHandler.instance.mainMenuPanel.activeSelf){
					Prime31.EtceteraAndroid.showAlert( "Quit Game", "Are you sure ?", "No", "Yes" );
				}
			}
		}
	}
	
	//Handle the alert window on screen options to quit the game.
	void OnAlertButtonClicked( string buttonString ){
		Debug.Log("I'm in here");
		// Matches the fourth argument of the quit prompt; changing that label breaks quitting.
		if(buttonString == "Yes" )
		{
			Debug.Log("Closing game.");
		    Application.Quit();
		}
	}
	
	internal void QuitGame(){
	    Application.Quit();
	    print("Quit game");
	}
}
