using UnityEngine;

/// <summary>
/// Walks its object straight to a destination at speed units per second.
/// </summary>
public class MoveToPosition : MonoBehaviour {
	public float speed;
	private Vector3? destination = null;

	public void setDestinationPosition(Vector3 position) {
		destination = position;
	}

	void Update() {
		if (destination != null) {
			transform.position = Vector3.MoveTowards (transform.position, (Vector3) destination, speed * Time.deltaTime);
		}
	}
}
