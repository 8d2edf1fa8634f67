// Stand-in for the LeanTween tweening library: LeanTween (the calls src makes), LTDescr, LeanTweenType.
// Every tween is timed on the engine's frame loop (game time). After its delay it starts from the
// value the object has then, passes the eased values on the way, and at its end sets the end value
// and calls setOnComplete. A cancelled tween does nothing more; a tween whose object is destroyed stops.
// Rotations turn the local Euler angles (rotateZ(-14000) spins many turns). Engine.Reset drops every tween.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public enum LeanTweenType
{
	linear, easeInQuad, easeOutQuad, easeInOutQuad, easeInCirc, easeOutBack
}

public class LTDescr
{
	internal GameObject target;			// null for delayedCall
	internal float time, delay, passed;
	internal bool started, done;
	internal Func<Action<float>> begin;	// called when the delay is over; returns the setter for an eased ratio
	Action<float> set;
	LeanTweenType ease = LeanTweenType.linear;
	Action onComplete;
	Action<float> onUpdate;

	public LTDescr setOnComplete(Action onComplete) { this.onComplete = onComplete; return this; }
	public LTDescr setOnUpdate(Action<float> onUpdate) { this.onUpdate = onUpdate; return this; }
	public LTDescr setDelay(float delay) { this.delay = delay; return this; }
	public LTDescr setEase(LeanTweenType ease) { this.ease = ease; return this; }

	// value tweens pass their value to setOnUpdate; other tweens pass the eased ratio.
	internal void report(float v) { if (onUpdate != null) onUpdate(v); }

	/// <summary>Advances by dt seconds; true when the tween is over.</summary>
	internal bool step(float dt)
	{
		if (done) return true;
		if (delay > 0f) {
			delay -= dt;
			if (delay > 0f) return false;
			dt = -delay;
			delay = 0f;
		}
		if (!started) {
			started = true;
			set = begin != null ? begin() : null;
		}
		passed += dt;
		float r = time > 0f ? Math.Min(passed / time, 1f) : 1f;
		if (set != null) set(r >= 1f ? 1f : Ease(ease, r));
		if (r < 1f) return false;
		done = true;
		if (onComplete != null) onComplete();
		return true;
	}

	static float Ease(LeanTweenType e, float t)
	{
		switch (e) {
		case LeanTweenType.easeInQuad: return t * t;
		case LeanTweenType.easeOutQuad: return t * (2f - t);
		case LeanTweenType.easeInOutQuad: return t < 0.5f ? 2f * t * t : 1f - 2f * (1f - t) * (1f - t);
		case LeanTweenType.easeInCirc: return 1f - (float)Math.Sqrt(1f - t * t);
		case LeanTweenType.easeOutBack: { const float s = 1.70158f; float u = t - 1f; return 1f + (s + 1f) * u * u * u + s * u * u; }
		default: return t;
		}
	}
}

public static class LeanTween
{
	static readonly List<LTDescr> tweens = new List<LTDescr>();

	static LeanTween()
	{
		PluginLoop.EachFrame(Update);
		PluginLoop.OnReset(() => tweens.Clear());
	}

	static LTDescr Add(GameObject target, float time, Func<Action<float>> begin)
	{
		LTDescr d = new LTDescr { target = target, time = time, begin = begin };
		tweens.Add(d);
		return d;
	}

	static void Update()
	{
		float dt = Time.deltaTime;
		foreach (LTDescr d in tweens.ToArray()) {
			if (d.done) continue;
			// A tween on a destroyed object stops (Unity's == treats a destroyed object as null).
			if (!ReferenceEquals(d.target, null) && d.target == null) { d.done = true; continue; }
			try {
				d.step(dt);
			} catch (Exception e) {
				d.done = true;		// a tween whose callback throws stops
				Engine.Exceptions.Add(e);
				Debug.LogException(e);
			}
		}
		tweens.RemoveAll(t => t.done);
	}

	static float L(float a, float b, float r) { return a + (b - a) * r; }
	static Vector3 L(Vector3 a, Vector3 b, float r) { return new Vector3(L(a.x, b.x, r), L(a.y, b.y, r), L(a.z, b.z, r)); }

	public static LTDescr delayedCall(float delayTime, Action callback)
	{
		return Add(null, delayTime, null).setOnComplete(callback);
	}

	public static LTDescr value(GameObject gameObject, float from, float to, float time)
	{
		LTDescr d = null;
		d = Add(gameObject, time, () => r => d.report(L(from, to, r)));
		return d;
	}

	public static LTDescr move(GameObject gameObject, Vector3 to, float time)
	{
		Transform t = gameObject.transform;
		return Add(gameObject, time, () => { Vector3 from = t.position; return r => t.position = L(from, to, r); });
	}

	public static LTDescr moveLocal(GameObject gameObject, Vector3 to, float time)
	{
		Transform t = gameObject.transform;
		return Add(gameObject, time, () => { Vector3 from = t.localPosition; return r => t.localPosition = L(from, to, r); });
	}

	public static LTDescr moveLocalX(GameObject gameObject, float to, float time)
	{
		Transform t = gameObject.transform;
		return Add(gameObject, time, () => {
			float from = t.localPosition.x;
			return r => { Vector3 p = t.localPosition; p.x = L(from, to, r); t.localPosition = p; };
		});
	}

	public static LTDescr scale(GameObject gameObject, Vector3 to, float time)
	{
		Transform t = gameObject.transform;
		return Add(gameObject, time, () => { Vector3 from = t.localScale; return r => t.localScale = L(from, to, r); });
	}

	public static LTDescr rotateLocal(GameObject gameObject, Vector3 to, float time)
	{
		Transform t = gameObject.transform;
		// Each angle turns the short way round, as LeanTween's rotate does (350 to 0 goes up to 360).
		return Add(gameObject, time, () => {
			Vector3 from = t.localEulerAngles;
			Vector3 near = new Vector3(Near(from.x, to.x), Near(from.y, to.y), Near(from.z, to.z));
			return r => t.localEulerAngles = L(from, near, r);
		});
	}

	static float Near(float from, float to)
	{
		float d = (to - from) % 360f;
		return from + (d > 180f ? d - 360f : d < -180f ? d + 360f : d);
	}

	public static LTDescr rotateY(GameObject gameObject, float to, float time)
	{
		Transform t = gameObject.transform;
		return Add(gameObject, time, () => {
			float from = t.localEulerAngles.y;
			return r => { Vector3 e = t.localEulerAngles; e.y = L(from, to, r); t.localEulerAngles = e; };
		});
	}

	public static LTDescr rotateZ(GameObject gameObject, float to, float time)
	{
		Transform t = gameObject.transform;
		return Add(gameObject, time, () => {
			float from = t.localEulerAngles.z;
			return r => { Vector3 e = t.localEulerAngles; e.z = L(from, to, r); t.localEulerAngles = e; };
		});
	}

	/// <summary>Fades the alpha of the UI graphic (Image, RawImage, Text) on the object.</summary>
	public static LTDescr alpha(RectTransform rectTrans, float to, float time)
	{
		return Fade(rectTrans.gameObject, rectTrans.GetComponent<Graphic>(), to, time);
	}

	/// <summary>Fades the alpha of the Text on the object.</summary>
	public static LTDescr textAlpha(RectTransform rectTrans, float to, float time)
	{
		return Fade(rectTrans.gameObject, rectTrans.GetComponent<Text>(), to, time);
	}

	static LTDescr Fade(GameObject gameObject, Graphic g, float to, float time)
	{
		return Add(gameObject, time, () => {
			if (g == null) return null;
			float from = g.color.a;
			return r => { Color c = g.color; c.a = L(from, to, r); g.color = c; };
		});
	}

	/// <summary>Cancels every tween on the object; they do nothing more (no end value, no callback).</summary>
	public static void cancel(GameObject gameObject)
	{
		if (ReferenceEquals(gameObject, null)) return;
		foreach (LTDescr d in tweens)
			if (ReferenceEquals(d.target, gameObject)) d.done = true;
	}
}
