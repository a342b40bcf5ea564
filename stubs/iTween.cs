// Replacement for iTween's ScaleFrom and PunchScale, written from the scripts' calls: each adds
// a component to its target that animates the scale on scaled time and then removes itself.
using UnityEngine;

public class iTween : MonoBehaviour
{
	Vector3 start, amount;
	float time, elapsed;
	bool punch;

	/// <summary>Sets the scale to amount and grows it back to where it was over time.</summary>
	public static void ScaleFrom(GameObject target, Vector3 amount, float time) { Begin(target, amount, time, false); }

	/// <summary>Swells the scale by amount and settles it back over time.</summary>
	public static void PunchScale(GameObject target, Vector3 amount, float time) { Begin(target, amount, time, true); }

	static void Begin(GameObject target, Vector3 amount, float time, bool punch)
	{
		iTween running = target.GetComponent<iTween>();
		if (running) running.Finish();
		iTween tween = target.AddComponent<iTween>();
		tween.start = target.transform.localScale;
		tween.amount = amount;
		tween.time = time;
		tween.punch = punch;
		tween.Apply(0);
	}

	void Apply(float t)
	{
		transform.localScale = punch ? start + amount * (Mathf.Sin(t * Mathf.PI) * (1 - t)) : Vector3.Lerp(amount, start, t);
	}

	void Finish()
	{
		Apply(1);
		Destroy(this);
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		if (elapsed >= time) Finish();
		else Apply(elapsed / time);
	}
}
