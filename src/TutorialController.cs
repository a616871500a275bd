using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The tutorial screen: shows the title its step sends up and starts the step.
/// </summary>
public class TutorialController : MonoBehaviour {
	public Text title;
	public CommonTutorialController step;

	public void setTutorialTitle(string text) {
		title.text = text;
	}

	void Update() {
		// Every Start of the scene runs before the first Update, so the step is set up by now.
		step.beginTutorial ();
		enabled = false;
	}
}
