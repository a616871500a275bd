using UnityEngine;

/// <summary>
/// The character's sprite; its CharacterAgent walks the ground and the sprite follows it.
/// </summary>
public class Character : MonoBehaviour {
  public CharacterAgent characterAgent;

  public void moveToPosition (Vector3 position) {
    if (characterAgent.isValidDestinationPosition(position)) {
      characterAgent.targetPosition = position;
    }
  }

  // Sent by the agent when a projectile hits: without a target the agent stops where it is.
  void handleCollision () {
    characterAgent.targetPosition = null;
  }
}
