using UnityEngine;

/// <summary>
/// Holds the scene's sound effects so every script plays them through one place.
/// </summary>
public class SoundFxManager : MonoBehaviour {
	public static SoundFxManager instance;

	public AudioSource buttonTapSound, buttonSound1, whosSound, floorTapSound;
	public AudioSource levelClearSound, levelFailSound, starEnterSound;
	public AudioSource warningBellSound, clockTickSound, tutorialTextChangeSound;
	/// <summary>One a dancer, indexed like Game.playerNames.</summary>
	public AudioSource[] ballerinaSelectSounds;
	/// <summary>One a star on the result screen.</summary>
	public AudioSource[] starFillingSounds;

	void Awake () {
		instance = this;
	}
}
