/*
 * Drives the main menu through Play: each case boots with chosen saved settings, then presses
 * buttons by name with Play.Run or completes a purchase directly through Unibiller. It checks
 * which screens are shown, label texts, saved settings, Game's static fields and the printed URL,
 * Event, Purchase, Alert, Sound and Music lines. Play.Boot with keepPrefs stands for a relaunch
 * that keeps the saved settings.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>The main menu scene's jobs, played through the example's scenes.</summary>
public class MenuTests
{
	[Fact]
	public void BootLoadsTheSavedGameAndRestoresPurchasesOnTheFirstBootOnly()
	{
		// The first boot restores purchases, a relaunch with kept settings does not, and the boot
		// counter reads 2 after the two boots.
		string first = Play.Boot(() => PlayerPrefs.SetInt("levelUnlocked", 3));
		Assert.Equal(3, Game.noOfStagesUnlocked);
		Assert.Contains("Restoring purchases: none found", first);
		Assert.DoesNotContain("Restoring purchases", Play.Boot(keepPrefs: true));
		Assert.Equal(2, PlayerPrefs.GetInt("Bootup Count"));
	}

	[Fact]
	public void RatePopupShowsEveryThirdBootUntilRated()
	{
		// The popup follows the boot count: a stored 1 becomes 2 on this boot and no popup shows;
		// the relaunch makes 3, and it shows.
		Play.Boot(() => PlayerPrefs.SetInt("Bootup Count", 1));
		Assert.False(Play.Shown("RatePopup"));
		Play.Boot(keepPrefs: true);
		Assert.True(Play.Shown("RatePopup"));
		Play.Run("click Later");
		Assert.False(Play.Shown("RatePopup"));
		// Count 2 becomes 3, so the popup shows and RateNow opens the store page; once rated, a
		// relaunch that makes 6 shows nothing.
		Play.Boot(() => PlayerPrefs.SetInt("Bootup Count", 2));
		Assert.Contains("Opened URL: " + GameVariables.storeURL, Play.Run("click RateNow"));
		Play.Boot(() => PlayerPrefs.SetInt("Bootup Count", 5), keepPrefs: true);
		Assert.False(Play.Shown("RatePopup"));
	}

	[Fact]
	public void MainMenuButtonsOpenTheirScreensAndPages()
	{
		Play.Boot();
		// The settings panel opens to 300 wide and closes back to 0, each within the 0.5 s wait.
		Play.Run("click Settings", "wait 0.5");
		Assert.Equal(300, Play.Find("SettingsPanel").GetComponent<UISprite>().width);
		Play.Run("click Settings", "wait 0.5");
		Assert.Equal(0, Play.Find("SettingsPanel").GetComponent<UISprite>().width);
		Assert.Contains("Opened URL: " + GameVariables.storeURL, Play.Run("click Rate"));
		string parents = Play.Run("click ForParents");
		Assert.Contains("Event: For_Parents", parents);
		Assert.Contains("privacy_policy", parents);
		string more = Play.Run("click MoreGames");
		Assert.Contains("Event: More_Apps", more);
		Assert.Contains("Opened URL: " + GlobalObject.moreGamesURL, more);
		Play.Run("click Play");
		Assert.True(Play.Shown("DancerSelect"));
		Assert.False(Play.Shown("MainMenu"));
	}

	[Fact]
	public void MusicAndSoundTogglesMuteAndStayOffAcrossASaveAndARestart()
	{
		Play.Boot();
		// Sound is turned off and saved before Music is turned off, yet after the relaunch both
		// read Off, and neither the menu music nor the button sound prints.
		Play.Run("click Sound");
		Game.SaveGameSettings();
		Play.Run("click Music");
		Assert.Equal("Music Off", Play.Text("MusicLabel"));
		Assert.Equal("Sound Off", Play.Text("SoundLabel"));
		Assert.True(Play.Find("Menu Music").GetComponent<AudioSource>().mute);
		string restart = Play.Boot(keepPrefs: true) + Play.Run("wait 0.1");
		Assert.Equal("Music Off", Play.Text("MusicLabel"));
		Assert.Equal("Sound Off", Play.Text("SoundLabel"));
		restart += Play.Run("click Play");
		Assert.DoesNotContain("Music: MenuMusic", restart);
		Assert.DoesNotContain("Sound: ButtonTap", restart);
	}

	[Fact]
	public void TestModeShowsResetWhichClearsProgressAndUnlockAllSetsEveryFlag()
	{
		Play.Boot(() => PlayerPrefs.SetInt("levelUnlocked", 4));
		// Reset stays hidden until TestMode is on; Play prints a notice when asked to click a
		// button that is not visible.
		Assert.Contains("No visible button named Reset", Play.Run("click Reset"));
		Play.Run("click TestMode", "wait 0.1", "click UnlockAll");
		Assert.True(Game.isEverythingAvailable());
		Assert.Equal(1, PlayerPrefs.GetInt("Everything Unlocked"));
		Assert.False(Play.Shown("Store"));
		// Reset clears the unlocked stages and purchases and brings the Store button back.
		Play.Run("click Reset", "wait 0.1");
		Assert.Equal(0, Game.noOfStagesUnlocked);
		Assert.Equal(0, PlayerPrefs.GetInt("Is Player Purchased"));
		Assert.True(Play.Shown("Store"));
	}

	[Fact]
	public void DancerSelectOpensTheMapForAnUnlockedDancerAndTheStoreForALockedOne()
	{
		// Availability 1,0,1,0 locks dancer 1 and opens dancer 2, and each click plays that
		// dancer's greeting.
		Play.Boot(() => PlayerPrefsX.SetIntArray("Player Available", new[] { 1, 0, 1, 0 }));
		Play.Run("click Play", "wait 0.1");
		Assert.True(Play.Locked("Grid", "1"));
		Assert.False(Play.Locked("Grid", "2"));
		Assert.Contains("Sound: HelloIsabella", Play.Run("click 1"));
		Assert.True(Play.Shown("StorePopup"));
		Assert.Contains("stays unpaid", Play.Run("click StoreBack", "click UnlockAllDancers"));
		Assert.Equal(0, Game.isPlayerPurchased);
		// The open dancer reaches the map only after 0.5 s and becomes the current player.
		Assert.Contains("Sound: HelloOlivia", Play.Run("click 2"));
		Assert.False(Play.Shown("Map"));
		Play.Run("wait 0.5");
		Assert.True(Play.Shown("Map"));
		Assert.Equal(2, Game.currentPlayerIndex);
		Play.Run("click MapBack", "click Play", "click DancersBack");
		Assert.True(Play.Shown("MainMenu"));
	}

	[Fact]
	public void StoreStartsUnpaidPurchasesHidesWhatIsBoughtAndCloses()
	{
		// With moves already bought, their button is hidden; the other buttons only start
		// purchases that stay unpaid, so no flag changes.
		Play.Boot(() => PlayerPrefs.SetInt("Is Moves Purchased", 1));
		Play.Run("click Store");
		Assert.False(Play.Shown("BuyAllMoves"));
		Assert.Contains("Purchase of " + GlobalObject.unLockAllPlayerInAppIdentifier + " started", Play.Run("click BuyAllDancers"));
		Assert.Contains("Purchase of " + GlobalObject.unlockEverythingInAppIdentifier + " started", Play.Run("click BuyEverything"));
		Assert.Equal(0, Game.isPlayerPurchased + Game.isEverythingUnlocked);
		Play.Run("click StoreBack");
		Assert.False(Play.Shown("StorePopup"));
	}

	[Fact]
	public void MapShowsLocksStarsAndEachStagesInvitationPanel()
	{
		Play.Boot(() => { PlayerPrefs.SetInt("levelUnlocked", 4); PlayerPrefsX.SetIntArray("Stars Awarded", new[] { 3, 2, 1, 1, 0, 0, 0, 0, 0 }); });
		Play.Run("click Play", "click 0", "wait 0.6", "click 2");
		// Stage 1's label shows the 2 of its 3 stars taken from the second entry of the stored
		// list.
		Assert.Equal("2/3", Play.Find("Map").transform.Find("1/Stars").GetComponent<UILabel>().text);
		// Four unlocked stages open stage 4 and lock stage 5; stage 2 shows its unlocked envelope
		// with the Brazil card.
		Assert.False(Play.Locked("Map", "4"));
		Assert.True(Play.Locked("Map", "5"));
		Assert.True(Play.Shown("Unlocked"));
		Assert.Equal("Invitation_Brazil", Play.Find("InvitationCard").GetComponent<UITexture>().mainTexture.name);
		Play.Run("click InvitationBack", "click 4");
		// Stage 4 shows the VIP panel and stage 6 the locked one; Proceed from stage 3 opens
		// program selection for theme 3.
		Assert.True(Play.Shown("VIP"));
		Assert.Contains("stays unpaid", Play.Run("click UnlockEverything"));
		Play.Run("click InvitationBack", "click 6");
		Assert.True(Play.Shown("Locked"));
		Play.Run("click InvitationBack");
		Assert.False(Play.Shown("Invitation"));
		Play.Run("click 3", "click Proceed");
		Assert.True(Play.Shown("ProgramSelect"));
		Assert.Equal(3, Game.currentThemeIndex);
		Play.Run("click ProgramBack", "click MapBack");
		Assert.True(Play.Shown("MainMenu"));
	}

	[Fact]
	public void ProgramsLoadTheActWithTheirClockAndEndlessNeedsItsPurchase()
	{
		Play.Boot();
		// Endless without its purchase opens the store, and leaving the store also closes program
		// selection.
		Play.Run("click Play", "click 0", "wait 0.6", "click 0", "click Proceed", "click Endless");
		Assert.True(Play.Shown("StorePopup"));
		Play.Run("click StoreBack");
		Assert.False(Play.Shown("ProgramSelect"));
		Play.Run("click 0", "click Proceed", "click Program60", "wait 0.2");
		Assert.Equal("Gameplay", Engine.SceneName(Application.loadedLevel));
		Assert.Equal("01:00", Play.Text("Clock"));
	}

	[Fact]
	public void MapShowsCongratulationsThenTheOpenBonusStageThenTheEnvelope()
	{
		Play.Boot(() =>
		{
			PlayerPrefs.SetInt("levelUnlocked", 2);
			PlayerPrefs.SetInt("Start Bonus Stage", 1);
			// A FutureDate an hour in the past plus Start Bonus Stage make the bonus popup due,
			// but congratulations come first and hold it back on that visit.
			PlayerPrefs.SetString("FutureDate", DateTime.Now.AddHours(-1).ToString());
		});
		MainMenuScreenScript.shouldShowCongratulationPopup = MainMenuScreenScript.shouldShowInvitationPopup = true;
		Play.Run("click Play", "click 0", "wait 0.6");
		Assert.False(Play.Shown("BonusPopup"));
		Play.Run("click CloseCongratulations");
		Assert.False(Play.Shown("Congratulations(Clone)"));
		Play.Run("click MapBack", "click Play", "click 0", "wait 0.6");
		// On the next map visit the bonus popup shows with stage 8 open; closing it brings the
		// envelope for theme 2, and PlayBonus switches to theme 8.
		Assert.True(Play.Shown("BonusPopup"));
		Assert.False(Play.Locked("Map", "8"));
		Play.Run("click CloseBonus");
		Assert.True(Play.Shown("Invitation"));
		Assert.Equal(2, Game.currentThemeIndex);
		Play.Run("click InvitationBack", "click MapBack", "click Play", "click 0", "wait 0.6", "click PlayBonus");
		Assert.Equal(8, Game.currentThemeIndex);
		Assert.True(Play.Shown("ProgramSelect"));
	}

	[Fact]
	public void BackClosesTheTopmostScreenAndAsksBeforeQuitting()
	{
		// A stored count of 2 makes the rate popup show on boot; each back then closes the topmost
		// screen.
		Play.Boot(() => PlayerPrefs.SetInt("Bootup Count", 2));
		Play.Run("back");
		Assert.False(Play.Shown("RatePopup"));
		Play.Run("click Play", "click DancersStore", "back");
		Assert.False(Play.Shown("StorePopup"));
		Play.Run("click 0", "wait 0.6", "click 0", "back");
		Assert.False(Play.Shown("Invitation"));
		Play.Run("click 0", "click Proceed", "back");
		Assert.False(Play.Shown("ProgramSelect"));
		Play.Run("click 0", "click Proceed", "click Endless", "back");
		Assert.False(Play.Shown("StorePopup"));
		Assert.True(Play.Shown("Map"));
		Play.Run("back");
		Assert.True(Play.Shown("MainMenu"));
		// Back on the main menu asks before quitting; a button the alert lacks prints a notice, No
		// keeps the game running, and Yes quits.
		Assert.Contains("Alert: Quit Game", Play.Run("back"));
		Assert.Contains("No alert shows a button Maybe", Play.Run("alert Maybe", "alert No"));
		Assert.False(Application.quitRequested);
		Play.Run("back", "alert Yes");
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void CompletedPurchasesAreAppliedToTheOpenScreensAndSaved()
	{
		Play.Boot();
		Play.Run("click Play", "wait 0.1", "click DancersStore");
		// A purchase completed while screens are open updates them at once and saves its flags.
		Unibiller.CompletePurchaseInTest(GlobalObject.unLockAllPlayerInAppIdentifier);
		Assert.False(Play.Locked("Grid", "3"));
		Assert.False(Play.Shown("UnlockAllDancers"));
		Assert.False(Play.Shown("BuyAllDancers"));
		Assert.Equal("1,1,1,1", PlayerPrefs.GetString("Player Available"));
		Unibiller.CompletePurchaseInTest(GlobalObject.unlockAllMovesInAppIdentifier);
		Assert.False(Play.Shown("BuyAllMoves"));
		Assert.Equal(1, PlayerPrefs.GetInt("Is Moves Purchased"));
		Unibiller.CompletePurchaseInTest(GlobalObject.unlockEverythingInAppIdentifier);
		Assert.False(Play.Shown("BuyEverything"));
		Assert.Equal(1, PlayerPrefs.GetInt("Is Endless Purchased"));
	}

	[Fact]
	public void MenuModelSpinsAndItsViewportFitsTheMarkers()
	{
		Play.Boot();
		// After 1.1 s the menu model plays Spin02; its camera fits a viewport 0.6 high with size
		// 0.6, and hiding the TopLeft marker turns the camera off.
		Play.Run("wait 1.1");
		Assert.True(Play.Find("PlayerModel").GetComponent<Animation>()["Spin02"].enabled);
		Camera camera = Play.Find("ModelCamera").GetComponent<Camera>();
		Assert.Equal(0.6f, camera.rect.height, 3);
		Assert.Equal(0.6f, camera.orthographicSize, 3);
		Play.Find("TopLeft").SetActive(false);
		Play.Run("wait 0.1");
		Assert.False(camera.enabled);
	}
}
