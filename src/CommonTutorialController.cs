/*
 * Base component whose beginTutorial starts a tutorial; by default it does nothing.
 */
using UnityEngine;

public class CommonTutorialController : MonoBehaviour {
	
	public virtual void beginTutorial() {}
}
