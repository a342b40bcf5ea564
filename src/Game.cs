/*
 * Holds the game's global state in static fields: player and stage names, unlock and purchase
 * flags kept as ints (0 false, 1 true), stars per stage, the sound status and a bonus-stage timer.
 * LoadGameSettings reads each value from PlayerPrefs, using the current value as the default.
 * SaveGameSettings writes them back, and Reset clears them and then saves. SaveGameSettings does
 * nothing until Load or Reset has set _wasLoaded, so the in-code defaults are never written over
 * saved progress. LoadCurrentGameStage turns currentThemeIndex into a scene name and loads that
 * scene additively.
 */
using UnityEngine;

using System;

public class Game : MonoBehaviour {
	public static bool isReadyForAppStore = true;
	
	public static string[] playerNames = new string[]
	{
		"Lily",
		"Isabella",
		"Olivia",
		"Chole"
	};
	
	/// <summary>
	/// Nine entries, the same count as the slots of starsAwarded and the names in balletLocation.
	/// </summary>
	public static string[] balletNames = new string[]
	{
		"Practice",
		"Ballet Name 1",
		"Ballet Name 2",
		"Ballet Name 3",
		"Ballet Name 4",
		"Ballet Name 5",
		"Ballet Name 6",
		"Ballet Name 7",
		"Ballet Name 8"
	};
	
	public static string[] balletLocation = new string[]
	{
		"Practice",
		"Invitation_USA",
		"Invitation_Brazil",
		"Invitation_SA",
		"Invitation_Australia",
		"Invitation_Japan",
		"Invitation_Paris",
		"Invitation_Russia",
		"Invitation_Bonus_Stage"
	};
	
	public enum GameState
	{
		None,
		Start,
		Playing,
		Pause,
		GameOver,
		Finish,
	}
	
	public enum GameType
	{
		Vault,
		Trampoline,
		BeamBalance,
		Floor,
		UnEvenBar,
		Rhythmic,
	}
	public static GameState gameState;
	
	public static int isTutorialPlayed =0;// 0 means false
			// 1 means true
	
	public static int isEverythingUnlocked = 0;
	
	public static int highScore = 0;
	
	public static int adsIAPDone = 0;
	
	public static int isPlayerPurchased = 0;
	public static int isEndlessPurchased = 0;
	public static int isMovesPurchased = 0;
	/// <summary>
	/// Six slots, but every loop here and the array read in LoadGameSettings use only
	/// totalNumberOfPlayers (4) of them.
	/// </summary>
	public static int[] isplayerUnlocked = 
	{
		1,0,0,0,0,0
	};
	
	public static int isUSACompleted = 0;
	public static int isBrazilCompleted = 0;
    
	public static int[] starsAwarded = new int[9];

	public static bool isTutorialOn = false;
	/// <summary>
	/// The time before which SetBonusStageFutureDate will not move the date on; it is saved as text
	/// under "FutureDate".
	/// </summary>
	public static DateTime futureDate;
	
	public static int totalNumberOfPlayers = 4;	
	public static int currentPlayerIndex = 0;
	public static int currentThemeIndex = 0;
	
	
	public static int noOfStagesFreeToPlay = 4;
	
	public static int noOfStagesUnlocked = 0;
	
	public static bool isEndlessMode = false;
	
	public static int soundStatus = 1; // 0 means off
				 // 1 means on
	
	public static int bonusStageUnlocked = 0;
	public static int startBonusStage = 0;
	public static int totalNumberOfStages = 7;
	public static int unlockBonusStageFirstTime = 0;
	public static int delayBonusStageInvitation = 0;
	
	private static bool _wasLoaded = false;
	/// <summary>
	/// _wasLoaded is set first so that the SaveGameSettings call at the end is not skipped. The
	/// rate-it counters are written to PlayerPrefs directly, because SaveGameSettings does not
	/// store them.
	/// </summary>
	public static void Reset()
	{
		_wasLoaded = true;

		RateItHandler.neverShowPopup = 0;
		RateItHandler.bootupCount = 0;
		PlayerPrefs.SetInt("Never Show Popup", RateItHandler.neverShowPopup);
		PlayerPrefs.SetInt("Bootup Count", RateItHandler.bootupCount);


		isPlayerPurchased = 0;
		adsIAPDone = 0;
		isEndlessPurchased = 0;
		isMovesPurchased = 0;
		isUSACompleted = 0;
		isBrazilCompleted = 0;
		isEverythingUnlocked = 0;
		highScore = 0;
		noOfStagesUnlocked = 0;
		isTutorialPlayed = 0;
		soundStatus = 1;
		bonusStageUnlocked = 0;
		startBonusStage = 0;
		unlockBonusStageFirstTime = 0;
		delayBonusStageInvitation = 0;
		futureDate = DateTime.Now;
		for (int i = 0; i < totalNumberOfPlayers; i++)
		{
			isplayerUnlocked[i] = 0;
		}
		starsAwarded = new int[9];

        // Player 0 stays unlocked after a reset, just as LoadGameSettings forces it after a load.
        isplayerUnlocked[0] = 1;
		
		SaveGameSettings();
	}

	internal static void LoadGameSettings ()
	{
		_wasLoaded = true;
        
		isPlayerPurchased = PlayerPrefs.GetInt("Is Player Purchased",isPlayerPurchased);
		adsIAPDone = PlayerPrefs.GetInt("Ads IAP Done",adsIAPDone);
		isEndlessPurchased = PlayerPrefs.GetInt("Is Endless Purchased",isEndlessPurchased);
		isMovesPurchased = PlayerPrefs.GetInt("Is Moves Purchased",isMovesPurchased);
		isUSACompleted = PlayerPrefs.GetInt("Is USA Completed",isUSACompleted);
		isBrazilCompleted = PlayerPrefs.GetInt("Is Brazil Completed",isBrazilCompleted);
		isEverythingUnlocked = PlayerPrefs.GetInt("Everything Unlocked",isEverythingUnlocked);
		highScore = PlayerPrefs.GetInt("High Score",highScore);
		isplayerUnlocked = PlayerPrefsX.GetIntArray("Player Available",0,totalNumberOfPlayers);
		isplayerUnlocked[0] = 1;
		starsAwarded = PlayerPrefsX.GetIntArray("Stars Awarded",0,9);
		noOfStagesUnlocked = PlayerPrefs.GetInt("levelUnlocked",noOfStagesUnlocked);
		
		isTutorialPlayed = PlayerPrefs.GetInt("Is Tutorial played once",isTutorialPlayed);
		soundStatus = PlayerPrefs.GetInt("Sound Status",soundStatus);
		bonusStageUnlocked = PlayerPrefs.GetInt("Bonus Stage Unlocked",bonusStageUnlocked);
		startBonusStage = PlayerPrefs.GetInt("Start Bonus Stage",startBonusStage);
		unlockBonusStageFirstTime = PlayerPrefs.GetInt("Unlock BonusStage First Time",unlockBonusStageFirstTime);
		delayBonusStageInvitation = PlayerPrefs.GetInt("Delay Bonus Stage Invitation",delayBonusStageInvitation);
		// If the stored text does not parse, TryParse leaves futureDate at DateTime.MinValue, so
		// the next SetBonusStageFutureDate call finds that the date has passed.
		DateTime.TryParse(PlayerPrefs.GetString("FutureDate"), out futureDate);
	}
	
	internal static void SaveGameSettings ()
	{
		if(!_wasLoaded)
			return;
		PlayerPrefs.SetInt("Is Player Purchased",isPlayerPurchased);
		PlayerPrefs.SetInt("Ads IAP Done",adsIAPDone);
		PlayerPrefs.SetInt("Is Endless Purchased",isEndlessPurchased);
		PlayerPrefs.SetInt("Is USA Completed",isUSACompleted);
		PlayerPrefs.SetInt("Is Brazil Completed",isBrazilCompleted);
		PlayerPrefs.SetInt("Is Moves Purchased",isMovesPurchased);
		PlayerPrefs.SetInt("Everything Unlocked",isEverythingUnlocked);
		PlayerPrefs.SetInt("High Score",highScore);
		PlayerPrefsX.SetIntArray("Player Available",isplayerUnlocked);
		PlayerPrefsX.SetIntArray("Stars Awarded",starsAwarded);
		
		PlayerPrefs.SetInt("levelUnlocked",noOfStagesUnlocked);
		
		PlayerPrefs.SetInt("Is Tutorial played once",isTutorialPlayed);
		PlayerPrefs.SetInt("Sound Status",soundStatus);
		PlayerPrefs.SetInt("Bonus Stage Unlocked",bonusStageUnlocked);
		PlayerPrefs.SetInt("Start Bonus Stage",startBonusStage);
		PlayerPrefs.SetString("FutureDate",futureDate.ToString());
		PlayerPrefs.SetInt("Unlock BonusStage First Time",unlockBonusStageFirstTime);
		PlayerPrefs.SetInt("Delay Bonus Stage Invitation",delayBonusStageInvitation);
	}

	/// <summary>
	/// Checks only the first totalNumberOfPlayers entries; one 0 among them gives false.
	/// </summary>
	internal static bool IsAllPlayerUnlocked ()
	{
		for (int i = 0; i < totalNumberOfPlayers; i++)
		{
			if(isplayerUnlocked[i] == 0)
				return false;
		}
		return true;
	}

	/// <summary>
	/// Keeps the text up to the first dot plus one character after it: "12.345" gives "12.3", "7"
	/// gives "7", and "1.2.3" gives "1.2".
	/// </summary>
	internal static string GetCorrectString (string str)
	{
		string[] parts = str.Split(new char[]{'.'});
		if(parts.Length == 1)
		{
			return parts[0];
		}
		else
		{
			return parts[0] + "." + parts[1].Substring(0,1);
		}
	}

	/// <summary>
	/// True only when all four purchase flags are 1.
	/// </summary>
	internal static bool isEverythingAvailable ()
	{
		if(isMovesPurchased == 1 && isPlayerPurchased == 1 && isEndlessPurchased == 1 && adsIAPDone == 1)
		{
			return true;
		}
		return false;

	}
	
	/// <summary>
	/// Moves the date only after the stored one has passed: at 10:00 with futureDate 09:00 it
	/// becomes 18:00 and is saved, and a call at 12:00 then changes nothing.
	/// </summary>
	public static void SetBonusStageFutureDate ()
	{
		DateTime now = DateTime.Now;
		if(now > futureDate)
		{
			futureDate = now.Add(new TimeSpan(8,0,0));
			Game.SaveGameSettings();
		}
	}

	/// <summary>
	/// Indexes 0 to 8 each map to a scene, and any other index loads "France"; the additive load
	/// adds the scene without unloading the current one.
	/// </summary>
	internal static void LoadCurrentGameStage ()
	{
		string stageName = string.Empty;
		if(currentThemeIndex == 0)
			stageName = "Practice";
		else if(currentThemeIndex == 1)
			stageName = "USA";
		else if(currentThemeIndex == 2)
			stageName = "Brazil";
		else if(currentThemeIndex == 3)
			stageName = "South Africa";
		else if(currentThemeIndex == 4)
			stageName = "Australia";
		else if(currentThemeIndex == 5)
			stageName = "Japan";
		else if(currentThemeIndex == 6)
			stageName = "France";
		else if(currentThemeIndex == 7)
			stageName = "Russia";
		else if(currentThemeIndex == 8)
			stageName = "BonusStage";
		else
			stageName = "France";
		Application.LoadLevelAdditive(stageName);
	}
}
