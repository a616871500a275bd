/*
 * Demonstrates walking by cycling a finger through the positions transforms. The finger tweens to
 * a point in 0.4 s, waits 0.8 s and presses. The press callback lifts it and sends the character
 * to that point's world position, using a MoveToPosition component added at Start with speed 4.8.
 * After another 0.8 s it moves on, wrapping to index 0 past the last point.
 */
using UnityEngine;

public class WalkTutorialController : CommonTutorialController {
	public TutorialFinger finger;
	public Character character;
	public Transform[] positions;
	private MoveToPosition move;
	int currentPosition;

	// Use this for initialization
	void Start () {
		move = character.gameObject.AddComponent<MoveToPosition> ();
		move.speed = 4.8f;
		this.SendMessageUpwards ("setTutorialTitle", LanguageController.Instance.translate ("tut_heading_moving"));
	}
	
	public override void beginTutorial() {
		moveToNextPosition ();
	}

	private void moveToNextPosition() {
		if(currentPosition >= positions.Length) {
			currentPosition = 0;
		}
		LeanTween.moveLocal (finger.gameObject, positions [currentPosition].localPosition, 0.4f).setEase(LeanTweenType.easeOutSine).setOnComplete(movedToNextPosition);
	}

	private void movedToNextPosition() {
		Invoke ("moveFingerDown", 0.8f);
	}

	private void moveFingerDown() {
		finger.fingerDown (onFingerDown);
	}

	private void onFingerDown() {
		finger.fingerUp (null);
        // The finger tweens to the local position, while the character receives the world position
        // of the same transform.
        move.setDestinationPosition(positions [currentPosition].position);
        currentPosition++;
		Invoke ("moveToNextPosition", 0.8f);
	}
}
