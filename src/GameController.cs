using UnityEngine;

public class GameController : MonoBehaviour {
  // While true, taps are ignored.
  public static bool PAUSED = false;
}
