/*
 * Handles a left click or tap each frame unless shouldTakeInput is false. In the Start state it
 * starts the game and the timer. While Playing it hides the act text and casts a ray from the main
 * camera up to 1000 units, and passes the hit point to PlayerMovementScript when the ray hits a
 * collider tagged "Floor".
 */
using UnityEngine;


public class TapInputScript : MonoBehaviour {
	public static TapInputScript instance;
	Ray ray;
	RaycastHit rayHit;
	public bool shouldTakeInput = true;

	// Use this for initialization
	void Awake () {
		instance = this;
	}
	void Start () {

	}	
	// Update is called once per frame
	void Update () {
		if(shouldTakeInput == false)
			return;
		if(Input.GetMouseButtonDown(0))
		{ 
			if(Game.gameState == Game.GameState.Start)
			{
				BalletGameController.instance.StartGame();
				BalletTimeManager.instance.StartUpdatingTime();
			}
			// This is a separate if, not an else, so whether the tap that starts the game also
			// moves the dancer depends on the state StartGame leaves behind.
			if(Game.gameState == Game.GameState.Playing)
			{
				BalletGameplayScreen.instance.actText.gameObject.SetActive(false);
				ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				if(Physics.Raycast(ray,out rayHit, 1000) && rayHit.collider.CompareTag("Floor"))
				{
					PlayerMovementScript.instance.OnScreenTapped(rayHit.point);
				}
			}
		}
	}
}
