// Small working replacement for the LeanTween library, written from how the game's scripts call
// it; the engine stand-in advances its tweens once a frame.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Tweens sit in one static list that Engine.frame advances and Engine.reset clears; only six of
/// the library's ease types exist here, and setOnComplete takes only a parameterless Action.
/// </summary>
public enum LeanTweenType { linear, easeOutSine, easeInOutSine, easeInOutQuad, easeOutBack, easeInBack }

public class LTDescr {
	public int id;
	internal GameObject target;
	internal float time, delay, passed;
	internal LeanTweenType ease;
	internal Action begin;
	internal Action<float> apply;
	internal Action onComplete;

	public LTDescr setDelay(float delay) { this.delay = delay; return this; }
	public LTDescr setEase(LeanTweenType ease) { this.ease = ease; return this; }
	public LTDescr setOnComplete(Action onComplete) { this.onComplete = onComplete; return this; }
}

public static class LeanTween {
	static readonly List<LTDescr> tweens = new List<LTDescr>();
	static int lastId;

	public static LTDescr move(RectTransform rect, Vector2 to, float time) {
		Vector3 from = Vector3.zero;
		return add(rect.gameObject, time, () => from = rect.anchoredPosition, r => rect.anchoredPosition = new Vector2(lerp(from.x, to.x, r), lerp(from.y, to.y, r)));
	}

	public static LTDescr moveLocal(GameObject go, Vector3 to, float time) {
		Vector3 from = Vector3.zero;
		return add(go, time, () => from = go.transform.localPosition, r => go.transform.localPosition = lerp(from, to, r));
	}

	public static LTDescr moveLocalY(GameObject go, float to, float time) {
		float from = 0;
		return add(go, time, () => from = go.transform.localPosition.y, r => {
			Vector3 p = go.transform.localPosition;
			p.y = lerp(from, to, r);
			go.transform.localPosition = p;
		});
	}

	public static LTDescr scale(GameObject go, Vector3 to, float time) {
		Vector3 from = Vector3.zero;
		return add(go, time, () => from = go.transform.localScale, r => go.transform.localScale = lerp(from, to, r));
	}

	public static LTDescr value(GameObject go, Action<float> callOnUpdate, float from, float to, float time) {
		return add(go, time, null, r => callOnUpdate(lerp(from, to, r)));
	}

	// Ends every tween of the object without their onComplete.
	public static void cancel(GameObject go) {
		tweens.RemoveAll(t => t.target == go);
	}

	// Ends the tween without its onComplete.
	public static void cancel(GameObject go, int id) {
		tweens.RemoveAll(t => t.target == go && t.id == id);
	}

	static LTDescr add(GameObject go, float time, Action begin, Action<float> apply) {
		var tween = new LTDescr { id = ++lastId, target = go, time = time, begin = begin, apply = apply };
		tweens.Add(tween);
		return tween;
	}

	internal static void reset() {
		tweens.Clear();
	}

	internal static void update(float deltaTime) {
		tweens.RemoveAll(t => t.target.dead);
		foreach (LTDescr t in tweens.ToArray()) {
			if (!tweens.Contains(t)) continue;
			t.passed += deltaTime;
			if (t.passed < t.delay) continue;
			// The start value is read once the delay has passed.
			if (t.begin != null) t.begin();
			t.begin = null;
			float ratio = t.time > 0 ? Math.Min(1f, (t.passed - t.delay) / t.time) : 1f;
			t.apply(ratio < 1 ? ease(t.ease, ratio) : 1f);
			if (ratio < 1) continue;
			tweens.Remove(t);
			if (t.onComplete != null) t.onComplete();
		}
	}

	static float lerp(float a, float b, float r) { return r == 1 ? b : a + (b - a) * r; }

	static Vector3 lerp(Vector3 a, Vector3 b, float r) { return new Vector3(lerp(a.x, b.x, r), lerp(a.y, b.y, r), lerp(a.z, b.z, r)); }

	static float ease(LeanTweenType type, float t) {
		const double c1 = 1.70158, c3 = c1 + 1;
		switch (type) {
			case LeanTweenType.easeOutSine: return (float)Math.Sin(t * Math.PI / 2);
			case LeanTweenType.easeInOutSine: return (float)(-(Math.Cos(Math.PI * t) - 1) / 2);
			case LeanTweenType.easeInOutQuad: return t < 0.5f ? 2 * t * t : 1 - (-2 * t + 2) * (-2 * t + 2) / 2;
			case LeanTweenType.easeOutBack: return (float)(1 + c3 * Math.Pow(t - 1, 3) + c1 * Math.Pow(t - 1, 2));
			case LeanTweenType.easeInBack: return (float)(c3 * t * t * t - c1 * t * t);
			default: return t;
		}
	}
}
