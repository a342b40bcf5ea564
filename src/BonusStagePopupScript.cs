using UnityEngine;

/// <summary>
/// Popup shown on the stage map offering the bonus stage.
/// </summary>
public class BonusStagePopupScript : MonoBehaviour {

	[SerializeField]
	private TweenScale tweenScaleComponent;
	
	public BonusStagePopupScript () {}


	public void ClosedButtonClicked(){
		//Button sound
		SoundFxManager.instance.buttonSound1.Play();
		
		//deactivate popup
		gameObject.SetActive(false);
		// The fireworks camera is turned back on when this popup closes, so the map effects show
		// again.
		StageSelectScreen.instance.fireworksCamera.gameObject.SetActive(true);
		
		//Invoke another screen here
		if (MainMenuScreenScript.shouldShowInvitationPopup)
		{
			StageSelectScreen.DisplayEnvelopePopup();
		}
	}

	public void PlayBonusStage(){
		SoundFxManager.instance.buttonTapSound.Play();
		
		// Log event
		TTCommon.LogEvent("Map", false,new string[2] {"Clicks", "BonusStage"} );
	    // Set current Theme to bonus Stage Theme.
		Game.currentThemeIndex = 8;
		gameObject.SetActive(false);

		//Please invoke another screen here
		ScreenHandler.instance.ShowProgramSelectPopup();		
	}
}
