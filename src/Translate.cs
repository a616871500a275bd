/*
 * Once at Start, sets the attached Text to the translation of translationKeyword, or to empty when
 * the translation is null.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Text))]
public class Translate : MonoBehaviour {

	public string translationKeyword;

	void Start() {
		Text txt = gameObject.GetComponent<Text> ();

		string translation = LanguageController.Instance.translate (translationKeyword);

		if (translation != null) {
			txt.text = translation;
		} else {
			txt.text = string.Empty;
		}
	}
}
