/*
 * Animates a tutorial finger demonstrating aiming. It reuses the throw loop, but once the finger
 * has pulled back it bobs up and down around the back point a few times. It then lifts and, after
 * the base pause, goes back to the grabber to start the next round.
 */
using UnityEngine;

public class AimTutorialController : ThrowTutorialController {
	
	private float moveUpDuration = 0.5f;
	private float movedWaitDuration = 0.3f;

	private Vector3 backPositionUp;
	private Vector3 backPositionDown;

	private int maxRepeations = 3;
	private int repeations;

	void Awake() {
		finger.transform.position = aimerGrabber.position;
		
		Vector3 pos = finger.transform.localPosition;
		startPosition = pos;
		startPosition.x -= 0.7f;

		backPosition = pos;
		backPosition.x -= 4.0f;

		repeations = 0;
		backPositionUp = backPosition;
		// The up and down targets sit 2.1 units above and below the back point, so each bob sweeps
		// 4.2 units vertically. Only local y is tweened, so x stays at the back position.
		backPositionUp.y = backPosition.y + 2.1f;

		backPositionDown = backPosition;
		backPositionDown.y = backPosition.y - 2.1f;

		finger.transform.localPosition = backPosition;
	}

	void Start() {
		this.SendMessageUpwards ("setTutorialTitle", LanguageController.Instance.translate ("tut_heading_aiming"));
	}

	protected override void finishedAiming() {
		moveUp ();
	}

	void moveUp() {
		// Each leg waits movedWaitDuration before moving, so a leg takes 0.3 + 0.5 = 0.8 s. The
		// chain is moveUp, then moveDown, then doneAiming.
		LeanTween.moveLocalY (finger.gameObject, backPositionUp.y, moveUpDuration).setDelay (movedWaitDuration).setEase (LeanTweenType.easeOutSine).setOnComplete (moveDown);
	}

	void moveDown() {
		LeanTween.moveLocalY (finger.gameObject, backPositionDown.y, moveUpDuration).setDelay (movedWaitDuration).setEase (LeanTweenType.easeOutSine).setOnComplete (doneAiming);
	}

	void doneAiming() {
		repeations++;
		// With maxRepeations at 3, counts 1 and 2 loop back to moveUp. At 3 the counter resets to
		// zero, the finger lifts, and moveToGrabber runs after pauseDuration.
		if (repeations >= maxRepeations) {
			repeations = 0;
			finger.fingerUp (null);
			Invoke ("moveToGrabber", pauseDuration);
		}
		else {
			moveUp();
		}
	}
}
