/*
 * Forwards animation events upward as "step" or "throw" to handleAnimationEvent.
 */
using UnityEngine;

public class AnimationEventHandler : MonoBehaviour {
  public void onStep () {
    SendMessageUpwards ("handleAnimationEvent", "step");
  }

  public void onThrow () {
    SendMessageUpwards ("handleAnimationEvent", "throw");
  }
}
