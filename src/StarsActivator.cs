/*
 * Fills a star's progress bar on the result screen once its scale-in tween ends. Start hooks the
 * TweenScale finish event, which sets animateProgressBar, and Update then moves the bar toward
 * full.
 */
using UnityEngine;

public class StarsActivator : MonoBehaviour {
    public GameObject[] stars;
    public UILabel scoreLabel;
    public UIProgressBar starBar;
    public bool animateProgressBar;

    // Use this for initialization
    void Start() {
        starBar = gameObject.GetComponent<UIProgressBar>();
        EventDelegate.Add(gameObject.GetComponent<TweenScale>().onFinished, ActivateProgressBarAnimation);
    }

    internal void EnableStar()
    {
        gameObject.SetActive(true);    
        Debug.Log("Enavle star");
    }

    void ActivateProgressBarAnimation()
    {
        animateProgressBar = true;
    }

    void OnFinishedProgressAnimation() {
        animateProgressBar = false;    
    }

    // Update is called once per frame
    void Update() {
        //progress bar animation
        if (animateProgressBar)
        {
            // A step of 1 per second fills an empty bar in one second, and the bar then stays at
            // 1.
            starBar.value = Mathf.MoveTowards(starBar.value, 1, Time.deltaTime * 1);
        }
    }
}
