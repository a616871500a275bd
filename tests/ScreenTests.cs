/*
 * Drives UI screens and effects by building bare GameObjects, setting their fields directly or by
 * reflection, and stepping the engine with Engine.frame and Engine.run. The tests then check
 * active flags, anchored positions, colours, text and saved PlayerPrefs. Several tests keep a
 * component's object inactive until its fields are set, so its startup code sees them on
 * activation. Tests also set static device values such as Screen and SystemInfo before activation.
 */
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// UI screens and effects, their public methods called as a button or the game would call them.
public class ScreenTests {
	/// <summary>
	/// xUnit makes a new instance for each test, so the engine is reset before every test.
	/// </summary>
	public ScreenTests() { Engine.reset(); }

	// The scene wires [SerializeField] privates; here reflection does it.
	static void wire(object component, string field, object value) {
		// GetField searches only the runtime type with these flags; a misspelt name gives null,
		// and SetValue then throws.
		component.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(component, value);
	}

	/// <summary>
	/// The two overlays differ only in where the hidden close button rests: x 30 or -30, with y 240
	/// in both.
	/// </summary>
	[Theory]
	[InlineData(typeof(InfoOverlayController), 30f)]
	[InlineData(typeof(ContestOverlayController), -30f)]
	public void overlayShowsThenHidesAndCallsBack(Type type, float hiddenX) {
		GameObject root = new GameObject("Overlay");
		// Inactive until the fields below are set, so activating it runs the overlay's startup
		// with everything wired.
		root.SetActive(false);
		Component overlay = root.AddComponent(type);
		var close = (RectTransform)new GameObject("Close", typeof(RectTransform)).transform;
		GameObject link = new GameObject("Link");
		Image background = new GameObject("Background", typeof(Image)).GetComponent<Image>();
		Text label = new GameObject("Label", typeof(Text)).GetComponent<Text>();
		wire(overlay, "closeButton", close);
		wire(overlay, "linkButton", link);
		wire(overlay, "backgroundImage", background);
		wire(overlay, "infoLabel", label);
		Color active = new Color(0, 0, 1, 0.5f);
		wire(overlay, "activeBackgroundColor", active);
		root.SetActive(true);
		// One frame after activation, the overlay starts hidden with all four parts switched off.
		Engine.frame(1f / 60f);
		Assert.False(link.activeSelf || label.gameObject.activeSelf || close.gameObject.activeSelf || background.gameObject.activeSelf);

		((OverlayController)overlay).show();
		Assert.True(link.activeSelf && label.gameObject.activeSelf && close.gameObject.activeSelf && background.gameObject.activeSelf);
		// After 0.7 s the show animation has settled: close button at (30, 30), label at full
		// scale, background at the wired colour.
		Engine.run(0.7f);
		Assert.Equal(new Vector2(30, 30), close.anchoredPosition);
		Assert.Equal(Vector3.one, label.transform.localScale);
		Assert.Equal(active, background.color);

		// The hide takes between 0.3 s and 0.5 s; until then the link stays on and the callback
		// has not run.
		bool calledBack = false;
		((OverlayController)overlay).hide(() => calledBack = true);
		Engine.run(0.3f);
		Assert.False(calledBack);
		Assert.True(link.activeSelf);
		Engine.run(0.2f);
		Assert.True(calledBack);
		Assert.False(link.activeSelf || label.gameObject.activeSelf || close.gameObject.activeSelf || background.gameObject.activeSelf);
		Assert.Equal(new Vector2(hiddenX, 240), close.anchoredPosition);
		Assert.Equal(Color.clear, background.color);

		// A show during an unfinished hide fades on from the colour shown, not from clear.
		((OverlayController)overlay).show();
		Engine.run(0.7f);
		((OverlayController)overlay).hide();
		Engine.run(0.3f);
		// Alpha part-way through the second hide; the next show must fade up from here, between it
		// and 0.5.
		float fading = background.color.a;
		((OverlayController)overlay).show();
		Engine.frame(1f / 60f);
		Assert.InRange(background.color.a, fading, 0.5f);
		// That hide's fade ends later and must not switch the shown overlay off.
		Engine.run(0.7f);
		Assert.True(link.activeSelf && label.gameObject.activeSelf && close.gameObject.activeSelf && background.gameObject.activeSelf);
		Assert.Equal(active, background.color);
	}

	[Fact]
	public void contestConsentTogglesSavesAndIsRestored() {
		// Each call builds a fresh screen that reads the saved consent when activated, then runs
		// 0.4 s so its button animation settles.
		Func<ContestParticipateController> screen = () => {
			GameObject go = new GameObject("Contest");
			go.SetActive(false);
			var contest = go.AddComponent<ContestParticipateController>();
			contest.fbButton = (RectTransform)new GameObject("Facebook", typeof(RectTransform)).transform;
			contest.checkBoxImage = new GameObject("Check");
			go.SetActive(true);
			Engine.run(0.4f);
			return contest;
		};
		// A saved 1 means accepted, so the box is ticked and the Facebook button rests at (0, 32).
		PlayerPrefs.SetInt(Constants.CONTEST_WINTER_2014_KEY, 1);
		ContestParticipateController accepted = screen();
		Assert.True(accepted.checkBoxImage.activeSelf);
		Assert.Equal(new Vector2(0, 32), accepted.fbButton.anchoredPosition);

		// Toggling off saves 0 and clears the tick at once, and the button slides to x -650 within
		// 0.4 s.
		accepted.onAcceptTerms();
		Assert.Equal(0, PlayerPrefs.GetInt(Constants.CONTEST_WINTER_2014_KEY));
		Assert.False(accepted.checkBoxImage.activeSelf);
		Engine.run(0.4f);
		Assert.Equal(new Vector2(-650, 32), accepted.fbButton.anchoredPosition);

		// The new screen reads the 0 just saved, so it starts unticked; toggling again stores 1.
		ContestParticipateController declined = screen();
		Assert.False(declined.checkBoxImage.activeSelf);
		declined.onAcceptTerms();
		Assert.Equal(1, PlayerPrefs.GetInt(Constants.CONTEST_WINTER_2014_KEY));

		declined.showTerms();
		// The terms link is the translated text of a keyword, and the test expects it to be the
		// last URL opened.
		Assert.Equal(LanguageController.Instance.translate("info_conditions_of_participation_link"), Application.lastURL);
	}

	[Fact]
	public void scoreCountsUpDropsPointsWhileLockedAndResets() {
		Text text = new GameObject("Score", typeof(Text), typeof(ScoreInfo)).GetComponent<Text>();
		ScoreInfo score = text.GetComponent<ScoreInfo>();
		Assert.Equal("0", text.text);
		// The shown number counts up over time: at 0.25 s it lies between 200 and 300, and by 0.75
		// s it reads the full 500.
		score.addPoints(500);
		Engine.run(0.25f);
		Assert.InRange(long.Parse(text.text), 200, 300);
		Engine.run(0.5f);
		Assert.Equal("500", text.text);
		// Points added while locked are dropped: 500 + 10 gives 510, and the 100 is lost.
		score.lockScore();
		score.addPoints(100);
		score.unlockScore();
		score.addPoints(10);
		Assert.Equal(510, score.getScore());
		// Reset zeroes both the stored score and the text at once, without a frame.
		score.reset();
		Assert.Equal("0", text.text);
		Assert.Equal(0, score.getScore());
	}

	[Fact]
	public void translateFillsOrBlanksItsText() {
		Func<string, Text> label = keyword => {
			GameObject go = new GameObject(keyword, typeof(Text), typeof(Translate));
			go.GetComponent<Translate>().translationKeyword = keyword;
			Text text = go.GetComponent<Text>();
			text.text = "design";
			return text;
		};
		// After one frame the known keyword replaces the placeholder "design" with its
		// translation, and an unknown one blanks it.
		Text known = label("hit_shield"), unknown = label("no_such_key");
		Engine.frame(1f / 60f);
		Assert.Equal("Shield", known.text);
		Assert.Equal("", unknown.text);
	}

	[Theory]
	[InlineData("Amazon KFTT", 1200, 1920, 400f, false)] // a Kindle Fire gets low-res at any density
	[InlineData("Tablet", 1200, 1920, 240f, true)] // 9.4 inches needs over 210 dpi
	[InlineData("Phone", 720, 1280, 240f, false)] // 6.1 inches needs over 280 dpi
	public void bgSwitcherShowsOneArtForTheDevice(string model, int width, int height, float dpi, bool highRes) {
		// BgSwitcher picks its art on activation, so these statics must be set first.
		SystemInfo.deviceModel = model;
		Application.platform = RuntimePlatform.Android;
		Screen.width = width;
		Screen.height = height;
		Screen.dpi = dpi;
		GameObject bg = new GameObject("Background");
		bg.SetActive(false);
		var switcher = bg.AddComponent<BgSwitcher>();
		switcher.highRes = new GameObject("High");
		switcher.lowRes = new GameObject("Low");
		bg.SetActive(true);
		// Exactly one of the two art objects is left active. For the tablet, a 2264 px diagonal at
		// 240 dpi gives 9.4 inches.
		Assert.Equal(highRes, switcher.highRes.activeSelf);
		Assert.Equal(!highRes, switcher.lowRes.activeSelf);
	}

	[Fact]
	public void spriteEffectsBlinkFadeInAndHideTheMarker() {
		SpriteRenderer eyes = new GameObject("Eyes", typeof(SpriteRenderer), typeof(Blink)).GetComponent<SpriteRenderer>();
		SpriteRenderer sprite = new GameObject("Sprite", typeof(SpriteRenderer), typeof(FadeIn)).GetComponent<SpriteRenderer>();
		Color own = new Color(1, 0, 0, 0.8f);
		sprite.color = own;
		Renderer marker = new GameObject("Marker", typeof(SpriteRenderer), typeof(ShowInEditor)).GetComponent<Renderer>();
		// After one frame the marker's renderer is off and FadeIn has dropped the sprite's alpha
		// to 0.
		Engine.frame(1f / 60f);
		Assert.False(marker.enabled);
		Assert.Equal(0f, sprite.color.a);
		// At about 0.17 s the alpha is part-way up; by 0.37 s the sprite's own colour, including
		// its 0.8 alpha, is back exactly.
		Engine.run(0.15f);
		Assert.InRange(sprite.color.a, 0.2f, 0.6f);
		Engine.run(0.2f);
		Assert.Equal(own, sprite.color);
		// Eyes are open at about 2.97 s, shut at 3.07 s, open at 3.17 s and shut again at 6.17 s,
		// which pins down the blink timing.
		Engine.run(2.6f);
		Assert.True(eyes.enabled);
		Engine.run(0.1f);
		Assert.False(eyes.enabled);
		Engine.run(0.1f);
		Assert.True(eyes.enabled);
		Engine.run(3f);
		Assert.False(eyes.enabled);
	}

	/// <summary>
	/// Collects each event name it receives, separated by spaces, so the test can check their
	/// order.
	/// </summary>
	public class EventReceiver : MonoBehaviour {
		public string events = "";

		void handleAnimationEvent(string name) { events += name + " "; }
	}

	[Fact]
	public void animationEventsReachAnAncestor() {
		var receiver = new GameObject("Character", typeof(EventReceiver)).GetComponent<EventReceiver>();
		var handler = new GameObject("Sprite", typeof(AnimationEventHandler)).GetComponent<AnimationEventHandler>();
		// The handler sits on a child, and its events must reach the parent's handleAnimationEvent
		// as "step" then "throw".
		handler.transform.SetParent(receiver.transform);
		handler.onStep();
		handler.onThrow();
		Assert.Equal("step throw ", receiver.events);
	}

	[Fact]
	public void shieldHidesWhenItsDisappearAnimationEnds() {
		GameObject shield = new GameObject("Shield", typeof(Shield));
		var handler = new GameObject("Animation", typeof(ShieldAniamtionHandler)).GetComponent<ShieldAniamtionHandler>();
		handler.transform.SetParent(shield.transform);
		// The handler points at its parent's Shield; the disappeared message must deactivate the
		// whole shield object.
		handler.shield = shield.GetComponent<Shield>();
		// As the animation event calls it, by name.
		handler.SendMessage("disappeared");
		Assert.False(shield.activeSelf);
	}
}
