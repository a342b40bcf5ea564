/*
 * Moves the dancer to tapped floor points and runs the idle penalty timer. OnScreenTapped clamps
 * the tap to the stage, sets a target and facing, and switches to Moving. Update then walks there
 * and, on arrival, goes Idle, restarts the repeating PlayerIsIdle call and turns the dancer to
 * face front. PlayerIsIdle charges BalletScoreManager's idle penalty, and moves, stops and the
 * act's end cancel or restart that repeat.
 */
using UnityEngine;

public class PlayerMovementScript : MonoBehaviour {
    public static PlayerMovementScript instance;
    public float speed = 20.0f;
    float angularSpeed = 5.0f;
    float idleTimeOut = 1f;

    internal PlayerState playerState;
    Transform myTransform;
    public bool canRotate;

    public Vector3 targetPostion;
    Quaternion targetRotation;

    void Awake()
    {
        instance = this;
    }

    // Use this for initialization
    void Start()
    {
        myTransform = transform;
        // Starting at the current position means Update has nothing to walk toward until the first
        // tap.
        targetPostion = myTransform.position;
        targetRotation = myTransform.rotation;//initialize with zero pos and zero rot
        playerState = PlayerState.Idle;

        // The first idle penalty comes after 3 seconds, then one every idleTimeOut seconds.
        InvokeRepeating("PlayerIsIdle", 3f, idleTimeOut);
    }

    // Update is called once per frame
    void Update()
    {
        if (Game.gameState == Game.GameState.Finish) {
            return;
        }
        
        if (playerState == PlayerState.Moving) {            
            // With speed 20 the dancer covers 20 * 0.3 = 6 units per second; MoveTowards lands
            // exactly on the target once within a step, so the exact Equals check below succeeds.
            myTransform.position = Vector3.MoveTowards(myTransform.position, targetPostion, Time.deltaTime * speed * 0.3f);

            if (myTransform.position.Equals(targetPostion)) {
                // Cancelled first so a penalty already running from a move is not doubled.
                CancelInvoke("PlayerIsIdle");
                InvokeRepeating("PlayerIsIdle", 1f, idleTimeOut);
                playerState = PlayerState.Idle;

                // If the walk is still the current clip, no dance was played on the way, so the
                // dancer turns front at once; otherwise the turn waits for the dance clip's
                // length.
                if (PlayerAnimationScript.instance.currentAnimation == PlayerAnimationScript.instance.walkAnimation)//not dancing
                    ResetPlayerRotation();
                else//was performing move
                    Invoke("ResetPlayerRotation", PlayerAnimationScript.instance.DanceClipTime);

                PlayerAnimationScript.instance.IdleAnimation();
            }
        }
		
		// canRotate gates all turning, both toward a tap and back to the front.
		if (canRotate) {			
			myTransform.rotation = Quaternion.Slerp (myTransform.rotation, targetRotation, Time.deltaTime * angularSpeed);
		}
    }

    internal void OnScreenTapped(Vector3 tappedPositionInWorld) {
        // Taps while paused are ignored.
        if (Time.timeScale == 0f)
            return;

        CancelInvoke("PlayerIsIdle");
        // A new walk drops the turn to the front still pending from a finished move.
        CancelInvoke("ResetPlayerRotation");

		// Clamped to x -13..13 and z -8..7, so a tap at (20, 0, -10) becomes a target of (13, y,
		// -8).
		tappedPositionInWorld.z = Mathf.Clamp (tappedPositionInWorld.z, -8f, 7f);
		tappedPositionInWorld.x = Mathf.Clamp (tappedPositionInWorld.x, -13f, 13f);

        targetPostion = tappedPositionInWorld;
        // Keeps the dancer's own height so the walk stays level.
        targetPostion.y = myTransform.position.y;

        Vector3 moveDirection = targetPostion - transform.position;
        moveDirection.y = 0;

        targetRotation = Quaternion.LookRotation(moveDirection);
        playerState = PlayerState.Moving;

        PlayerAnimationScript.instance.WalkAnimation();

        Instantiate(GamePrefabs.instance.oneShotSparkParticle, tappedPositionInWorld, Quaternion.identity);

        SoundFxManager.instance.floorTapSound.Play();
    }

    internal void StopPlayer()
    {
        playerState = PlayerState.Idle;
        CancelInvoke("PlayerIsIdle");
        InvokeRepeating("PlayerIsIdle", 1f, idleTimeOut);

        PlayerAnimationScript.instance.IdleAnimation();
    }

    internal void ActFinished()
    {
        // Update has no case for Stopped, and the target is reset to the current spot, so the
        // dancer stays put and no more idle penalties are charged.
        playerState = PlayerState.Stopped;
        targetPostion = myTransform.position;
        CancelInvoke("PlayerIsIdle");

        PlayerAnimationScript.instance.IdleAnimation();
    }

    void PlayerIsIdle()
    {
        BalletScoreManager.instance.IdlePenaltyScore();
    }    

    void ResetPlayerRotation() {
        // -180 degrees about Y is the same facing the dancer is spawned with at 180.
        targetRotation = Quaternion.Euler(0, -180f, 0);
    }

    public enum PlayerState
    {
        Idle, Moving, Fallen, Stopped
    }
}
