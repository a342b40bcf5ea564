/*
 * Static strings with the Chartboost and Flurry app IDs and signatures, plus a separate Chartboost
 * ID and signature pair for testing.
 */
using UnityEngine;

public class Constants : MonoBehaviour {
	public static string chartBoostID = "YOUR_CHARTBOOST_APP_ID";
	public static string chartBoostSignature = "YOUR_CHARTBOOST_APP_SIGNATURE";
	public static string flurryID = "YOUR_FLURRY_API_KEY";
	
	public static string cbIdTest = "YOUR_CHARTBOOST_TEST_APP_ID";
	public static string cbSigTest = "YOUR_CHARTBOOST_TEST_APP_SIGNATURE";
	
	
}
