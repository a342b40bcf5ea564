using UnityEngine;

/// <summary>
/// Store popup with a buy button for all dancers, all moves and everything.
/// </summary>
public class StoreScreenScript : MonoBehaviour {
	public static StoreScreenScript instance;

	public GameObject allDancersButton;
	public GameObject allMovesButton;
	public GameObject everythingButton;

	void Awake () {
		instance = this;
	}

	/// <summary>
	/// Hides what is already bought.
	/// </summary>
	public void RefreshScreen () {
		allDancersButton.SetActive(Game.isPlayerPurchased == 0);
		allMovesButton.SetActive(Game.isMovesPurchased == 0);
		everythingButton.SetActive(Game.isEverythingUnlocked == 0);
	}

	public void BuyAllDancersClicked () {
		Buy(GlobalObject.unLockAllPlayerInAppIdentifier);
	}

	public void BuyAllMovesClicked () {
		Buy(GlobalObject.unlockAllMovesInAppIdentifier);
	}

	public void BuyEverythingClicked () {
		Buy(GlobalObject.unlockEverythingInAppIdentifier);
	}

	void Buy (string productId) {
		SoundFxManager.instance.buttonTapSound.Play();
		Unibiller.initiatePurchase(productId, string.Empty);
	}

	public void OnBackButtonClicked () {
		SoundFxManager.instance.buttonSound1.Play();
		gameObject.SetActive(false);
	}
}
