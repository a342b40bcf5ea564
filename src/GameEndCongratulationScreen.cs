/*
 * Shows a congratulation popup that scales in with a sound on start, and destroys its own object
 * when the close button is pressed.
 */
using UnityEngine;

public class GameEndCongratulationScreen : MonoBehaviour {

    private TweenScale tweenScaleComponent;

    public GameEndCongratulationScreen () {}

    void Start(){
        tweenScaleComponent = gameObject.GetComponent<TweenScale>() ;
        tweenScaleComponent.PlayForward();
        SoundFxManager.instance.whosSound.Play();
	}

	public void CloseButtonClicked(){
		//Button sound
		SoundFxManager.instance.buttonSound1.Play();
		GameObject.Destroy(gameObject);
	}
}
