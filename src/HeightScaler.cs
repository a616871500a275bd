/*
 * Fades and enlarges the sprite as its target rises, with height clamped at 10. At y 0 the sprite
 * has full colour at scale 1, and at y 10 it is clear at scale 1.4.
 */
using UnityEngine;

public class HeightScaler : MonoBehaviour {

	public SpriteRenderer sprite;
	public Transform target;
	
	private Color spriteColor;
	private float value;
	private float maxHeight = 10f;
	
	private Vector3 maxScale = new Vector3(1.4f, 1.4f, 1.4f);
	
	private void Start(){
		spriteColor = sprite.color;
	}
	
	private void Update(){
		value = target.position.y;
		
		if(value > maxHeight)
			value = maxHeight;
		
		value = 1f - (value / maxHeight);
		
		sprite.color = Color.Lerp(Color.clear, spriteColor, value);
		transform.localScale = Vector3.Lerp(maxScale, Vector3.one, value);
	}
}
