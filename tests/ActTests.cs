/*
 * Plays the Gameplay scene end to end: each case boots with chosen saved settings, starts an act
 * with Play.StartAct, then drives it with Play.Run commands (tap x y in screen pixels, click a
 * button or a move index by name, wait seconds, back). It then checks what is shown, the clock and
 * score, Game's static state and the Sound, Music, Ad and Alert lines that Play returns. Game, the
 * managers' instances and PlayerPrefs are static and shared, so each case boots before it starts
 * an act or reads them.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>The act's jobs in the "Gameplay" scene, played from the main menu.</summary>
public class ActTests
{
	/// <summary>
	/// Stores stagesUnlocked as levelUnlocked and marks the tutorial as played, so StartAct opens a
	/// normal act rather than the tutorial that a bare Play.Boot gives; more adds settings inside
	/// the same callback.
	/// </summary>
	static void Progress(int stagesUnlocked, Action more = null)
	{
		Play.Boot(() =>
		{
			PlayerPrefs.SetInt("levelUnlocked", stagesUnlocked);
			PlayerPrefs.SetInt("Is Tutorial played once", 1);
			if (more != null) more();
		});
	}

	static float Score { get { return BalletScoreManager.instance.currentActScore; } }

	[Fact]
	public void ActSetsUpTheStageTargetsDancerAndMusic()
	{
		Progress(2);
		string act = Play.StartAct(2, "Program60");
		Assert.True(Play.Shown("Stage Brazil"));
		Assert.Equal(13, BalletGameController.instance.maxScoreInCurrentAct);
		// The bronze mark is 38% of the act's maximum: 13 × 0.38 = 4.94.
		Assert.Equal(13 * 0.38f, BalletGameController.instance.scoreToGetBronze, 3);
		Assert.True(Play.Shown("Lily"));
		Assert.False(Play.Shown("Tutorial"));
		Assert.Contains("Music: Brazil Theme 60", act);
		Assert.DoesNotContain("Theme 30", act);
		Assert.Equal(1.12f, Play.Find("Stage Brazil").transform.localScale.x, 3);
		Assert.Equal("01:00", Play.Text("Clock"));
	}

	[Fact]
	public void EndlessActHidesClockAndScoreAndItsMovesDanceWithoutScoring()
	{
		Progress(1, () => PlayerPrefs.SetInt("Is Endless Purchased", 1));
		// Music is switched off in the menu first, so neither that click nor starting Endless
		// prints a Music line; Endless opens because its purchase flag is set.
		Assert.DoesNotContain("Music:", Play.Run("click Music") + Play.StartAct(0, "Endless"));
		Assert.False(Play.Shown("Timer"));
		Assert.False(Play.Shown("Score"));
		Play.Run("tap 640 360", "click 0");
		Assert.True(Play.Find("Lily").GetComponent<Animation>()["Spin01"].enabled);
		Assert.Equal(0, Score);
	}

	[Fact]
	public void TapsStartTheActAndWalkTheDancerInsideTheStage()
	{
		Progress(1);
		Play.StartAct(1);
		Assert.Equal(Game.GameState.Start, Game.gameState);
		// A tap at 1250,600 while the state is Start only switches it to Playing, with no FloorTap
		// sound; only later taps walk the dancer.
		Assert.DoesNotContain("FloorTap", Play.Run("tap 1250 600"));
		Assert.Equal(Game.GameState.Playing, Game.gameState);
		Assert.Contains("Sound: FloorTap", Play.Run("tap 1200 700", "wait 0.5"));
		// The floor tap at 1200,700 sets the walk target to (13, 0, 7); the dancer turns toward +x
		// and plays Walk, and Stop halts it short of x = 13.
		Assert.Equal(new Vector3(13, 0, 7), PlayerMovementScript.instance.targetPostion);
		Assert.True(Play.Shown("Spark(Clone)"));
		Transform dancer = Play.Find("Lily").transform;
		Assert.True((dancer.rotation * Vector3.forward).x > 0.5f);
		Assert.True(dancer.GetComponent<Animation>()["Walk"].enabled);
		Play.Run("click Stop", "wait 3");
		Assert.Equal(PlayerMovementScript.PlayerState.Idle, PlayerMovementScript.instance.playerState);
		Assert.True(dancer.position.x < 13);
		Play.Run("tap 800 360", "click 0", "wait 1", "tap 100 360", "wait 2");
		Assert.True((dancer.rotation * Vector3.forward).x < -0.5f);
	}

	[Fact]
	public void MovesScoreWithTheirBonusesAndAwardTheThreeStars()
	{
		Progress(1);
		Play.StartAct(0);
		// Moves 0 and 1 give 0.9 points, which already earns the bronze star and its entry sound.
		string bronze = Play.Run("tap 640 360", "click 0", "click 1");
		Assert.Equal(0.9f, Score, 3);
		Assert.Contains("Sound: StarEnter", bronze);
		Assert.True(Play.Shown("BronzeStar"));
		Play.Run("wait 2", "click 1");
		Assert.Equal(2, BalletScoreManager.instance.starsEarned);
		Play.Run("wait 2", "tap 1000 360", "click 2");
		Assert.Equal(2.8f, Score, 3);
		Assert.Equal(1f, BalletScoreManager.instance.scorebar.value);
		Assert.True(Play.Shown("GoldStar"));
		// Move 4 is not open at this point, so clicking it opens MovesPopup and sets the state to
		// Pause.
		Play.Run("wait 2", "click 4");
		Assert.True(Play.Shown("MovesPopup"));
		Assert.Equal(Game.GameState.Pause, Game.gameState);
	}

	[Fact]
	public void IdleSecondsCostPointsButNeverTheLastStar()
	{
		Progress(1);
		Play.StartAct(1);
		// Three moves leave 2.5 points; two Stop clicks and 1.5 idle seconds then take 0.2 off
		// (2.5 → 2.3).
		Play.Run("tap 640 360", "click 0", "wait 2", "click 1", "wait 2", "click 2", "wait 3");
		Assert.Equal(2.5f, Score, 3);
		Play.Run("click Stop", "click Stop", "wait 1.5");
		Assert.Equal(2.3f, Score, 3);
		// More moves raise the score to 2.8; 8 idle seconds then pull it down to the bronze mark
		// and hold it there, never lower.
		Play.Run("tap 800 360", "click 3", "wait 5", "tap 100 360", "click 0", "wait 4");
		Assert.Equal(2.8f, Score, 3);
		Play.Run("wait 8");
		Assert.Equal(BalletGameController.instance.scoreToGetBronze, Score, 3);
	}

	[Fact]
	public void ClockRingsTurnsRedTicksAndEndsTheAct()
	{
		Progress(1);
		Play.StartAct(1);
		// 20.5 s into the 30 s clock the label reads 00:10 in red and the warning bell has rung;
		// ticking begins only in the next second.
		string ten = Play.Run("tap 640 360", "wait 20.5");
		Assert.Equal("00:10", Play.Text("Clock"));
		Assert.Equal(Color.red, Play.Find("Clock").GetComponent<UILabel>().color);
		Assert.Contains("Sound: WarningBell", ten);
		Assert.DoesNotContain("ClockTick", ten);
		Assert.Contains("Sound: ClockTick", Play.Run("wait 1"));
		Assert.Contains("Sound: WarningBell", Play.Run("wait 4"));
		Play.Run("wait 5");
		Assert.Equal("00:00", Play.Text("Clock"));
		Assert.Equal(Game.GameState.Finish, Game.gameState);
	}

	[Fact]
	public void FailedActOffersAVideoThatSetsTheClockToFifteen()
	{
		Progress(1);
		Play.StartAct(1);
		// With no moves, 31.1 s runs the clock out and offers WatchVideo; watching closes the
		// offer and resumes play with 15 s left.
		Assert.Contains("Sound: LevelFail", Play.Run("tap 640 360", "wait 31.1"));
		Assert.True(Play.Shown("WatchVideo"));
		Assert.Contains("Ad: rewarded video watched", Play.Run("click Watch", "wait 1.1"));
		Assert.False(Play.Shown("WatchVideo"));
		Assert.Equal(Game.GameState.Playing, Game.gameState);
		Assert.Equal("00:15", Play.Text("Clock"));
	}

	[Fact]
	public void UnwatchedVideoTimesOutToTheFilledResultScreen()
	{
		Progress(1);
		Play.StartAct(1);
		// Left unanswered for 4.5 s, the offer hides; one second later Result shows a fail
		// message, the act's name and no stars.
		Play.Run("tap 640 360", "wait 31.1", "wait 4.5");
		Assert.False(Play.Shown("WatchVideo"));
		Play.Run("wait 1");
		Assert.True(Play.Shown("Result"));
		Assert.Contains(Play.Text("ResultMessage"), GameVariables.actFailMessages);
		Assert.Equal("Ballet Name 1", Play.Text("ActName"));
		Assert.False(Play.Shown("ResultStar1"));
		Play.Run("click Continue", "wait 0.1");
		Assert.Equal(0, PlayerPrefs.GetInt("Is USA Completed") + PlayerPrefs.GetInt("Start Bonus Stage"));
	}

	[Fact]
	public void PassedActShowsItsStarsAndContinuesToTheMap()
	{
		Progress(1);
		Play.StartAct(0);
		Play.Run("tap 640 360", "click 0", "wait 2", "click 1", "wait 2", "tap 1000 360", "click 2", "wait 27");
		Assert.True(Play.Shown("Result"));
		Assert.Contains(Play.Text("ResultMessage"), GameVariables.actPassMessages);
		Assert.Equal(1f, Play.Find("ResultBar").GetComponent<UIProgressBar>().value);
		Assert.Contains("Sound: StarFill3", Play.Run("wait 3"));
		Assert.True(Play.Shown("ResultStar3"));
		Assert.Contains("Ad: interstitial", Play.Run("click Continue", "wait 0.1"));
		Assert.True(Play.Shown("Map"));
		Assert.Equal(3, Game.starsAwarded[0]);
	}

	[Fact]
	public void ContinueSavesProgressAndOffersTheMovesBeforeTheEnvelope()
	{
		Progress(1);
		Play.StartAct(1);
		// This run reaches 2.5 points and then idles 32 s, which pulls the score down to the
		// bronze mark, so stage 1 gets 1 star.
		Play.Run("tap 640 360", "click 0", "wait 2", "click 1", "wait 2", "click 2", "wait 32", "click Continue", "wait 1.1");
		Assert.True(Play.Shown("MovesPopup"));
		Assert.Equal(2, PlayerPrefs.GetInt("levelUnlocked"));
		// The sum minus 1 equals 1 only when both flags are 1.
		Assert.Equal(1, PlayerPrefs.GetInt("Is USA Completed") + PlayerPrefs.GetInt("Start Bonus Stage") - 1);
		Assert.Equal("0,1,0,0,0,0,0,0,0", PlayerPrefs.GetString("Stars Awarded"));
		Assert.True(Game.futureDate > DateTime.Now.AddHours(7.9));
		Play.Run("click CloseMoves", "wait 0.1");
		Assert.True(Play.Shown("Invitation"));
		Assert.Equal(2, Game.currentThemeIndex);
	}

	[Fact]
	public void BonusStageHasNoPaidMovesClosesOnStartAndPauseFreezesIt()
	{
		Progress(1, () => PlayerPrefs.SetInt("Bonus Stage Unlocked", 1));
		// Starting the bonus stage (theme index 8) clears Bonus Stage Unlocked and opens move 8 in
		// the second row, while move 4 in the first row stays locked.
		Play.StartAct(8);
		Assert.Equal(0, PlayerPrefs.GetInt("Bonus Stage Unlocked"));
		Assert.False(Play.Locked("Moves", "StuntButtons2/8"));
		Assert.True(Play.Locked("Moves", "StuntButtons1/4"));
		// Pause sets timeScale to 0, so the clock stays at 30 through 2 s; after Resume, 1.1 s
		// takes one second off.
		Play.Run("tap 640 360", "click Pause", "wait 2");
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(30, BalletTimeManager.instance.timeLeft);
		Play.Run("click Resume", "wait 1.1");
		Assert.Equal(29, BalletTimeManager.instance.timeLeft);
		Play.Run("click Pause", "click Restart", "wait 0.1");
		Assert.Equal(Game.GameState.Start, Game.gameState);
		Assert.Equal(30, BalletTimeManager.instance.timeLeft);
		Assert.Contains("Ad: interstitial", Play.Run("click Pause", "click Menu", "wait 0.1"));
		Assert.True(Play.Shown("Map"));
		Assert.Equal(0, Game.bonusStageUnlocked);
		Progress(8, () => PlayerPrefs.SetInt("Bonus Stage Unlocked", 1));
		Play.Run("click Play", "wait 0.1", "click 0", "wait 0.6", "click PlayBonus", "click Program30", "wait 0.2");
		Play.Run("tap 640 360", "click 0", "wait 2", "click 1", "wait 2", "click 2", "wait 30", "click Continue", "wait 1.1", "click CloseMoves", "wait 0.1");
		Assert.True(Play.Shown("Map"));
		Assert.False(Play.Shown("Invitation"));
	}

	[Fact]
	public void MovesPopupShowsItsPriceBuysUnpaidAndClosesBackToPlay()
	{
		Progress(1);
		Play.StartAct(1);
		// In a normal act, move 8 opens MovesPopup with the price Get it!; Buy only starts a
		// purchase that stays unpaid.
		Play.Run("tap 640 360", "click 8");
		Assert.Equal("Get it!", Play.Text("Price"));
		Assert.Contains("stays unpaid", Play.Run("click Buy"));
		Play.Run("click CloseMoves");
		Assert.False(Play.Shown("MovesPopup"));
		Assert.Equal(Game.GameState.Playing, Game.gameState);
		Play.Run("click 8");
		Unibiller.CompletePurchaseInTest(GlobalObject.unlockAllMovesInAppIdentifier);
		Assert.False(Play.Shown("MovesPopup"));
		Assert.False(Play.Locked("Moves", "StuntButtons2/8"));
		Play.Run("click 8");
		Assert.Equal(2.5f, Score, 3);
	}

	[Fact]
	public void TutorialRunsItsPhasesThenSavesAndReloadsANormalAct()
	{
		// A bare boot leaves the tutorial unplayed, so act 0 runs it: phases that wait for a floor
		// tap or a move, each with its own message.
		Play.Boot();
		Play.StartAct(0);
		Play.Run("wait 1");
		Assert.True(Play.Shown("Welcome"));
		Assert.True(Play.Shown("TutorialOn"));
		Play.Run("tap 900 400", "click TapToContinue", "wait 1.1");
		Assert.Equal(Game.GameState.Start, Game.gameState);
		Assert.True(Play.Shown("TapOnFloor"));
		Play.Run("tap 900 400", "wait 2.1");
		Assert.True(Play.Shown("GoodJob"));
		Play.Run("wait 2");
		Assert.Equal("Tap on buttons to perform an action.", Play.Text("TutorialMessage"));
		Play.Run("click 0", "wait 2.1");
		Assert.Equal("Perform moves to get points!", Play.Text("TutorialMessage"));
		Play.Run("click 1", "wait 2", "click 2", "wait 1.1");
		Assert.True(Play.Shown("TimerBox"));
		Play.Run("wait 10");
		Assert.Equal(1, PlayerPrefs.GetInt("Is Tutorial played once"));
		Assert.False(Play.Shown("TutorialOverlay"));
		Assert.Equal("00:30", Play.Text("Clock"));
	}

	[Fact]
	public void TutorialButtonTurnsTheTutorialOffWithItsAlertAndOnAgain()
	{
		Play.Boot();
		Play.StartAct(0);
		Assert.Contains("Alert: Tutorial Mode Off", Play.Run("click Tutorial", "wait 0.8"));
		Assert.False(Game.isTutorialOn);
		Assert.False(Play.Shown("TutorialOverlay"));
		Assert.True(Play.Shown("TutorialOff"));
		Assert.DoesNotContain("Alert:", Play.Run("click Tutorial", "wait 0.8"));
		Assert.True(Game.isTutorialOn);
		Assert.True(Play.Shown("TutorialOverlay"));
	}

	[Fact]
	public void BackPausesResumesClosesTheMovesPopupAndDeclinesTheVideo()
	{
		Progress(1);
		Play.StartAct(1);
		Play.Run("tap 640 360", "back");
		Assert.True(Play.Shown("PauseScreen"));
		Assert.Equal(0, Time.timeScale);
		Play.Run("back");
		Assert.False(Play.Shown("PauseScreen"));
		Assert.Equal(1, Time.timeScale);
		// With MovesPopup open, two backs close it and leave the state Playing.
		Play.Run("click 8", "back", "back");
		Assert.False(Play.Shown("MovesPopup"));
		Assert.Equal(Game.GameState.Playing, Game.gameState);
		Play.Run("click Resume", "wait 31");
		Assert.True(Play.Shown("WatchVideo"));
		// Back on the video offer declines it, and Result follows about a second later.
		Play.Run("back", "wait 1.1");
		Assert.True(Play.Shown("Result"));
	}
}
