using UnityEngine;

/// <summary>
/// Prefabs that gameplay scripts instantiate.
/// </summary>
public class GamePrefabs : MonoBehaviour {
	public static GamePrefabs instance;

	public GameObject oneShotSparkParticle;

	void Awake () {
		instance = this;
	}
}
