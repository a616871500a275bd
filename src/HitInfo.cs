using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A popup at a hit target that rises about one unit and is gone after a second.
/// </summary>
public class HitInfo : InfoLabel {

	public static void show(int points, GameObject target) {
		popup ("+" + points, target);
	}

	public static void showHealth(GameObject target) {
		popup (LanguageController.Instance.translate ("hit_health"), target);
	}

	public static void showShield(GameObject target) {
		popup (LanguageController.Instance.translate ("hit_shield"), target);
	}

	private static void popup(string text, GameObject target) {
		GameObject info = new GameObject ("HitInfo");
		info.transform.position = target.transform.position;
		// The Text goes first, so InfoLabel's Awake finds it.
		info.AddComponent<Text> ();
		info.AddComponent<HitInfo> ().setText (text);
		LeanTween.moveLocalY (info, info.transform.localPosition.y + 1f, 1f).setEase (LeanTweenType.easeOutSine).setOnComplete (delegate() {
			Destroy (info);
		});
	}
}
