/*
 * At Start, places the object from 0–1 fractions. x spans 0 to 32, and 2D y spans -7 to minus
 * twice the orthographic size; from2D then maps the point onto the ground.
 */
using UnityEngine;

/**
 *  Adjusts Screen alignment(horizontal and verical)
 **/

[ExecuteInEditMode]
public class ScreenAlignment : MonoBehaviour {

	public float horizontalPosition = 0.5f;
	public float vertivalPosition = 0.5f;
	
	
	private void Start () {
		adjustPosition();
	}
	
	private void adjustPosition () {
        transform.position = PositionTranslator.from2D(new Vector2(Mathf.Lerp(0f, 32f, horizontalPosition), Mathf.Lerp(-7f, -Camera.main.orthographicSize * 2f, vertivalPosition)));
	}
}
