/*
 * Static tuning values: the store link, play duration, move point values, the maximum score for
 * each stage, the slider levels for each medal, and the messages shown when an act is passed or
 * failed.
 */
using UnityEngine;

public class GameVariables : MonoBehaviour {
	
	public static string storeURL = "https://play.google.com/store/apps/details?id=com.selterex.ballet";
	public static int gamePlayDuration = 30;
	public static float lockedMovePoint = 2f;
	public static float unlockedMovePoint = 0.4f;
	/// <summary>
	/// Nine entries, one for each stage name in Game.balletNames.
	/// </summary>
	public static int[] maxScoreInStages =
	{
		5,
		10,
		13,
		30,
		35,
		50,
		60,
		70,
		13
	};
	
	/// <summary>
	/// Slider levels that rise from bronze to gold, with gold at 1.0.
	/// </summary>
	public static float sliderValueToGetBronze = 0.38f;
	public static float sliderValueToGetSilver = 0.7f;
	public static float sliderValueToGetGold = 1.0f;

	public static string[] actPassMessages = new string[]
	{"You Did It!",
	"Great Job!",
	"Wonderful Performance!",
	"Amazing!"
		};

	public static string[] actFailMessages = new string[]
	{"You were so close!",
		"Try again!",
		"That was not good!",
		"The judges were not impressed!"
	};
	
}
