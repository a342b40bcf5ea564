/*
 * Offer to buy the unlock-all-moves item, showing its local price and handling close. Closing
 * either resumes a paused act or, after an act, returns to the main menu map.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class UnlockMovesPopup : MonoBehaviour {
    public static UnlockMovesPopup instance;
    public UILabel movePriceText;

    void Awake()
    {
        // Only the first popup becomes the instance.
        if (instance == null)
            instance = this;

        RefreshPrice();
    }

    void OnDestroy()
    {
        instance = null;
    }

    void RefreshPrice() {
        string localPrice = Unibiller.GetPurchasableItemById(GlobalObject.unlockAllMovesInAppIdentifier).localizedPriceString;
        // Falls back to a fixed label when the store gives no price string for the item.
        if (localPrice != null) {
            movePriceText.text = localPrice;
        }
        else
        {
            movePriceText.text = "Get it!";
        }
    }

    public void CloseButtonClicked()
    {
        SoundFxManager.instance.buttonSound1.Play();
        // The time scale is reset in every case; a state other than Pause or Finish leaves the
        // popup open.
        Time.timeScale = 1f;
        // Pause here means GameplayUIController.ShowPurchaseMovesScreen opened the offer during
        // play, so play simply resumes.
        if (Game.gameState == Game.GameState.Pause)
        {
            Game.gameState = Game.GameState.Playing;
            gameObject.SetActive(false);
        }
        // finish screen close button pressed
        else if (Game.gameState == Game.GameState.Finish)
        {
            gameObject.SetActive(false);
            MainMenuScreenScript.mainMenuCameraPosition = MainMenuScreenScript.CameraPosition.Map;
            // The interstitial is skipped once adsIAPDone is set.
            if (TTCommon.Instance != null && Game.adsIAPDone == 0)
            {
                TTCommon.Instance.ShowInterstitial("sceneTransitions");
            }
            SceneManager.LoadScene("Main Menu");
        }
    }

    public void UnlockAllMovesButtonClicked() {
        TTCommon.LogEvent("Moves_Popup_Store", false, "Clicks", "Unlock_Moves");
        SoundFxManager.instance.buttonSound1.Play();        
        Unibiller.initiatePurchase(GlobalObject.unlockAllMovesInAppIdentifier, string.Empty);   
    }
}
