/*
 * Starts the theme music that matches the act length and scales the background for wide screens.
 */
using UnityEngine;

public class EnvironmentScript : MonoBehaviour {
    AudioSource themeMusic30Sec, themeMusic60Sec;

    // Use this for initialization
    void Start () {
        themeMusic30Sec = GameObject.Find("Theme Music 30").GetComponent<AudioSource>();
        themeMusic60Sec = GameObject.Find("Theme Music 60").GetComponent<AudioSource>();

        // One track is unmuted: the 60-second one when the act lasts 60 seconds, the 30-second one
        // otherwise; with music off, both stay as they are.
        if (AudioSettingsNGUI.musicStatus == 1)
        {
            if (GameVariables.gamePlayDuration == 60) {
                themeMusic60Sec.mute = false;
            }
            else {
                themeMusic30Sec.mute = false;
            }
        }

        ApplyCameraAspect();
	}

    void ApplyCameraAspect()
    {
        float aspect = Camera.main.aspect;
        float bgScale = 1;
        // Screens 1.77 wide or more, such as 1920x1080 at about 1.78, get a 1.12 scale.
        if (aspect >= 1.77f)
        {
            bgScale = 1.12f;
        }

        transform.localScale = new Vector3(bgScale, bgScale, 1);
    }
}
