using UnityEngine;

/// <summary>
/// Holds the menu scene's screens and shows them on request.
/// </summary>
public class ScreenHandler : MonoBehaviour {
	public static ScreenHandler instance;

	public GameObject mainMenuPanel;
	public GameObject characterSelectPanel;
	public GameObject stageSelectScreen;
	public InvitationSelectScreen invitationScreenScript;
	public SelectProgramScreen programSelectScreen;
	public StoreScreenScript storeScreenScript;

	void Awake () {
		instance = this;
	}

	internal void ShowMainMenuScreen () {
		mainMenuPanel.SetActive(true);
	}

	internal void ShowPlayerSelectScreen () {
		characterSelectPanel.SetActive(true);
	}

	/// <summary>
	/// The map refreshes itself and shows its popups whenever it is enabled.
	/// </summary>
	internal void ShowStageSelectionScreen () {
		stageSelectScreen.SetActive(true);
	}

	internal void ShowStorePopup () {
		storeScreenScript.gameObject.SetActive(true);
		storeScreenScript.RefreshScreen();
	}

	internal void ShowProgramSelectPopup () {
		programSelectScreen.gameObject.SetActive(true);
		programSelectScreen.RefreshScreen();
	}
}
