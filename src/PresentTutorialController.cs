/*
 * Runs a tutorial about collecting presents. It loads the Present prefab from Resources and spawns
 * a present 0.3 s before the finger moves to the grabber, presses, pulls back and lifts. The
 * finger does not loop by itself. Each new round is scheduled from handlePresentHit, which shows
 * one of three hit messages in rotation and queues the next spawn and finger approach.
 */
using UnityEngine;

public class PresentTutorialController : CommonTutorialController {
	public TutorialFinger finger;
	public Transform aimerGrabber;

	protected Vector3 startPosition;
	protected Vector3 backPosition;

	protected float pullBackDuration = 0.3f;
	protected float moveForewardDuration = 0.3f;

	protected float pauseDuration = 0.4f;

	private Object presentResource;

	private int messagesCnt = 3;
	private int message;

	public Transform presentSpawnPosition;

	public override void beginTutorial() {
		this.startTutorial ();
	}

	void Start() {
		this.SendMessageUpwards ("setTutorialTitle", LanguageController.Instance.translate ("tut_heading_present"));
	}

	void Awake() {
		presentResource = Resources.Load ("Present");
		finger.transform.position = aimerGrabber.position;

		Vector3 pos = finger.transform.localPosition;
		startPosition = pos;
		startPosition.x -= 0.7f;

		backPosition = pos;
		// The back point is only 2.0 units left of the grabber here, half the throw tutorial's
		// 4.0.
		backPosition.x -= 2.0f;

		finger.transform.localPosition = backPosition;
	}

	private void handlePresentHit(GameObject present) {
		// message cycles 0, 1, 2, 0 and so on, showing a 500 hit value, then health, then shield
		// before wrapping.
		if(message >= messagesCnt) {
			message = 0;
		}
		
		if (message == 0) {
			HitInfo.show(500, present);
		} else if (message == 1) {
			HitInfo.showHealth(present);
		} else if (message == 2) {
			HitInfo.showShield(present);
		}
		message++;
		
		// The spawn at 1.7 s leads the finger move at 2.0 s by the same 0.3 s gap as in
		// startTutorial (0.7 s and 1.0 s).
		Invoke("moveToGrabber", 2.0f);
		Invoke("spawnPresent", 1.7f);
	}

	private void spawnPresent() {
		GameObject present = (GameObject)Instantiate(presentResource);
		// Passing false keeps the prefab's local values on parenting; its position is overwritten
		// below anyway.
		present.transform.SetParent (this.transform, false);

		Vector3 pos = PositionTranslator.from2D(presentSpawnPosition.position);
		// The spawn point is converted from a 2D position, then raised to height 5 and pushed 0.5
		// forward in z.
		pos.y = 5.0f;
		pos.z += 0.5f;

		present.transform.position = pos;
	}

	protected virtual void startTutorial() {
		Invoke ("moveToGrabber", 1.0f);
		Invoke("spawnPresent", 0.7f);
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
	
	/// <summary>
	/// Unlike the throw controller, no return to the grabber is scheduled; the next approach comes
	/// from handlePresentHit.
	/// </summary>
	protected virtual void finishedAiming() {
		finger.fingerUp (null);
	}
}
