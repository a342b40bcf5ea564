using UnityEngine;

/// <summary>
/// The one object that lives through every scene: it loads the saved game, holds the product ids
/// and applies completed purchases.
/// </summary>
public class GlobalObject : MonoBehaviour {
	public static GlobalObject instance;

	public static string unLockAllPlayerInAppIdentifier = "com.selterex.ballet.unlockallplayers";
	public static string unlockAllMovesInAppIdentifier = "com.selterex.ballet.unlockallmoves";
	public static string unlockEverythingInAppIdentifier = "com.selterex.ballet.unlockeverything";

	public static string moreGamesURL = "https://play.google.com/store/apps/developer?id=Selterex";

	void Awake () {
		// A reloaded menu brings a second copy, which removes itself.
		if (instance) {
			Destroy(gameObject);
			return;
		}
		instance = this;
		DontDestroyOnLoad(gameObject);
		Game.LoadGameSettings();
		Unibiller.onPurchaseComplete += HandleonPurchaseComplete;
	}

	internal void MoreGames () {
		Application.OpenURL(moreGamesURL);
	}

	void HandleonPurchaseComplete (PurchasableItem item) {
		if (item.Id == unlockEverythingInAppIdentifier) {
			// Sets every flag, refreshes the open screens and saves.
			MainMenuScreenScript.instance.UnlockAllIAPButtonClicked();
			return;
		}
		if (item.Id == unLockAllPlayerInAppIdentifier) {
			Game.isPlayerPurchased = 1;
			for (int i = 0; i < Game.totalNumberOfPlayers; i++) {
				Game.isplayerUnlocked[i] = 1;
			}
			if (PlayerSelectScreen.instance) {
				PlayerSelectScreen.instance.Refresh();
			}
		}
		else if (item.Id == unlockAllMovesInAppIdentifier) {
			Game.isMovesPurchased = 1;
			if (MoveButtonsManager.instance) {
				MoveButtonsManager.instance.Refresh();
			}
			if (UnlockMovesPopup.instance) {
				UnlockMovesPopup.instance.CloseButtonClicked();
			}
		}
		if (StoreScreenScript.instance) {
			StoreScreenScript.instance.RefreshScreen();
		}
		Game.SaveGameSettings();
	}
}
