/*
 * Runs the act's countdown and its on-screen mm:ss label. timeLeft starts at the configured act
 * length. StartUpdatingTime begins a once-per-second UpdateTime unless tutorial or endless mode is
 * on, and the tutorial variant starts it regardless. UpdateTime counts only while the game is
 * Playing, warns in the last ten seconds, and at zero calls BalletGameController.OnTimeOver.
 */
using UnityEngine;

public class BalletTimeManager : MonoBehaviour {
    public static BalletTimeManager instance;
    public UILabel timeLabel;
    internal int timeLeft;
    internal bool isUpdating;

    void Awake() {
        instance = this;
        timeLeft = GameVariables.gamePlayDuration;
    }

	// Use this for initialization
	void Start () {
        timeLabel.color = Color.white;
        // timeLeft is an int, so both divisions are integer; 90 seconds shows as 01:30.
        string minutes = (Mathf.Floor(timeLeft / 60)).ToString("00");
        string seconds = (Mathf.Floor(timeLeft % 60)).ToString("00");
        timeLabel.text = minutes + ":" + seconds;
	}

    internal void StartUpdatingTime()
    {
        if (!Game.isTutorialOn && !Game.isEndlessMode)
        {
            // Cancelling first keeps a second start from running two countdowns at once.
            CancelInvoke("UpdateTime");
            InvokeRepeating("UpdateTime", 1f, 1f);

            // Calling Start resets the label to white and the current time, undoing the red
            // warning colour when time is added back.
            Start();
            isUpdating = true;
        }
        else
        {
            StopUpdatingTime();//don't start timer
        }
    }

    internal void StartUpdatingTimeInTutorial()
    {
        CancelInvoke("UpdateTime");
        InvokeRepeating("UpdateTime", 1f, 1f);
        Start();
        isUpdating = true;
    }

    internal void StopUpdatingTime() {
        isUpdating = false;
        CancelInvoke("UpdateTime");
    }

    void UpdateTime()
    {
        // Pause and Finish freeze the count without cancelling the repeat, so counting picks up
        // where it stopped once play resumes.
        if(Game.gameState != Game.GameState.Playing)
            return;

        timeLeft--;

        if (timeLeft <= 0) {
            CancelInvoke("UpdateTime");
            timeLeft = 0;
            // Overwritten just below, which leaves 00:00 on the label.
            timeLabel.text = "00:" + timeLeft.ToString();
            //stop player movement
            BalletGameController.instance.OnTimeOver();
        }

        string minutes = (Mathf.Floor(timeLeft / 60)).ToString("00");
        string seconds = (Mathf.Floor(timeLeft % 60)).ToString("00");
        timeLabel.text = minutes + ":" + seconds;

        // At 10 seconds the label turns red with a bell, at 5 another bell rings, and every other
        // second under 10 gives a smaller tick pulse.
        if (timeLeft == 10)
        {
            timeLabel.color = Color.red;

            SoundFxManager.instance.warningBellSound.Play();
            iTween.PunchScale(timeLabel.gameObject, new Vector3(0.2f, 0.2f, 0.2f), 0.5f);
        }

        else if (timeLeft == 5)
        {
            SoundFxManager.instance.warningBellSound.Play();
            iTween.PunchScale(timeLabel.gameObject, new Vector3(0.2f, 0.2f, 0.2f), 0.5f);
        }

        else if (timeLeft < 10)
        {
            SoundFxManager.instance.clockTickSound.Play();
            iTween.PunchScale(timeLabel.gameObject, new Vector3(0.1f, 0.1f, 0.1f), 0.5f);
        }

    }
}
