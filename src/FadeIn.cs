/*
 * Fades the sprite in from transparent to its authored colour over 0.3 seconds by tweening a 0 to
 * 1 value.
 */
using UnityEngine;

public class FadeIn : MonoBehaviour
{
	private SpriteRenderer sprite;
	private Color startColor;
	private Color dstColor;

	private void Start()
	{
		sprite = GetComponent<SpriteRenderer>();
		dstColor = sprite.color;
		startColor = sprite.color;
		startColor.a = 0;
		sprite.color = startColor;

		LeanTween.value(gameObject, updateSpriteColor, 0f, 1f, 0.3f).setEase(LeanTweenType.easeInOutSine);
	}

	private void updateSpriteColor(float value)
	{
		// Alpha alone differs between the ends, so 0.5 gives half the authored alpha.
		sprite.color = Color.Lerp(startColor, dstColor, value);
	}
}
