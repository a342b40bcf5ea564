/*
 * Drives one character tile in the player select grid. ApplySettings gives the tile an index, and
 * Refresh uses it to pick the name sprite, frame depth and lock icon from the Game arrays. A click
 * plays that character's sound, then opens the store if the tile is locked or reports the
 * selection to the select screen.
 */
using UnityEngine;
using Prime31;

public class PlayerItem : MonoBehaviour {

    private bool isLocked;
    
    public int itemIndex;
    
    public GameObject lockImage;
    public UISprite frameSprite;
    public UISprite playerNameSprite;
    public UISprite playerImage;
    public TweenScale playerTweenScale;
    
    public PlayerItem () {}

	// Use this for initialization
	void Start () {
        
	}

    internal void ApplySettings(int index,Transform myParent){
        itemIndex = index;
        name = index.ToString();
        Refresh();
		
		gameObject.SetActive(true);
    }

    public void BringItForward() {
        // Zeroing the scale first keeps the tile hidden until the tween grows it.
        transform.localScale = Vector3.zero;
        playerTweenScale.ResetToBeginning();
        playerTweenScale.PlayForward();
    }

    internal void Refresh(){
        
        playerNameSprite.spriteName = Game.playerNames[itemIndex];
        playerNameSprite.MakePixelPerfect();
        
        // Even indexes get depth 2 and odd ones depth 1; for example, index 3 gives -1 + 2 = 1.
        frameSprite.depth = ((itemIndex % 2) * -1) + 2 ;

        
        // A 0 in isplayerUnlocked means locked, and any other value means unlocked.
        isLocked = Game.isplayerUnlocked[itemIndex] == 0; 
        lockImage.SetActive(isLocked);
    }

    public void OnPlayerClicked() {
        SoundFxManager.instance.ballerinaSelectSounds[itemIndex].Play();     

        if (isLocked){
            ScreenHandler.instance.ShowStorePopup();
            return;
        } 

        PlayerSelectScreen.instance.OnPlayerSelected(itemIndex);
    }

    private void BuyAllPlayers() {
        Unibiller.initiatePurchase(GlobalObject.unLockAllPlayerInAppIdentifier, string.Empty);
    }  

}
