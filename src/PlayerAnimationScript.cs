/*
 * Plays the dancer's legacy Animation clips and tracks which one is current. Start loops idle and
 * walk, slows every clip to 0.8 speed and puts the twelve dance clips on layer 3, so a dance plays
 * over the walk or idle. isPerformingMove is shared with BalletScoreManager, which sets it while a
 * move scores and clears it once the clip's length has passed. currentAnimation feeds
 * DanceClipTime and PlayerMovementScript's choice of when to turn the dancer to the front.
 */
using UnityEngine;

public class PlayerAnimationScript : MonoBehaviour {
    public static PlayerAnimationScript instance;
    float animationSpeed = 0.8f;
    internal string currentAnimation;
    internal bool isPerformingMove;

    internal string spinAnimation1 = "Spin01";
    internal string spinAnimation2 = "Spin02";
    internal string spinAnimation3 = "Spin03";

    internal string extendAnimation1 = "Extend01";
    internal string extendAnimation2 = "Extend02";
    internal string extendAnimation3 = "Extend03";

    internal string jumpAnimation1 = "Jump01";
    internal string jumpAnimation2 = "Jump02";
    internal string jumpAnimation3 = "Jump03";

    internal string moveAnimation1 = "Move01";
    internal string moveAnimation2 = "Move02";
    internal string moveAnimation3 = "Move03";

    internal string walkAnimation = "Walk";
    internal string idleAnimation = "Idle";

    void Awake()
    {
        instance = this;
    }

    // Use this for initialization
    void Start () {
        // Every name set above must match a clip on the Animation component, since each line
        // indexes it directly.
        GetComponent<Animation>()[idleAnimation].wrapMode = WrapMode.Loop;
        GetComponent<Animation>()[idleAnimation].speed = animationSpeed;
        PlayAnimation(idleAnimation);
        
        GetComponent<Animation>()[walkAnimation].wrapMode = WrapMode.Loop;
        GetComponent<Animation>()[walkAnimation].speed = animationSpeed;

        // Layer 3 lifts the dance clips above the looping idle and walk, which stay on the default
        // layer and keep running underneath.
        GetComponent<Animation>()[spinAnimation1].layer = 3;
        GetComponent<Animation>()[spinAnimation2].layer = 3;
        GetComponent<Animation>()[spinAnimation3].layer = 3;

        GetComponent<Animation>()[extendAnimation1].layer = 3;
        GetComponent<Animation>()[extendAnimation2].layer = 3;
        GetComponent<Animation>()[extendAnimation3].layer = 3;

        GetComponent<Animation>()[jumpAnimation1].layer = 3;
        GetComponent<Animation>()[jumpAnimation2].layer = 3;
        GetComponent<Animation>()[jumpAnimation3].layer = 3;

        GetComponent<Animation>()[moveAnimation1].layer = 3;
        GetComponent<Animation>()[moveAnimation2].layer = 3;
        GetComponent<Animation>()[moveAnimation3].layer = 3;

        // At 0.8 speed each clip plays longer than its length: a 2-second clip takes 2.5 seconds.
        GetComponent<Animation>()[spinAnimation1].speed = animationSpeed;
        GetComponent<Animation>()[spinAnimation2].speed = animationSpeed;
        GetComponent<Animation>()[spinAnimation3].speed = animationSpeed;

        GetComponent<Animation>()[extendAnimation1].speed = animationSpeed;
        GetComponent<Animation>()[extendAnimation2].speed = animationSpeed;
        GetComponent<Animation>()[extendAnimation3].speed = animationSpeed;

        GetComponent<Animation>()[jumpAnimation1].speed = animationSpeed;
        GetComponent<Animation>()[jumpAnimation2].speed = animationSpeed;
        GetComponent<Animation>()[jumpAnimation3].speed = animationSpeed;

        GetComponent<Animation>()[moveAnimation1].speed = animationSpeed;
        GetComponent<Animation>()[moveAnimation2].speed = animationSpeed;
        GetComponent<Animation>()[moveAnimation3].speed = animationSpeed;
    }

    internal void WalkAnimation() {
        PlayAnimation(walkAnimation);
    }

    internal void IdleAnimation() {
        PlayAnimation(idleAnimation);
    }

    internal void DanceMoves(string animName) {
        // A dance request while a move is still locked is dropped, and the tutorial hears only
        // about dances that actually start.
        if (isPerformingMove)
            return;

        PlayAnimation(animName);
        if (TutorialBallet.instance != null && Game.isTutorialOn)
            TutorialBallet.instance.StuntButtonsClicked();
    }

    void PlayAnimation(string animationName, int danceID) {
        currentAnimation = animationName;
        GetComponent<Animation>().Play(animationName);
    }

    /// <summary>
    /// Clip changes in this class go through here so currentAnimation names the last clip played.
    /// </summary>
    void PlayAnimation(string animationName) {
        currentAnimation = animationName;
        GetComponent<Animation>().Play(animationName);
    }

    /// <summary>
    /// Reads the clip's own length, not scaled by the 0.8 speed; it follows whichever clip played
    /// last, so once idle or walk replaces a dance it returns their length.
    /// </summary>
    internal float DanceClipTime {
        get {
            return GetComponent<Animation>()[currentAnimation].clip.length;
        }
    }
}
