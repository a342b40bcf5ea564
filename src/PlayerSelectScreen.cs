/*
 * Runs the character select screen. On start it sets up each PlayerItem with its array index and
 * plays the entrance tweens. Selecting a character stores its index in Game.currentPlayerIndex and
 * switches to the stage map half a second later. The unlock-all button is hidden at wake when the
 * purchase flag is already set. It is also hidden when that purchase completes while the screen is
 * enabled, since the listener is attached only between OnEnable and OnDisable.
 */
using UnityEngine;


public class PlayerSelectScreen : MonoBehaviour {

    public static PlayerSelectScreen instance;

    public Transform uiGridTransform;
    public PlayerItem[] playerItemScripts;
    public TweenPosition titleTweenPosition;

    [SerializeField]
    private GameObject unlockAllPlayersButton;

    public PlayerSelectScreen () {}
    
    void Awake() {
        // Only the first instance is kept, and OnDestroy clears it so a later screen can register.
        if (instance == null) {
            instance = this;
        }

        if (Game.isPlayerPurchased == 1) {
            unlockAllPlayersButton.SetActive(false);
        }
    }

    void Start() {
        PopulateScrollView();    
    }

    void OnEnable() {
        Unibiller.onPurchaseComplete += HandleonPurchaseComplete;
    }
    
	void OnDisable () {
		Unibiller.onPurchaseComplete -= HandleonPurchaseComplete;
	}

    void OnDestroy() {
        instance = null;
    }

    void PopulateScrollView() {
        
        for (int i = 0; i < playerItemScripts.Length; i++) {
            playerItemScripts[i].ApplySettings(i,transform);  
        }
        
        // The entrance animation runs right after setup, so the tiles appear by scaling in.
        OnFocus();
    }

    public void OnFocus() {
        titleTweenPosition.ResetToBeginning();
        titleTweenPosition.PlayForward();

        for (int i = 0; i < playerItemScripts.Length; i++) {
            playerItemScripts[i].BringItForward();  
        }
    }

    public void OnBackButtonPressed(){
        SoundFxManager.instance.buttonTapSound.Play();
        gameObject.SetActive(false);
        ScreenHandler.instance.ShowMainMenuScreen();
    }

    public void Refresh() {
		for (int i=0; i<playerItemScripts.Length; i++) {
			playerItemScripts[i].Refresh();
		}
	}

    public void StoreButtonPressed() {
        SoundFxManager.instance.buttonTapSound.Play();
        ScreenHandler.instance.ShowStorePopup();
    }

    public void OnPlayerSelected(int index) {
        Game.currentPlayerIndex = index;
        // The half-second delay lets the selection sound start before the screen is hidden.
        Invoke("ShowStageSelectionScreen", 0.5f);
    }

    private void ShowStageSelectionScreen() {
        gameObject.SetActive(false);
        ScreenHandler.instance.ShowStageSelectionScreen();
    }

    public void PurchaseAllCharacters() {
        // Log Event
        TTCommon.LogEvent("Dancer_Select_Store", false,new string[2] {"Clicks", "Unlock_Dancers"} );
        SoundFxManager.instance.buttonTapSound.Play();
        Unibiller.initiatePurchase(GlobalObject.unLockAllPlayerInAppIdentifier, string.Empty);
    }

    private void HandleonPurchaseComplete( PurchasableItem obj )
    {
        // Other completed purchases are ignored here.
        if( obj.Id == GlobalObject.unLockAllPlayerInAppIdentifier )
        {
			unlockAllPlayersButton.SetActive(false);
        }
    }
}
