/*
 * Scores dance moves during an act and drives the score bar and star rewards. ComputeScore adds
 * points for each move, locks out further moves until the current dance clip's length has passed,
 * and awards stars when the total crosses the thresholds from BalletGameController. While the
 * dancer stands still, PlayerMovementScript repeatedly calls IdlePenaltyScore, which subtracts
 * points but never below the last star threshold reached. FinishMove releases the lock and
 * restarts that penalty after each move.
 */
using UnityEngine;

public class BalletScoreManager : MonoBehaviour {
    public static BalletScoreManager instance;
    /// <summary>
    /// Floor for idle penalties: zero until bronze is reached, then the highest threshold crossed,
    /// so idling cannot lose an earned star.
    /// </summary>
    private float minScore;
       
    /// <summary>
    /// One flag per move button, sized to 12 in Start; a button ID outside 0-11 would throw in
    /// ComputeScore.
    /// </summary>
    public bool[] movePerformed;
    private float uniqueMoveBonus = 0.5f;

    public UIProgressBar scorebar;
    public float currentActScore;
    public int starsEarned;
    private bool bronzeEffectShown, silverEffectShown, goldEffectShown;

    public GameObject star1, star2, star3;
    public ParticleEmitter starParticle1, starParticle2, starParticle3;

	void Awake() {
        instance = this;
    }

	// Use this for initialization
	void Start () {
        star1.SetActive(false);
        star2.SetActive(false);
        star3.SetActive(false);

        starParticle1.emit = false;
        starParticle2.emit = false;
        starParticle3.emit = false;

        movePerformed = new bool[12];
        scorebar.value = 0f;
	}

    internal void ComputeScore(int buttonID, float moveScore, PlayerMovementScript.PlayerState pState) {
        bool isPlayerMoving = (pState == PlayerMovementScript.PlayerState.Moving);
        // Ignored after the act ends or while a move is still playing, so repeated taps cannot
        // stack scores.
        if (Game.gameState == Game.GameState.Finish || PlayerAnimationScript.instance.isPerformingMove)
        {
            return;
        }
        PlayerAnimationScript.instance.isPerformingMove = true;
        PlayerMovementScript.instance.CancelInvoke("PlayerIsIdle");//moving or performing move cancel idle action

        float tapFloorMovementBonus = isPlayerMoving ? 0.1f : 0;//bonus for moving to tapped position     

        // Example: a move worth 1, made while walking, on a button not used before, adds 1 + 0.1 +
        // 0.5 = 1.6; the same move repeated while standing adds 1.
        currentActScore += (moveScore + tapFloorMovementBonus);
        if (!movePerformed[buttonID]) {
            currentActScore += uniqueMoveBonus;
            movePerformed[buttonID] = true;            
        }

        // Calculate the percent of score so far
        scorebar.value = currentActScore / BalletGameController.instance.maxScoreInCurrentAct;

        // The three checks are independent, so one large move can cross several thresholds in a
        // single call; each star's effect plays once, and starsEarned ends at the highest star
        // reached.
        if (currentActScore >= BalletGameController.instance.scoreToGetBronze && !bronzeEffectShown)
        {
            minScore = BalletGameController.instance.scoreToGetBronze;
            bronzeEffectShown = true;
            starParticle1.emit = true;
            star1.SetActive(true);
            SoundFxManager.instance.starEnterSound.Play();
            SoundFxManager.instance.levelClearSound.PlayDelayed(0.5f);
            starsEarned = 1;
        }
        if (currentActScore >= BalletGameController.instance.scoreToGetSilver && !silverEffectShown)
        {
            minScore = BalletGameController.instance.scoreToGetSilver;
            silverEffectShown = true;
            starParticle2.emit = true;
            star2.SetActive(true);
            SoundFxManager.instance.starEnterSound.Play();
            SoundFxManager.instance.levelClearSound.PlayDelayed(0.5f);
            starsEarned = 2;
        }
        if (currentActScore >= BalletGameController.instance.scoreToGetGold && !goldEffectShown)
        {
            minScore = BalletGameController.instance.scoreToGetGold;
            goldEffectShown = true;
            starParticle3.emit = true;
            star3.SetActive(true);
            SoundFxManager.instance.starEnterSound.Play();
            SoundFxManager.instance.levelClearSound.PlayDelayed(0.5f);
            starsEarned = 3;
        }         

        // The lock set above is released in FinishMove after the length of the clip
        // PlayerAnimationScript last recorded.
        Invoke("FinishMove", PlayerAnimationScript.instance.DanceClipTime);
    }

    internal void IdlePenaltyScore() {
        if (Game.gameState != Game.GameState.Playing || Game.isTutorialOn)
        {
            return;
        }
        // Each call costs 0.2; with minScore at a bronze threshold of 24, a score of 24.1 drops to
        // 24, not 23.9.
        currentActScore -= 0.2f;
        currentActScore = Mathf.Max(minScore, currentActScore);

        // The bar is refreshed here too, because a penalty changes the score without a move.
        scorebar.value = currentActScore / BalletGameController.instance.maxScoreInCurrentAct;
    }

    void FinishMove()
    {
        // Releases the lock so ComputeScore and DanceMoves accept the next move.
        PlayerAnimationScript.instance.isPerformingMove = false;
        // Every second without a new move costs idle points; a penalty the end of a walk already
        // started is replaced, not doubled.
        PlayerMovementScript.instance.CancelInvoke("PlayerIsIdle");
        PlayerMovementScript.instance.InvokeRepeating("PlayerIsIdle", 1f, 1f);//player is idle every 1 second
    }
}
