using System;
using UnityEngine;

/// <summary>
/// The world map: one button a stage, named by its theme index, each with a "Lock" child and a
/// "Stars" label.
/// </summary>
public class StageSelectScreen : MonoBehaviour {
	public static StageSelectScreen instance;

	public Camera fireworksCamera;
	public GameObject[] stageButtons;
	public GameObject bonusStagePopup;
	public GameObject congratulationPopupPrefab;

	void Awake () {
		instance = this;
	}

	/// <summary>
	/// On showing, the congratulation popup comes first, then the open bonus stage's popup, then
	/// the envelope of a newly unlocked stage.
	/// </summary>
	void OnEnable () {
		OpenBonusStageWhenDue();
		RefreshScreen();
		if (MainMenuScreenScript.shouldShowCongratulationPopup) {
			MainMenuScreenScript.shouldShowCongratulationPopup = false;
			Instantiate(congratulationPopupPrefab);
		}
		else if (Game.bonusStageUnlocked == 1) {
			fireworksCamera.gameObject.SetActive(false);
			bonusStagePopup.SetActive(true);
		}
		else if (MainMenuScreenScript.shouldShowInvitationPopup) {
			DisplayEnvelopePopup();
		}
	}

	void OpenBonusStageWhenDue () {
		if (Game.startBonusStage == 1 && Game.bonusStageUnlocked == 0 && DateTime.Now > Game.futureDate) {
			Game.bonusStageUnlocked = 1;
			Game.SaveGameSettings();
		}
	}

	bool IsLocked (int stage) {
		if (stage == 8) {
			return Game.bonusStageUnlocked == 0;
		}
		return stage > Game.noOfStagesUnlocked;
	}

	/// <summary>
	/// Stages below noOfStagesFreeToPlay, and the bonus stage, need no purchase.
	/// </summary>
	bool IsAvailableToPlay (int stage) {
		return stage < Game.noOfStagesFreeToPlay || stage == 8 || Game.isEverythingUnlocked == 1;
	}

	public void RefreshScreen () {
		for (int i = 0; i < stageButtons.Length; i++) {
			stageButtons[i].transform.Find("Lock").gameObject.SetActive(IsLocked(i));
			stageButtons[i].transform.Find("Stars").GetComponent<UILabel>().text = Game.starsAwarded[i] + "/3";
		}
	}

	public void StageButtonClicked (GameObject button) {
		OpenInvitation(int.Parse(button.name));
	}

	void OpenInvitation (int stage) {
		Game.currentThemeIndex = stage;
		fireworksCamera.gameObject.SetActive(false);
		InvitationSelectScreen invitation = ScreenHandler.instance.invitationScreenScript;
		invitation.BringItForward();
		invitation.DisplayAlertPopup(IsLocked(stage), IsAvailableToPlay(stage));
	}

	public void OnBackButtonPressed () {
		SoundFxManager.instance.buttonTapSound.Play();
		gameObject.SetActive(false);
		ScreenHandler.instance.ShowMainMenuScreen();
	}

	/// <summary>
	/// Opens the invitation of the stage that was just unlocked.
	/// </summary>
	public static void DisplayEnvelopePopup () {
		MainMenuScreenScript.shouldShowInvitationPopup = false;
		instance.OpenInvitation(Game.noOfStagesUnlocked);
	}
}
