using UnityEngine;

/// <summary>
/// Asks the player to rate the game; rating turns the popup off for good.
/// </summary>
public class RatePopupScript : MonoBehaviour {
	public static RatePopupScript instance;

	void Awake () {
		instance = this;
	}

	public void LaterButtonClicked () {
		SoundFxManager.instance.buttonTapSound.Play();
		gameObject.SetActive(false);
	}

	public void RateButtonClicked () {
		Application.OpenURL(GameVariables.storeURL);
		RateItHandler.neverShowPopup = 1;
		PlayerPrefs.SetInt("Never Show Popup", RateItHandler.neverShowPopup);
		LaterButtonClicked();
	}
}
