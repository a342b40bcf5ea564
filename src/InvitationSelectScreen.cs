/*
 * Controls the invitation popup reached from the stage map. It loads an invitation picture for the
 * current theme and shows exactly one of three panels: locked, unlocked or purchase. Awake
 * publishes the component through a static instance, so other screens call it directly. Closing
 * turns the map's fireworks camera back on and rewinds the scale tween. ProceedToGameplay closes
 * the popup and then opens program selection.
 */
using UnityEngine;

public class InvitationSelectScreen : MonoBehaviour {

	public static InvitationSelectScreen instance;
	
	public GameObject lockedPanel;
	public GameObject unlockedPanel;
	public GameObject vipPanel;
	
	public TweenScale inviteContents;
	public UITexture invitationSelectTexture;

    internal void BringItForward()
    {
		SoundFxManager.instance.whosSound.Play();

        gameObject.SetActive(true); 
        tweenScaleComponent.PlayForward();
    }

	void Awake(){
		instance = this;
	}

	// Use this for initialization
	void Start () {
	}

    public TweenScale tweenScaleComponent;

	public void OnBackButtonClicked(){
        SoundFxManager.instance.buttonSound1.Play();
        StageSelectScreen.instance.fireworksCamera.gameObject.SetActive(true);
        gameObject.SetActive(false);
        if (tweenScaleComponent)
        {
            // Rewinding lets the next BringItForward scale the popup in from the start instead of
            // from the tween's end state.
            tweenScaleComponent.ResetToBeginning();   
        }
	}

	/// <summary>
	/// A locked stage shows the locked panel, an unlocked one that needs a purchase the VIP panel.
	/// </summary>
	internal void DisplayAlertPopup(bool isLocked, bool isAvailableToPlay)
	{
		invitationSelectTexture.mainTexture = GetInvitationTexture();
		
		// Locking takes precedence: a locked stage shows the locked panel even when
		// isAvailableToPlay is false.
		if (isLocked)
		{
			ShowLockedPanel("","");
		} else if (!isAvailableToPlay) {
			ShowStagePurchasePopup();
		} else {
			ShowUnlockedPanel("","","");
		}
		
	    // Frees assets that are no longer referenced, such as an invitation texture replaced
	    // above.
	    Resources.UnloadUnusedAssets();
	}
	
	internal void DisplayAlertPopup(int mLocationID){
		// Location IDs above 3 count as locked; for example, 4 shows the locked panel and 3 the
		// unlocked one.
		bool isLocked = mLocationID > 3;
		
		if (isLocked)
		{
			ShowLockedPanel("","");
		} else {
			ShowUnlockedPanel("","","");
		}
	}
	
	void ShowStagePurchasePopup(){
		vipPanel.SetActive(true);
		lockedPanel.SetActive(false);
		unlockedPanel.SetActive(false);
	}
	
	void ShowUnlockedPanel(string name,string location,string flagName){
		unlockedPanel.SetActive(true);
		lockedPanel.SetActive(false);
		vipPanel.SetActive(false);
	}
	
	void ShowLockedPanel(string name,string location){
		unlockedPanel.SetActive(false);
		lockedPanel.SetActive(true);
		vipPanel.SetActive(false);
	}
	
	Texture2D GetInvitationTexture(){
		// The path uses the current theme's entry in Game.balletLocation, so currentThemeIndex
		// must be a valid index into that array.
		string path = string.Format("Invitations/{0}",Game.balletLocation[Game.currentThemeIndex]);
		return Resources.Load(path) as Texture2D;
	}

	public void BtnUnlockEverythingClicked(){
		SoundFxManager.instance.buttonSound1.Play();
		Unibiller.initiatePurchase(GlobalObject.unlockEverythingInAppIdentifier,string.Empty);
	}
	
	/// <summary>
	/// Closes this screen and brings you into playing mode.
	/// </summary>
	public void ProceedToGameplay(){
		OnBackButtonClicked();
		ScreenHandler.instance.ShowProgramSelectPopup();
	}
}
