using System;
using UnityEngine;

/// <summary>
/// The tutorial's finger: pressing shrinks it a little, lifting gives it back its scale.
/// </summary>
public class TutorialFinger : MonoBehaviour {
	private float pressDuration = 0.2f;
	private Vector3 scale;

	void Awake() {
		scale = transform.localScale;
	}

	public void fingerDown(Action callback) {
		LeanTween.scale (gameObject, scale * 0.8f, pressDuration).setOnComplete (callback);
	}

	public void fingerUp(Action callback) {
		LeanTween.scale (gameObject, scale, pressDuration).setOnComplete (callback);
	}
}
