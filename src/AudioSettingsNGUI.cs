/*
 * Keeps the mute settings for sound effects and music as two static flags, where 0 means off and 1
 * means on, loads them from PlayerPrefs in Start and saves one back on each toggle. Start collects
 * the AudioSources on objects tagged "Music" and applies both flags through
 * SetInitialSoundSettings. SetSoundSettings mutes every source that has a clip and turns
 * UIPlaySound components off when sound is off. The click handlers flip a flag, apply the muting
 * again, save it, and refresh the toggles and labels.
 */
using UnityEngine;

public class AudioSettingsNGUI : MonoBehaviour {
	public static AudioSettingsNGUI instance;

	public static int soundStatus = 1;

	public static int musicStatus = 1;

	public UIToggle soundButton;

	public UILabel soundText;

	public UIToggle musicButton;

	public UILabel musicText;

	
	AudioSource[] musics;

	void Awake () {
		instance = this;
	}
	
	void Start () 
	{
		
		soundStatus = PlayerPrefs.GetInt("Sound Status", soundStatus);
		musicStatus = PlayerPrefs.GetInt("Music Status", musicStatus);
		
		GameObject[] objs = GameObject.FindGameObjectsWithTag ("Music");
		musics = new AudioSource[objs.Length];
		for (int i = 0; i < objs.Length; i++) 
		{
			musics[i] = objs[i].GetComponent<AudioSource>();
			// Muted at once; SetInitialSoundSettings just below unmutes them if the loaded music
			// status is 1.
			musics[i].mute = true;
		}
		
		SetInitialSoundSettings();
		// The toggles and labels are refreshed through a 0.01-second Invoke rather than directly
		// inside Start.
		Invoke("SetButtonStates", 0.01f);
	}
	
	void SetButtonStates ()
	{
		SetButtonTexts();
		
		if(soundButton != null)
		{
			// A checked toggle means off: status 0 sets value to true, and status 1 sets it to
			// false.
			soundButton.value = soundStatus == 0 ? true : false;
		}
		if(musicButton != null)
		{
			musicButton.value = musicStatus == 0 ? true : false;
		}
	}
	
	/// <summary>
	/// Order matters here: SetSoundSettings mutes or unmutes every source that has a clip, music
	/// included, so the loop afterwards sets the music back from musicStatus; with sound 0 and
	/// music 1 the music is first muted and then unmuted.
	/// </summary>
	void SetInitialSoundSettings()
	{
		// Setting the sound status
		SetSoundSettings();
		// Setting the music status
		for (int i = 0; i < musics.Length; i++) 
		{
			musics[i].mute = musicStatus == 0 ? true : false;
		}
	}

	public void MusicONOFFButtonClicked ()
	{
		// Flips 1 to 0 and any other value to 1.
		musicStatus = musicStatus == 1 ? 0 : 1;
		for (int i = 0; i < musics.Length; i++) 
		{
			if(musicStatus == 0)
			{
				musics[i].mute = true;
			}
			else
			{
				musics[i].mute = false;
			}
		}
		SetButtonStates();
		
		// Saving the sound status
		PlayerPrefs.SetInt("Music Status", musicStatus);
	}

	public void SoundONOFFButtonClicked ()
	{
		soundStatus = soundStatus == 1 ? 0 : 1;
		SetSoundSettings();
		// SetSoundSettings muted the music too; it is set back to the music status, and
		// Game.soundStatus follows the sound status, which it saves under the same key.
		Game.soundStatus = soundStatus;
		for (int i = 0; i < musics.Length; i++) 
		{
			if(musicStatus == 0)
			{
				musics[i].mute = true;
			}
			else
			{
				musics[i].mute = false;
			}
		}
		
		// Saving the sound status
		PlayerPrefs.SetInt("Sound Status", soundStatus);
		
		SetButtonStates();
		SoundFxManager.instance.buttonTapSound.Play();
	}
	/// <summary>
	/// Inverts both flags, each through its own handler; the sound handler also plays the tap
	/// sound.
	/// </summary>
	public void SoundButtonClicked ()
	{
		SoundONOFFButtonClicked();
		MusicONOFFButtonClicked();
	}

	public static void SetSoundSettings ()
	{
		// Setting the game sound
		AudioSource[] sounds = (AudioSource[])GameObject.FindObjectsOfType(typeof(AudioSource));
		for (int i = 0; i < sounds.Length; i++) 
		{
			// Sources with no clip are left as they are.
			if(!sounds[i].clip)
				continue;
			if(soundStatus == 0)
			{
				sounds[i].mute = true;
			}
			else
			{
				sounds[i].mute = false;
			}
		}
		
		// Setting the sound of the UI Buttons
		UIPlaySound[] playSounds = (UIPlaySound[])GameObject.FindObjectsOfType (typeof(UIPlaySound));
		for (int i = 0; i < playSounds.Length; i++) 
		{
			if(soundStatus == 0)
			{
				playSounds[i].enabled = false;
			}
			else
			{
				playSounds[i].enabled = true;
			}
		}
	}

	void SetButtonTexts ()
	{
		if(soundText != null)
		{
			soundText.text = soundStatus == 0 ? "Sound Off" : "Sound On";
		}
		if(musicText != null)
		{
			musicText.text = musicStatus == 0 ? "Music Off" : "Music On";
		}
	}
}
