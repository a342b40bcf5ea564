using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Program popup: a 30 or 60 second act, or the endless program once bought.
/// </summary>
public class SelectProgramScreen : MonoBehaviour {
	public static SelectProgramScreen instance;

	public GameObject endlessLock;

	void Awake () {
		instance = this;
	}

	public void RefreshScreen () {
		endlessLock.SetActive(Game.isEndlessPurchased == 0);
	}

	public void Program30Clicked () {
		StartProgram(30, false);
	}

	public void Program60Clicked () {
		StartProgram(60, false);
	}

	public void EndlessProgramClicked () {
		if (Game.isEndlessPurchased == 0) {
			SoundFxManager.instance.buttonTapSound.Play();
			// The store opens in place of this popup, so one back closes it.
			gameObject.SetActive(false);
			ScreenHandler.instance.ShowStorePopup();
			return;
		}
		StartProgram(GameVariables.gamePlayDuration, true);
	}

	void StartProgram (int duration, bool endless) {
		SoundFxManager.instance.buttonTapSound.Play();
		GameVariables.gamePlayDuration = duration;
		Game.isEndlessMode = endless;
		SceneManager.LoadScene("Gameplay");
	}

	public void BackButtonClicked () {
		SoundFxManager.instance.buttonSound1.Play();
		gameObject.SetActive(false);
	}
}
