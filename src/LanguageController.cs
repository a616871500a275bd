using System.Collections.Generic;

/// <summary>
/// The game's strings by key. Only English ships, so the table lives here.
/// </summary>
public class LanguageController {
	public static readonly LanguageController Instance = new LanguageController();

	private Dictionary<string, string> strings = new Dictionary<string, string> {
		{ "tut_heading_moving", "Tap the ground to walk there" },
		{ "tut_heading_throw", "Pull back and release to throw" },
		{ "tut_heading_aiming", "Move up and down to aim" },
		{ "tut_heading_present", "Hit the presents" },
		{ "info_conditions_of_participation_link", "https://example.com/contest-terms" },
		{ "hit_health", "Health" },
		{ "hit_shield", "Shield" }
	};

	/// <summary>
	/// null for a key without a string, so a caller can tell it from an empty one.
	/// </summary>
	public string translate(string key) {
		string text;
		return strings.TryGetValue (key, out text) ? text : null;
	}
}
