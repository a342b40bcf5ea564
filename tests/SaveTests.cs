/*
 * Tests how the game's static progress fields round-trip through PlayerPrefs. Each test starts
 * from a freshly booted game with every stored key deleted, so missing-key defaults and saved
 * values can be checked on their own.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>Game's save, load and reset rules through the PlayerPrefs stand-in.</summary>
public class SaveTests
{
	public SaveTests() { Play.Boot(); PlayerPrefs.DeleteAll(); }

	[Fact]
	public void SavedProgressLoadsBack()
	{
		Game.LoadGameSettings();
		Game.isMovesPurchased = 1;
		Game.isplayerUnlocked[2] = 1;
		Game.starsAwarded[3] = 2;
		Game.futureDate = new DateTime(2030, 5, 6, 7, 8, 9);
		Game.SaveGameSettings();
		Game.isMovesPurchased = 0;
		// The empty arrays differ from the saved ones, so the assertions below only pass if
		// loading replaces them with the stored values.
		Game.isplayerUnlocked = new int[6];
		Game.starsAwarded = new int[9];
		Game.futureDate = DateTime.MinValue;
		Game.LoadGameSettings();
		Assert.Equal(1, Game.isMovesPurchased);
		Assert.Equal(new[] { 1, 0, 1, 0 }, Game.isplayerUnlocked);
		Assert.Equal(2, Game.starsAwarded[3]);
		Assert.Equal(new DateTime(2030, 5, 6, 7, 8, 9), Game.futureDate);
	}

	[Fact]
	public void DefaultsNeverOverwriteSavedDataBeforeALoad()
	{
		// Clearing the private loaded flag makes the save run as if nothing was loaded yet; the
		// asserts check that it neither overwrites the existing key nor writes new ones.
		typeof(Game).GetField("_wasLoaded", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).SetValue(null, false);
		PlayerPrefs.SetInt("levelUnlocked", 5);
		Game.SaveGameSettings();
		Assert.Equal(5, PlayerPrefs.GetInt("levelUnlocked"));
		Assert.False(PlayerPrefs.HasKey("Is Player Purchased"));
	}

	[Fact]
	public void MissingKeysGiveFourDancersWithTheFirstUnlockedAndAPassedBonusDate()
	{
		Game.LoadGameSettings();
		Assert.Equal(new[] { 1, 0, 0, 0 }, Game.isplayerUnlocked);
		Assert.Equal(9, Game.starsAwarded.Length);
		Assert.Equal(DateTime.MinValue, Game.futureDate);
	}

	[Fact]
	public void ResetClearsProgressAndTheRatePopupKeys()
	{
		PlayerPrefs.SetInt("Never Show Popup", 1);
		Game.noOfStagesUnlocked = 4;
		Game.isplayerUnlocked = new[] { 1, 1, 1, 1 };
		Game.Reset();
		Assert.Equal(0, PlayerPrefs.GetInt("Never Show Popup", 9));
		Assert.Equal(0, PlayerPrefs.GetInt("levelUnlocked", 9));
		Assert.Equal("1,0,0,0", PlayerPrefs.GetString("Player Available"));
	}

	[Fact]
	public void BonusDateMovesEightHoursOnOnlyOnceItHasPassed()
	{
		Game.LoadGameSettings();
		Game.SetBonusStageFutureDate();
		DateTime next = Game.futureDate;
		// The lower bound of 7.99 hours leaves room for time spent between setting the date and
		// reading the clock here.
		Assert.InRange(next - DateTime.Now, TimeSpan.FromHours(7.99), TimeSpan.FromHours(8));
		// The stored date is still eight hours ahead, so this call must leave it as it is.
		Game.SetBonusStageFutureDate();
		Assert.Equal(next, Game.futureDate);
		Assert.Equal(next.ToString(), PlayerPrefs.GetString("FutureDate"));
	}
}
