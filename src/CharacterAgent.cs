/*
 * Drives a NavMeshAgent toward an optional target every frame and stops it when there is no target
 * but it still moves. The linked Character follows the agent through a PositionTranslator offset
 * half a unit down. Projectile triggers are passed to the Character as handleCollision.
 */
using UnityEngine;

public class CharacterAgent : MonoBehaviour {
  public Character character;
  public Vector3? targetPosition = null;
  private NavMeshAgent agent;

  public NavMeshAgent navMeshAgent {
    get { return agent; }
  }

  void Awake () {
    agent = GetComponent<NavMeshAgent>();
  }

  void Start () {
    PositionTranslator translator = character.gameObject.AddComponent<PositionTranslator>();
    translator.offset = new Vector3(0f, -0.5f, 0f);
    translator.fromObject = transform;
  }

  void Update () {
    if (targetPosition != null) {
      agent.SetDestination((Vector3) targetPosition);
    } else if (isWalking()) {
      agent.Stop();
    }
  }

  void OnTriggerEnter (Collider collisionInfo) {
    if (collisionInfo.gameObject.tag == "projectile") {
      character.SendMessage("handleCollision");
    }
  }

  public bool isWalking () {
    // Speeds at or below 0.05 count as standing still.
    return agent.velocity.magnitude > 0.05f;
  }

  public bool isValidDestinationPosition (Vector3 pos) {
    return true;
  }

  public Vector3 getDestination () {
    return agent.destination;
  }
}
