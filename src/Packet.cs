/*
 * A present that vanishes through an added ObjectVanish. A projectile entering its trigger makes
 * it vanish at once, after handlePresentHit is sent upward. Otherwise it vanishes duration seconds
 * after its first collision.
 */
using UnityEngine;

public class Packet : MonoBehaviour {

	public float duration = 7f;

	private bool wasTriggered;

	void OnTriggerEnter(Collider other){
		if(other.gameObject.tag == "projectile"){
			SendMessageUpwards("handlePresentHit", gameObject, SendMessageOptions.DontRequireReceiver);
			disappear();
		}
	}

	void OnCollisionEnter(Collision collision){
        if(wasTriggered) return;

        wasTriggered = true;
		
		Invoke("disappear", duration);
	}

	void disappear (){
		ObjectVanish vanish = gameObject.AddComponent<ObjectVanish>();
		vanish.randomDelay = false;
	}
}
