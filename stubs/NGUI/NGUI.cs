// Replacement for the NGUI widgets, tweens and button messages that the game uses, written from
// the scripts' calls. Widgets hold their values; tweens move them over real time (NGUI's tweens
// ignore the time scale) and then run their onFinished delegates.
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public int depth, width = 100, height = 100;
	public void MakePixelPerfect() {}
}

public class UILabel : UIWidget
{
	public string text = "";
	public int fontSize = 20;
}

public class UISprite : UIWidget
{
	public string spriteName;
}

public class UITexture : UIWidget
{
	public Texture mainTexture;
}

public class UIProgressBar : MonoBehaviour
{
	float current;
	public float value { get { return current; } set { current = Mathf.Clamp01(value); } }
}

public class UISlider : UIProgressBar {}

public class UIToggle : MonoBehaviour
{
	public bool value;
}

public class UIPlaySound : MonoBehaviour {}

/// <summary>Sends its message to the target when the button is clicked, passing the button.</summary>
public class UIButtonMessage : MonoBehaviour
{
	public GameObject target;
	public string functionName;

	void OnClick() { (target ? target : gameObject).SendMessage(functionName, gameObject); }
}

public class EventDelegate
{
	public delegate void Callback();
	readonly Callback callback;
	EventDelegate(Callback callback) { this.callback = callback; }

	public static void Add(List<EventDelegate> list, Callback callback) { list.Add(new EventDelegate(callback)); }

	public static void Execute(List<EventDelegate> list)
	{
		foreach (EventDelegate d in list.ToArray()) d.callback();
	}
}

/// <summary>Plays from factor 0 to 1 over duration while enabled, or back with PlayReverse.</summary>
public abstract class UITweener : MonoBehaviour
{
	public float duration = 0.3f;
	public List<EventDelegate> onFinished = new List<EventDelegate>();
	float factor, direction = 1;

	protected abstract void Sample(float t);

	void Update()
	{
		factor = Mathf.Clamp01(factor + direction * Time.unscaledDeltaTime / duration);
		Sample(factor);
		if (factor == (direction > 0 ? 1 : 0))
		{
			enabled = false;
			EventDelegate.Execute(onFinished);
		}
	}

	public void PlayForward() { direction = 1; enabled = true; }
	public void PlayReverse() { direction = -1; enabled = true; }
	public void ResetToBeginning() { factor = direction > 0 ? 0 : 1; Sample(factor); }
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.zero, to = Vector3.one;
	protected override void Sample(float t) { transform.localScale = Vector3.Lerp(from, to, t); }
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;
	protected override void Sample(float t) { transform.localPosition = Vector3.Lerp(from, to, t); }
}

public class TweenWidth : UITweener
{
	public int from, to = 100;
	protected override void Sample(float t) { GetComponent<UIWidget>().width = (int)Mathf.Lerp(from, to, t); }
}
