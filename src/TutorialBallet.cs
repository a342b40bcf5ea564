/*
 * Runs a scripted first-play tutorial and destroys itself when the tutorial is not on. It moves
 * through TutorialPhases with timed Invoke calls and coroutines: a welcome message, a floor-tap
 * instruction that Update checks for, then the stunt buttons. From there each press reported
 * through StuntButtonsClicked moves it on one phase, ending with the timer message and a 3-2-1
 * countdown. Each step logs Tutorial analytics events through TTCommon. At the end it marks the
 * tutorial as played, saves, and reloads the current scene.
 */
using UnityEngine;
using System.Collections;

public class TutorialBallet : MonoBehaviour {
	public static TutorialBallet instance;
	
	public GameObject tuturialButtonOnCover;
	public GameObject tuturialButtonOffCover;
	
	public Transform[] buttons;
	public GameObject welcomeMessage;
	public GameObject tapToContinueText;
	public GameObject tapOnFloorText;
	public GameObject goodJobText;
	public GameObject timerBox;
	public GameObject stuntHand;
	public GameObject sliderHand;
	public GameObject timeHand;
	public GameObject positionParticle;
	
	public GameObject messageTextObject;
	public UILabel messageText;
	TutorialPhases tutPhase;
	int tapCount = 0;
	int stuntbuttonClickedCount = 0;
	enum TutorialPhases
	{
		WelcomeScreen,
		TapToMoveInstruction,
		PerformSimpleMoves,
		ShowScoreProgressBar,
		PerfromMovesWhileMoving,
		ShowTimer,
		EndTutorial
	}
	
	void Awake()
	{
		instance = this;
	}
	
	// Use this for initialization
	void Start () 
	{
		// The tutorial turns on automatically only in theme 0 before it has been played;
		// isTutorialOn may also already be true.
		if(Game.currentThemeIndex == 0 && Game.isTutorialPlayed == 0)
		{
			Game.isTutorialOn = true;
		}
		
		if(Game.isTutorialOn == false)
		{
			tuturialButtonOffCover.SetActive(false);
			Destroy(gameObject);
			return;
		}
		
		positionParticle.SetActive(false);
		timeHand.SetActive(false);
		stuntHand.SetActive(false);
		sliderHand.SetActive(false);
		
		tuturialButtonOnCover.SetActive(false);
		tuturialButtonOffCover.SetActive(true);
		
		// Gameplay taps stay blocked until HideWelcomeMessage turns them back on.
		TapInputScript.instance.shouldTakeInput = false;
		// Scaling to zero hides the two stunt buttons; HideGoodJobText sets them back to full
		// size.
		buttons[0].localScale = Vector3.zero;
		buttons[1].localScale = Vector3.zero;
		welcomeMessage.SetActive(false);
		tapToContinueText.SetActive(false);
		tapOnFloorText.SetActive(false);
		goodJobText.SetActive(false);
		timerBox.SetActive(false);
		messageText.text = string.Empty;
		Invoke("ShowWelcomeMessage",1);
	}
	
	internal void ShowWelcomeMessage ()
	{
		SoundFxManager.instance.tutorialTextChangeSound.Play();
		welcomeMessage.SetActive(true);
		tapToContinueText.SetActive(true);
		tutPhase = TutorialPhases.WelcomeScreen;
		
		TTCommon.LogEvent ("Tutorial", false,"Step","STARTED_0");
	}

	public void HideWelcomeMessage ()
	{
		TapInputScript.instance.shouldTakeInput = true;
		welcomeMessage.SetActive(false);
		tapToContinueText.SetActive(false);
		Invoke("ShowTapToMoveInstruction",1);
	}

	internal void ShowTapToMoveInstruction ()
	{
		positionParticle.SetActive(true);
		SoundFxManager.instance.tutorialTextChangeSound.Play();
		tapOnFloorText.SetActive(true);
		tutPhase = TutorialPhases.TapToMoveInstruction;	
		
		// Event 'COMPLETED_0'
		TTCommon.LogEvent ("Tutorial", false,"Step","COMPLETED_0");	
		// Event 'STARTED_1'
		TTCommon.LogEvent ("Tutorial", false,"Step","STARTED_1");
	}

	// Update is called once per frame
	void Update () 
	{
		// Only a tap while the floor text is shown in the TapToMoveInstruction phase counts, and
		// only the first one acts, because tapCount is never reset.
		if(Input.GetMouseButtonDown(0) && tapOnFloorText.activeSelf == true && tutPhase == TutorialPhases.TapToMoveInstruction)
		{
			tapCount++;
			if(tapCount == 1)
			{
				positionParticle.SetActive(false);
				tapOnFloorText.SetActive(false);
				// "Good job" shows once the dancer has walked, and hides 2 seconds later.
				Invoke("ShowGoodJobText",2);
			}		
		}
	}

	void ShowGoodJobText ()
	{
		SoundFxManager.instance.tutorialTextChangeSound.Play();
		goodJobText.SetActive(true);
		Invoke("HideGoodJobText",2);
	}

	void HideGoodJobText ()
	{
		
		SoundFxManager.instance.tutorialTextChangeSound.Play();
		goodJobText.SetActive(false);
		messageText.text = "Tap on buttons to perform an action.";
		stuntHand.SetActive (true);
		tutPhase = TutorialPhases.PerformSimpleMoves;	
		
		// Event 'COMPLETED_1'
		TTCommon.LogEvent ("Tutorial", false,"Step","COMPLETED_1");	
		// Event 'STARTED_2'
		TTCommon.LogEvent ("Tutorial", false,"Step","STARTED_2");
		
		buttons[0].localScale = Vector3.one;
		buttons[1].localScale = Vector3.one;
	}

	IEnumerator ShowProgressBarsWithMessage ()
	{
		tutPhase = TutorialPhases.ShowScoreProgressBar;	
		
		// Event 'COMPLETED_2'
		TTCommon.LogEvent ("Tutorial", false,"Step","COMPLETED_2");	
		// Event 'STARTED_3'
		TTCommon.LogEvent ("Tutorial", false,"Step","STARTED_3");
		
		yield return new WaitForSeconds(2);
		SoundFxManager.instance.tutorialTextChangeSound.Play();
		stuntHand.SetActive(false);
		messageText.text = "Perform moves to get points!";
	}

	IEnumerator ShowPerformMovesWhileMoving ()
	{
		// can hide finger
		sliderHand.SetActive(false);

		tutPhase = TutorialPhases.PerfromMovesWhileMoving;	
		
		// Event 'COMPLETED_3'
		TTCommon.LogEvent ("Tutorial", false,"Step","COMPLETED_3");	
		// Event 'STARTED_4'
		TTCommon.LogEvent ("Tutorial", false,"Step","STARTED_4");

		yield return new WaitForSeconds(1);

		yield return new WaitForSeconds(1);
	}

	/// <summary>
	/// The counter goes back to 0 each time it reaches 1, so one press moves one phase: the first
	/// press in PerformSimpleMoves goes to ShowScoreProgressBar, the next to
	/// PerfromMovesWhileMoving, and the next to ShowTimer. Presses in any other phase are ignored.
	/// Each press logs its own event pair as well as the pair its coroutine logs.
	/// </summary>
	internal void StuntButtonsClicked ()
	{
		if(tutPhase == TutorialPhases.PerformSimpleMoves)
		{
			stuntbuttonClickedCount ++;
			if(stuntbuttonClickedCount == 1)
			{
				StartCoroutine(ShowProgressBarsWithMessage());
				tutPhase = TutorialPhases.ShowScoreProgressBar;
				
				// Event 'COMPLETED_4'
				TTCommon.LogEvent ("Tutorial", false,"Step","COMPLETED_4");	
				// Event 'STARTED_5'
				TTCommon.LogEvent ("Tutorial", false,"Step","STARTED_5");
				
				stuntbuttonClickedCount = 0;
			}
		}
		else if(tutPhase == TutorialPhases.ShowScoreProgressBar)
		{
			stuntbuttonClickedCount ++;
			if(stuntbuttonClickedCount == 1)
			{
				StartCoroutine(ShowPerformMovesWhileMoving());
				tutPhase = TutorialPhases.PerfromMovesWhileMoving;

				// Event 'COMPLETED_5'
				TTCommon.LogEvent ("Tutorial", false,"Step","COMPLETED_5");	
				// Event 'STARTED_6'
				TTCommon.LogEvent ("Tutorial", false,"Step","STARTED_6");
				
				stuntbuttonClickedCount = 0;
			}
		}
		else if(tutPhase == TutorialPhases.PerfromMovesWhileMoving)
		{
			stuntbuttonClickedCount ++;
			if(stuntbuttonClickedCount == 1)
			{
				StartCoroutine(ShowTimerMessage());
				tutPhase = TutorialPhases.ShowTimer;

				// Event 'COMPLETED_6'
				TTCommon.LogEvent ("Tutorial", false,"Step","COMPLETED_6");	
				// Event 'STARTED_7'
				TTCommon.LogEvent ("Tutorial", false,"Step","STARTED_7");
				
				stuntbuttonClickedCount = 0;
			}
		}
	}

	/// <summary>
	/// The sequence takes about twelve seconds: a 1-second wait, the timer text for 3 seconds, a
	/// blank for 2, "Good Luck!" for 2, then the countdown at one number per second.
	/// </summary>
	IEnumerator ShowTimerMessage ()
	{
		yield return new WaitForSeconds(1);
		messageText.text = "Good";

		timerBox.SetActive(true);
		SoundFxManager.instance.tutorialTextChangeSound.Play();
		timeHand.SetActive(true);
		messageText.text = "The timer shows how long you have.";
		yield return new WaitForSeconds(3);
		messageText.text = string.Empty;
		yield return new WaitForSeconds(2);
		SoundFxManager.instance.tutorialTextChangeSound.Play();
		messageText.text = "Good Luck!";
		yield return new WaitForSeconds(2);
		// The label is moved and enlarged for the countdown, and its font shrinks with each number
		// (140, 120, 100).
		messageTextObject.transform.localPosition = new Vector3(0,80,0);
		messageText.height = 250;
		messageText.fontSize = 140;
		messageText.color = Color.red;
		
		messageText.text = "3";
		yield return new WaitForSeconds(1);
		messageText.fontSize = 120;
		messageText.text = "2";
		yield return new WaitForSeconds(1);
		messageText.fontSize = 100;
		messageText.text = "1";
		yield return new WaitForSeconds(1);
		
		timeHand.SetActive(false);
		
		TutorialEnds();
	}

	void TutorialEnds ()
	{
		Game.isTutorialPlayed = 1;
		Game.isTutorialOn = false;
		// The save is written only if Game has already been loaded or reset.
		Game.SaveGameSettings();
		
		tutPhase = TutorialPhases.EndTutorial;
		
		// Event 'COMPLETED_7'
		TTCommon.LogEvent ("Tutorial", false,"Step","COMPLETED_7");	
		
		// After the reload, isTutorialPlayed is 1 and isTutorialOn is false, so Start in the new
		// scene destroys the tutorial.
		Application.LoadLevel(Application.loadedLevel);
	}
}
