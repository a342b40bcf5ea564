using UnityEngine;

public class MainMenuPlayerModel : MonoBehaviour {

	public Animation anim;
	
	public MainMenuPlayerModel () {}

	// Use this for initialization
	void Start () {
		// Starts after 1 second and repeats every 2 seconds.
		InvokeRepeating("PlayAnim",1,2);
	}
	
	void PlayAnim(){
		anim.Play("Spin02");
	} 
}
