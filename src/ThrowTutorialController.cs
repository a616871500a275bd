/*
 * Loops a finger demonstrating a throw. It moves from the back point to 0.7 units left of the
 * grabber in 0.4 s and presses, passing onFingerDown as the callback. After 0.3 s it pulls back
 * 4.0 units left in 0.6 s, lifts, waits 0.8 s and repeats. Each stage is virtual so subclasses can
 * replace one step, as the aiming tutorial does with finishedAiming.
 */
using UnityEngine;

public class ThrowTutorialController : CommonTutorialController {
	public TutorialFinger finger;
	public Transform aimerGrabber;
	
	protected Vector3 startPosition;
	protected Vector3 backPosition;

	protected float pullBackDuration = 0.6f;
	protected float moveForewardDuration = 0.4f;

	protected float pauseDuration = 0.8f;

	public override void beginTutorial() {
		this.startTutorial ();
	}

	void Start() {
		this.SendMessageUpwards ("setTutorialTitle", LanguageController.Instance.translate ("tut_heading_throw"));
	}

	void Awake() {
		// The finger is snapped to the grabber's world position only to read it in local
		// coordinates. Both targets derive from that point, then the finger is parked at the back
		// point so the first move goes forward.
		finger.transform.position = aimerGrabber.position;
		
		Vector3 pos = finger.transform.localPosition;
		startPosition = pos;
		startPosition.x -= 0.7f;
		
		backPosition = pos;
		backPosition.x -= 4.0f;
		
		finger.transform.localPosition = backPosition;
	}

	protected virtual void startTutorial() {
		this.moveToGrabber ();
	}

	protected virtual void moveToGrabber() {
		LeanTween.moveLocal (finger.gameObject, startPosition, moveForewardDuration).setOnComplete (movedToGrabber);		
	}

	protected virtual void movedToGrabber() {
		finger.fingerDown (onFingerDown);
	}

	protected virtual void onFingerDown() {
		Invoke ("startAiming", 0.3f);
	}

	protected virtual void startAiming() {
		LeanTween.moveLocal (finger.gameObject, backPosition, pullBackDuration).setOnComplete (finishedAiming);
	}

	protected virtual void finishedAiming() {
		finger.fingerUp (null);
		Invoke ("moveToGrabber", pauseDuration);
	}
}
