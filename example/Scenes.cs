// Builds the game's scenes in code, as Unity would load them: each component where its fields
// and callers place it, its fields wired as the inspector would. Art and audio are blank
// placeholders: named clips, empty textures.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static class Scenes
{
	/// <summary>Names of the objects that the show command lists as panels.</summary>
	public static readonly HashSet<string> panels = new HashSet<string> { "Congratulations(Clone)" };

	/// <summary>
	/// The order fixes each map button's index: the button named "i" is captioned stages[i], from
	/// "0" for Practice to "8" for BonusStage. Each name is also registered as a scene.
	/// </summary>
	static readonly string[] stages = { "Practice", "USA", "Brazil", "South Africa", "Australia", "Japan", "France", "Russia", "BonusStage" };
	/// <summary>
	/// Twelve names serve both as the dancers' animation clips and as the gameplay move buttons.
	/// Gameplay splits them into two groups of six and sets unlock rules by index.
	/// </summary>
	static readonly string[] moves = { "Spin01", "Spin02", "Spin03", "Extend01", "Extend02", "Extend03", "Jump01", "Jump02", "Jump03", "Move01", "Move02", "Move03" };

	public static void Register()
	{
		// Main Menu is added first, which makes it level 0 for Host.Boot. Gameplay comes second,
		// so the stages follow it.
		Engine.AddScene("Main Menu", MainMenu);
		Engine.AddScene("Gameplay", Gameplay);
		// Since C# 5 each foreach pass has its own variable, so every lambda builds its own stage,
		// not the last one.
		foreach (string stage in stages) Engine.AddScene(stage, () => Stage(stage));
		// Each dancer is registered as a resource under "CharactersNew/" plus its name, wrapped by
		// Engine.Prefab around a builder.
		foreach (string dancer in Game.playerNames) Engine.AddResource("CharactersNew/" + dancer, Engine.Prefab(() => Dancer(dancer)));
		// Each texture is named after its place, so Show's Picture line names the invitation on
		// display.
		foreach (string place in Game.balletLocation) Engine.AddResource("Invitations/" + place, new Texture2D(512, 512) { name = place });
	}

	static GameObject Make(string name, GameObject parent = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		// Parenting comes before SetActive, so an inactive object is already in place under its
		// parent.
		go.SetActive(active);
		return go;
	}

	static GameObject Panel(string name, GameObject parent, bool active)
	{
		// The set is static and never cleared, so names from every scene built during the run stay
		// listed.
		panels.Add(name);
		return Make(name, parent, active);
	}

	static UILabel Label(GameObject parent, string name, string text)
	{
		UILabel label = Make(name, parent).AddComponent<UILabel>();
		label.text = text;
		return label;
	}

	/// <summary>A button that sends its message to the target, or to itself when target is null.</summary>
	static GameObject Button(string name, GameObject parent, Component target, string message, string caption = null)
	{
		GameObject button = Make(name, parent);
		UIButtonMessage sender = button.AddComponent<UIButtonMessage>();
		sender.target = target ? target.gameObject : null;
		sender.functionName = message;
		// The caption is a label on the button itself, which Host.Caption reads first.
		if (caption != null) button.AddComponent<UILabel>().text = caption;
		return button;
	}

	static T Tween<T>(GameObject go) where T : UITweener
	{
		T tween = go.AddComponent<T>();
		// Added disabled so the tween does not run on load until something enables or plays it.
		tween.enabled = false;
		return tween;
	}

	static void SetPrivate(object target, string field, object value)
	{
		// GetField looks only at non-public instance fields of the runtime type. A misspelled
		// name, or a field declared on a base class, yields null, and SetValue then throws.
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
	}

	static AudioSource Sound(GameObject go, string clip, bool loop = false)
	{
		AudioSource source = go.AddComponent<AudioSource>();
		// The clip is a placeholder that carries only a name.
		source.clip = new AudioClip { name = clip };
		// Looping sources also play on awake. One-shot sources stay silent until played, as
		// buttonTapSound.Play() does.
		source.loop = source.playOnAwake = loop;
		return source;
	}

	static void Camera(string name, Vector3 position, Quaternion rotation, float size)
	{
		GameObject go = Make(name);
		// The MainCamera tag is what Unity's Camera.main looks up.
		go.tag = "MainCamera";
		go.transform.position = position;
		go.transform.rotation = rotation;
		go.AddComponent<Camera>().orthographicSize = size;
	}

	static void SoundEffects()
	{
		GameObject go = Make("SoundFxManager");
		SoundFxManager fx = go.AddComponent<SoundFxManager>();
		fx.buttonTapSound = Sound(go, "ButtonTap");
		fx.buttonSound1 = Sound(go, "Button");
		fx.whosSound = Sound(go, "Whoosh");
		fx.floorTapSound = Sound(go, "FloorTap");
		fx.levelClearSound = Sound(go, "LevelClear");
		fx.levelFailSound = Sound(go, "LevelFail");
		fx.starEnterSound = Sound(go, "StarEnter");
		fx.warningBellSound = Sound(go, "WarningBell");
		fx.clockTickSound = Sound(go, "ClockTick");
		fx.tutorialTextChangeSound = Sound(go, "TutorialText");
		// One greeting per dancer, in Game.playerNames order.
		fx.ballerinaSelectSounds = System.Array.ConvertAll(Game.playerNames, dancer => Sound(go, "Hello" + dancer));
		fx.starFillingSounds = new[] { Sound(go, "StarFill1"), Sound(go, "StarFill2"), Sound(go, "StarFill3") };
	}

	static GameObject Dancer(string name)
	{
		GameObject dancer = Make(name);
		Animation animation = dancer.AddComponent<Animation>();
		animation.AddClip(new AnimationClip { name = "Idle", length = 1 }, "Idle");
		animation.AddClip(new AnimationClip { name = "Walk", length = 1 }, "Walk");
		foreach (string move in moves) animation.AddClip(new AnimationClip { name = move, length = 1.5f }, move);
		dancer.AddComponent<PlayerAnimationScript>();
		// The movement script is set so the dancer may turn.
		dancer.AddComponent<PlayerMovementScript>().canRotate = true;
		return dancer;
	}

	/// <summary>A stage: its background and its two theme musics, muted until the background picks one.</summary>
	static void Stage(string name)
	{
		Make("Stage " + name).AddComponent<EnvironmentScript>();
		Sound(Make("Theme Music 30"), name + " Theme 30", true).mute = true;
		// Both themes loop but start muted. They are named by program length, 30 or 60, so one can
		// be unmuted to match the act.
		Sound(Make("Theme Music 60"), name + " Theme 60", true).mute = true;
	}

	static void MainMenu()
	{
		Camera("Main Camera", Vector3.zero, Quaternion.identity, 1);
		// GlobalObject keeps the first copy through every scene and destroys itself on later menu
		// loads, so saved settings are loaded once.
		Make("GlobalObject").AddComponent<GlobalObject>();
		SoundEffects();
		Make("BackPressHandler").AddComponent<AndroidBackPressHandler>();
		Make("NativeAlertManager").AddComponent<NativeAlertManager>();
		GameObject music = Make("Menu Music");
		// The Music tag marks this source so other code can find the menu music by tag.
		music.tag = "Music";
		Sound(music, "MenuMusic", true);
		GameObject root = Make("UI Root");

		GameObject menu = Panel("MainMenu", root, true);
		MainMenuScreenScript menuScript = menu.AddComponent<MainMenuScreenScript>();
		Button("Play", menu, menuScript, "PlayButtonPressed");
		Button("Settings", menu, menuScript, "SettingsButtonPressed");
		GameObject storeButton = Button("Store", menu, menuScript, "StoreButtonPressed");
		// The menu has a single store button in this list.
		menuScript.storeButtons = new[] { storeButton };
		Button("Rate", menu, menuScript, "RateButtonClicked");
		Button("ForParents", menu, menuScript, "ForParentsClicked");
		Button("MoreGames", menu, menuScript, "SelterexRayClicked");
		Button("TestMode", menu, menuScript, "TestModeButtonClicked");
		GameObject settings = Panel("SettingsPanel", menu, true);
		// Width 0 keeps the settings mini panel closed at first; its tween opens it to width 300.
		settings.AddComponent<UISprite>().width = 0;
		TweenWidth settingsTween = Tween<TweenWidth>(settings);
		settingsTween.to = 300;
		menuScript.settingMiniPanelTween = settingsTween;
		// AudioSettings sits on its own root object. Its toggles and labels are fields on the
		// Music and Sound buttons below.
		AudioSettingsNGUI audio = Make("AudioSettings").AddComponent<AudioSettingsNGUI>();
		GameObject musicButton = Button("Music", settings, menuScript, "MusicButtonClicked");
		audio.musicButton = musicButton.AddComponent<UIToggle>();
		audio.musicText = Label(musicButton, "MusicLabel", "");
		GameObject soundButton = Button("Sound", settings, menuScript, "SoundButtonClicked");
		audio.soundButton = soundButton.AddComponent<UIToggle>();
		audio.soundText = Label(soundButton, "SoundLabel", "");
		// Only the Sound button plays a sound through UIPlaySound.
		soundButton.AddComponent<UIPlaySound>();
		GameObject reset = Make("ResetContainer", menu);
		Button("Reset", reset, menuScript, "ResetButtonClicked");
		Button("UnlockAll", reset, menuScript, "UnlockAllIAPButtonClicked");
		menuScript.resetContainer = reset;
		GameObject model = Make("PlayerModel", menu);
		Animation spin = model.AddComponent<Animation>();
		spin.AddClip(new AnimationClip { name = "Spin02", length = 1.5f }, "Spin02");
		model.AddComponent<MainMenuPlayerModel>().anim = spin;
		GameObject modelCamera = Make("ModelCamera", menu);
		modelCamera.AddComponent<Camera>();
		// The corners are set in world space, from (0.2, 0.6) to (1.2, -0.6). Show prints the
		// resulting camera rect and size.
		UIViewport viewport = modelCamera.AddComponent<UIViewport>();
		viewport.topLeft = Make("TopLeft", menu).transform;
		viewport.topLeft.position = new Vector3(0.2f, 0.6f, 0);
		viewport.bottomRight = Make("BottomRight", menu).transform;
		viewport.bottomRight.position = new Vector3(1.2f, -0.6f, 0);

		// Panels made inactive stay hidden until a script such as ScreenHandler turns them on.
		GameObject dancers = Panel("DancerSelect", root, false);
		PlayerSelectScreen select = dancers.AddComponent<PlayerSelectScreen>();
		GameObject title = Label(dancers, "Title", "Choose your dancer").gameObject;
		select.titleTweenPosition = Tween<TweenPosition>(title);
		// The title tween starts 300 units above its resting place.
		select.titleTweenPosition.from = new Vector3(0, 300, 0);
		GameObject grid = Make("Grid", dancers);
		select.uiGridTransform = grid.transform;
		select.playerItemScripts = new PlayerItem[Game.totalNumberOfPlayers];
		for (int i = 0; i < select.playerItemScripts.Length; i++)
		{
			GameObject card = Make("Card" + i, grid);
			PlayerItem item = card.AddComponent<PlayerItem>();
			// The card's UIButtonMessage has no target, so OnPlayerClicked goes to the card's own
			// object, where PlayerItem sits.
			card.AddComponent<UIButtonMessage>().functionName = "OnPlayerClicked";
			item.lockImage = Make("Lock", card);
			item.frameSprite = Make("Frame", card).AddComponent<UISprite>();
			// Host.Caption prints this sprite's name as the card's text.
			item.playerNameSprite = Make("Name", card).AddComponent<UISprite>();
			item.playerImage = Make("Image", card).AddComponent<UISprite>();
			item.playerTweenScale = Tween<TweenScale>(card);
			select.playerItemScripts[i] = item;
		}
		// The field is private, so it is set by reflection.
		SetPrivate(select, "unlockAllPlayersButton", Button("UnlockAllDancers", dancers, select, "PurchaseAllCharacters"));
		Button("DancersStore", dancers, select, "StoreButtonPressed");
		Button("DancersBack", dancers, select, "OnBackButtonPressed");

		GameObject map = Panel("Map", root, false);
		StageSelectScreen stageSelect = map.AddComponent<StageSelectScreen>();
		stageSelect.fireworksCamera = Make("FireworksCamera", map).AddComponent<Camera>();
		stageSelect.stageButtons = new GameObject[stages.Length];
		for (int i = 0; i < stages.Length; i++)
		{
			// Buttons are named by index and captioned with the stage name. The Lock child and the
			// Stars label added next are what Caption reads as locked state and stars.
			GameObject stage = Button(i.ToString(), map, stageSelect, "StageButtonClicked", stages[i]);
			Make("Lock", stage);
			Label(stage, "Stars", "");
			stageSelect.stageButtons[i] = stage;
		}
		GameObject bonus = Panel("BonusPopup", map, false);
		BonusStagePopupScript bonusPopup = bonus.AddComponent<BonusStagePopupScript>();
		SetPrivate(bonusPopup, "tweenScaleComponent", Tween<TweenScale>(bonus));
		Label(bonus, "BonusText", "The bonus stage is open!");
		Button("PlayBonus", bonus, bonusPopup, "PlayBonusStage");
		Button("CloseBonus", bonus, bonusPopup, "ClosedButtonClicked");
		stageSelect.bonusStagePopup = bonus;
		// The popup is built only when the prefab is instantiated. Instances are named
		// "Congratulations(Clone)", the entry Show looks for in panels.
		stageSelect.congratulationPopupPrefab = Engine.Prefab(() =>
		{
			GameObject popup = Make("Congratulations");
			Tween<TweenScale>(popup);
			GameEndCongratulationScreen congratulation = popup.AddComponent<GameEndCongratulationScreen>();
			Label(popup, "CongratulationText", "You danced on every stage!");
			Button("CloseCongratulations", popup, congratulation, "CloseButtonClicked");
			return popup;
		});
		Button("MapBack", map, stageSelect, "OnBackButtonPressed");

		GameObject invitation = Panel("Invitation", root, false);
		InvitationSelectScreen invite = invitation.AddComponent<InvitationSelectScreen>();
		invite.tweenScaleComponent = Tween<TweenScale>(invitation);
		invite.invitationSelectTexture = Make("InvitationCard", invitation).AddComponent<UITexture>();
		// The contents get their own scale tween, separate from the whole invitation's.
		invite.inviteContents = Tween<TweenScale>(Make("Contents", invitation));
		invite.lockedPanel = Make("Locked", invitation);
		Label(invite.lockedPanel, "LockedText", "Pass the stage before to get this invitation");
		invite.unlockedPanel = Make("Unlocked", invitation);
		Button("Proceed", invite.unlockedPanel, invite, "ProceedToGameplay");
		invite.vipPanel = Make("VIP", invitation);
		Label(invite.vipPanel, "VIPText", "A VIP stage: unlock everything to dance here");
		Button("UnlockEverything", invite.vipPanel, invite, "BtnUnlockEverythingClicked");
		Button("InvitationBack", invitation, invite, "OnBackButtonClicked");

		GameObject programs = Panel("ProgramSelect", root, false);
		SelectProgramScreen program = programs.AddComponent<SelectProgramScreen>();
		Button("Program30", programs, program, "Program30Clicked", "30 seconds");
		Button("Program60", programs, program, "Program60Clicked", "60 seconds");
		// endlessLock is the Lock child of the Endless button. SelectProgramScreen.RefreshScreen
		// shows it while the endless program is unbought, and Caption then marks the button
		// locked.
		program.endlessLock = Make("Lock", Button("Endless", programs, program, "EndlessProgramClicked", "Endless"));
		Button("ProgramBack", programs, program, "BackButtonClicked");

		GameObject storePanel = Panel("StorePopup", root, false);
		StoreScreenScript store = storePanel.AddComponent<StoreScreenScript>();
		store.allDancersButton = Button("BuyAllDancers", storePanel, store, "BuyAllDancersClicked");
		store.allMovesButton = Button("BuyAllMoves", storePanel, store, "BuyAllMovesClicked");
		store.everythingButton = Button("BuyEverything", storePanel, store, "BuyEverythingClicked");
		Button("StoreBack", storePanel, store, "OnBackButtonClicked");

		GameObject ratePanel = Panel("RatePopup", root, false);
		RatePopupScript rate = ratePanel.AddComponent<RatePopupScript>();
		Label(ratePanel, "RateText", "Do you enjoy the ballet? Rate us!");
		Button("Later", ratePanel, rate, "LaterButtonClicked");
		Button("RateNow", ratePanel, rate, "RateButtonClicked");
		// RateItHandler turns this popup on every third counted boot unless the player has already
		// rated.
		Make("RateItHandler").AddComponent<RateItHandler>().ratePopup = ratePanel;

		// ScreenHandler gets the screens by reference; the menu panel is the one active at start.
		ScreenHandler screens = Make("ScreenHandler").AddComponent<ScreenHandler>();
		screens.mainMenuPanel = menu;
		screens.characterSelectPanel = dancers;
		screens.stageSelectScreen = map;
		screens.invitationScreenScript = invite;
		screens.programSelectScreen = program;
		screens.storeScreenScript = store;
	}

	static void Gameplay()
	{
		// The camera sits 30 units up and is pitched 90 degrees, so it looks straight down on the
		// floor with orthographic size 10.
		Camera("Main Camera", new Vector3(0, 30, 0), Quaternion.Euler(90, 0, 0), 10);
		GameObject floor = Make("Floor");
		floor.tag = "Floor";
		// The floor is a 32 by 20 collider tagged Floor, thin in y.
		floor.AddComponent<BoxCollider>().size = new Vector3(32, 0.2f, 20);
		SoundEffects();
		GamePrefabs prefabs = Make("GamePrefabs").AddComponent<GamePrefabs>();
		prefabs.oneShotSparkParticle = Engine.Prefab(() =>
		{
			GameObject spark = Make("Spark");
			// The spark emits from the moment it is made.
			spark.AddComponent<ParticleEmitter>().emit = true;
			return spark;
		});
		Make("NativeAlertManager").AddComponent<NativeAlertManager>();
		Make("AudioSettings").AddComponent<AudioSettingsNGUI>();

		GameObject controller = Make("GameController");
		BalletGameController game = controller.AddComponent<BalletGameController>();
		BalletScoreManager score = controller.AddComponent<BalletScoreManager>();
		BalletTimeManager time = controller.AddComponent<BalletTimeManager>();
		controller.AddComponent<TapInputScript>();
		GameplayUIController gameplayUI = controller.AddComponent<GameplayUIController>();
		GameUIController gameUI = controller.AddComponent<GameUIController>();
		GameObject root = Make("UI Root");

		GameObject hud = Panel("HUD", root, true);
		gameplayUI.gameplayHUD = hud;
		BalletGameplayScreen screen = hud.AddComponent<BalletGameplayScreen>();
		screen.actText = Label(hud, "ActText", "Tap the stage to begin!");
		screen.timerObject = Make("Timer", hud);
		time.timeLabel = Label(screen.timerObject, "Clock", "");
		screen.scoreObject = Make("Score", hud);
		// One slider serves as both the score bar and the HUD progress bar, so Show's "bar" is the
		// HUD slider.
		score.scorebar = screen.gamePlayProgressBar = Make("ScoreBar", screen.scoreObject).AddComponent<UISlider>();
		score.star1 = Make("BronzeStar", screen.scoreObject);
		score.star2 = Make("SilverStar", screen.scoreObject);
		score.star3 = Make("GoldStar", screen.scoreObject);
		score.starParticle1 = Make("BronzeSparkle", screen.scoreObject).AddComponent<ParticleEmitter>();
		score.starParticle2 = Make("SilverSparkle", screen.scoreObject).AddComponent<ParticleEmitter>();
		score.starParticle3 = Make("GoldSparkle", screen.scoreObject).AddComponent<ParticleEmitter>();
		// With no target, the tutorial button messages its own object, which holds the
		// TutorialButtonScript added next.
		GameObject tutorialButton = Button("Tutorial", hud, null, "TutorialButtonClicked");
		TutorialButtonScript tutorialToggle = tutorialButton.AddComponent<TutorialButtonScript>();
		tutorialToggle.tutorialOnIndicator1 = Label(tutorialButton, "TutorialOn", "Tutorial: on").gameObject;
		tutorialToggle.tutorialOffIndicator1 = Label(tutorialButton, "TutorialOff", "Tutorial: off").gameObject;
		screen.tutorialButtonObject = tutorialButton;
		Button("Pause", hud, screen, "PauseGameplay");
		Button("Stop", hud, screen, "StopAnimation");
		GameObject moveButtons = Make("Moves", hud);
		MoveButtonsManager manager = moveButtons.AddComponent<MoveButtonsManager>();
		GameObject[] groups = { Make("StuntButtons1", moveButtons), Make("StuntButtons2", moveButtons) };
		manager.buttonScripts = new BalletMovesButton[moves.Length];
		for (int i = 0; i < moves.Length; i++)
		{
			// i / 6 puts moves 0 to 5 in StuntButtons1 and 6 to 11 in StuntButtons2. Each button
			// is named by index and captioned with its move.
			GameObject button = Button(i.ToString(), groups[i / 6], null, "OnButtonClicked", moves[i]);
			Make("Lock", button).AddComponent<UISprite>();
			BalletMovesButton move = manager.buttonScripts[i] = button.AddComponent<BalletMovesButton>();
			move.animationName = moves[i];
			// Moves 4 and 5 (Extend02, Extend03) open after USA, and 6 and 7 (Jump01, Jump02)
			// after Brazil. Every move from 8 (Jump03) on is paid.
			move.unlocksWhenUSAIsCompleted = i == 4 || i == 5;
			move.unlocksWhenBrazilISCompleted = i == 6 || i == 7;
			move.isPaidMove = i >= 8;
		}

		GameObject tutorialPanel = Panel("TutorialOverlay", root, true);
		TutorialBallet tutorial = tutorialPanel.AddComponent<TutorialBallet>();
		// Both covers are children of the tutorial button, so they share its visibility.
		tutorial.tuturialButtonOnCover = Make("OnCover", tutorialButton);
		tutorial.tuturialButtonOffCover = Make("OffCover", tutorialButton);
		tutorial.buttons = new[] { groups[0].transform, groups[1].transform };
		tutorial.welcomeMessage = Label(tutorialPanel, "Welcome", "Welcome to ballet practice!").gameObject;
		// TapToContinue is a real button, so it appears among Show's buttons while the tutorial is
		// up.
		tutorial.tapToContinueText = Button("TapToContinue", tutorialPanel, tutorial, "HideWelcomeMessage", "Tap to continue");
		tutorial.tapOnFloorText = Label(tutorialPanel, "TapOnFloor", "Tap on the floor to move").gameObject;
		tutorial.goodJobText = Label(tutorialPanel, "GoodJob", "Good job!").gameObject;
		tutorial.timerBox = Make("TimerBox", tutorialPanel);
		tutorial.stuntHand = Make("StuntHand", tutorialPanel);
		tutorial.sliderHand = Make("SliderHand", tutorialPanel);
		tutorial.timeHand = Make("TimeHand", tutorialPanel);
		tutorial.positionParticle = Make("PositionMarker", tutorialPanel);
		tutorial.messageText = Label(tutorialPanel, "TutorialMessage", "");
		tutorial.messageTextObject = tutorial.messageText.gameObject;

		GameObject result = Panel("Result", root, false);
		gameplayUI.finalResultPanel = result;
		ActResultScreen actResult = result.AddComponent<ActResultScreen>();
		actResult.actScoreBar = Make("ResultBar", result).AddComponent<UIProgressBar>();
		actResult.messageText = Label(result, "ResultMessage", "");
		actResult.actText = Label(result, "ActName", "");
		FinalScreenStars stars = result.AddComponent<FinalScreenStars>();
		// Result stars start inactive.
		stars.starImages = new[] { Make("ResultStar1", result, false), Make("ResultStar2", result, false), Make("ResultStar3", result, false) };
		// Each sparkle is named after its star, for example "ResultStar1Sparkle".
		stars.starParticles = System.Array.ConvertAll(stars.starImages, star => Make(star.name + "Sparkle", result).AddComponent<ParticleEmitter>());
		GameObject starBar = Make("StarBar", result);
		starBar.AddComponent<UIProgressBar>();
		starBar.AddComponent<TweenScale>();
		StarsActivator activator = starBar.AddComponent<StarsActivator>();
		activator.stars = stars.starImages;
		activator.scoreLabel = Label(starBar, "StarBarScore", "");
		// Continue calls ShowPopups on the game controller, not on the result screen.
		Button("Continue", result, game, "ShowPopups");

		GameObject video = Panel("WatchVideo", root, false);
		gameplayUI.watchVideoPanel = video;
		WatchVideoScreen watch = video.AddComponent<WatchVideoScreen>();
		// The ring renderer is private on WatchVideoScreen, so it is set by reflection.
		SetPrivate(watch, "radialGradientWhite", Make("Ring", video).AddComponent<Renderer>());
		Label(video, "VideoText", "Watch a video for more time?");
		Button("Watch", video, watch, "ButtonWatchVideo");
		Button("CloseVideo", video, watch, "OnBackButtonClicked");

		GameObject movesPopup = Panel("MovesPopup", root, false);
		gameplayUI.movesIAPPanel = movesPopup;
		UnlockMovesPopup unlockMoves = movesPopup.AddComponent<UnlockMovesPopup>();
		Label(movesPopup, "MovesText", "Unlock all the moves");
		unlockMoves.movePriceText = Label(movesPopup, "Price", "");
		Button("Buy", movesPopup, unlockMoves, "UnlockAllMovesButtonClicked");
		Button("CloseMoves", movesPopup, unlockMoves, "CloseButtonClicked");

		GameObject pause = Panel("PauseScreen", root, false);
		// The same pause panel is given to both UI controllers, so either can open it.
		gameplayUI.pauseScreenPanel = gameUI.pauseScreenPopup = pause;
		Tween<TweenScale>(pause);
		PauseScreenScript pauseScreen = pause.AddComponent<PauseScreenScript>();
		Button("Resume", pause, pauseScreen, "OnBackButtonClicked");
		Button("Restart", pause, pauseScreen, "RestartButtonClicked");
		Button("Menu", pause, pauseScreen, "MainMenuButtonClicked");
	}
}
