using UnityEngine;

/// <summary>
/// Counts boots and shows the rate popup every third one until the player rates.
/// </summary>
public class RateItHandler : MonoBehaviour {
	public static RateItHandler instance;

	public static int neverShowPopup = 0;
	public static int bootupCount = 0;

	public GameObject ratePopup;

	void Awake () {
		instance = this;
		neverShowPopup = PlayerPrefs.GetInt("Never Show Popup", neverShowPopup);
		bootupCount = PlayerPrefs.GetInt("Bootup Count", bootupCount);
	}

	internal void RateUsBootupCount () {
		bootupCount++;
		PlayerPrefs.SetInt("Bootup Count", bootupCount);
		if (neverShowPopup == 0 && bootupCount % 3 == 0) {
			ratePopup.SetActive(true);
		}
	}
}
