/*
 * Offers a rewarded video to add time after a failed act, with a four-second countdown shown by a
 * shader cutoff. Opening resets the countdown and subscribes to the reward event. A watched video
 * sets 15 seconds and restarts play, while Back or the countdown running out goes to the result
 * screen.
 */
using UnityEngine;
using TabTale.Plugins.PSDK;

public class WatchVideoScreen : MonoBehaviour {

    public static WatchVideoScreen instance;

    [SerializeField]
    private Renderer radialGradientWhite;
    private float t;
    private bool pause;
    private float duration = 4;

    void Awake()
    {
        if (instance == null)
            instance = this;
    }

    void OnEnable()
    {
        t = 0;
        pause = false;
        TTCommon.LogEvent("Impressions_With_RV_Available", false, "RV", "Add_More_Time");
        // Subscribed only while enabled and removed in OnDisable, so a reward counts only while
        // the offer is showing.
        TTCommon.onRewardedVideoWatched += OnSuccessfulVideoWatched;
    }

    void OnDisable()
    {
        TTCommon.onRewardedVideoWatched -= OnSuccessfulVideoWatched;
    }

    void OnDestroy()
    {
        instance = null;
    }

    void Update()
    {
        if (!pause)
        {
            // t reaches 1 after duration seconds; halfway, at 2 seconds, the cutoff is about 0.5.
            t += (Time.deltaTime / duration);
            radialGradientWhite.material.SetFloat("_Cutoff", Mathf.Lerp(0.0010f, 1, t));
            if (t >= 1)
                OnBackButtonClicked();
        }
    }

    public void OnBackButtonClicked()
    {
        gameObject.SetActive(false);
        GameplayUIController.instance.Invoke("ShowFinalResultScreen", 1f);
        SoundFxManager.instance.buttonTapSound.Play();
    }

    public void ButtonWatchVideo()
    {
        TTCommon.LogEvent("Available_Clicks", false, "RV", "Add_More_Time");
        SoundFxManager.instance.buttonTapSound.Play();
        // Stops the countdown so the offer does not close itself while the video plays.
        pause = true;
        TTCommon.Instance.ShowRewardedVideo();
    }

    public void OnSuccessfulVideoWatched()
    {
        TTCommon.LogEvent("Video_Completed", false, "RV", "Add_More_Time");
        // Both restarts wait 1 second; StartUpdatingTime also resets the label to white and 00:15,
        // and its first tick comes a second later, after StartGame has set Playing.
        BalletTimeManager.instance.timeLeft = 15;
        BalletTimeManager.instance.Invoke("StartUpdatingTime", 1f);//resume timer after 1 seconds
        BalletGameController.instance.Invoke("StartGame", 1f);
        gameObject.SetActive(false);
        
    }
}
