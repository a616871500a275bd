/*
 * Sends the Character toward where a click or tap ray hits the plane's collider, unless the game
 * is paused.
 */
using UnityEngine;

[RequireComponent(typeof(Character))]
public class CharacterAgentMoveToTap : MonoBehaviour {
  public GameObject plane;
  private Character character;

  void Start () {
    character = GetComponent<Character>();
  }

	void Update () {
		handleInputs();
	}

	private void handleInputs () {
    if (GameController.PAUSED) return;

    // Click / tap
    if (Input.GetMouseButtonDown(0)) {
      Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
      RaycastHit hit;

      // Hits farther than 100 units are ignored.
      if (plane.collider.Raycast(ray, out hit, 100)) {
        character.moveToPosition(PositionTranslator.from2D(hit.point));
      }
    }    
	}
}
