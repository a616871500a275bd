using UnityEngine;

/// <summary>
/// Shrinks its object to nothing, then destroys it.
/// </summary>
public class ObjectVanish : MonoBehaviour {
	public bool randomDelay = true;
	private float duration = 0.5f;

	void Start() {
		// A random delay keeps objects that vanish together from shrinking in step.
		float delay = randomDelay ? Random.Range (0f, 0.5f) : 0f;
		LeanTween.scale (gameObject, Vector3.zero, duration).setDelay (delay).setOnComplete (vanished);
	}

	void vanished() {
		Destroy (gameObject);
	}
}
