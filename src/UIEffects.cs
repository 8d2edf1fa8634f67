using UnityEngine;

/// <summary>
/// Shared pop-in effect of the HUD and menu elements.
/// </summary>
public static class UIEffects
{
	/// <summary>
	/// Sets the scale of obj to from at once, then tweens it to to over time seconds, starting
	/// after delay seconds.
	/// </summary>
	public static void scaleElementFromZero(GameObject obj, Vector3 from, Vector3 to, float time, float delay)
	{
		obj.transform.localScale = from;
		LeanTween.scale(obj, to, time).setDelay(delay);
	}

	public static void scaleElementFromZero(GameObject obj, Vector3 from, Vector3 to, float time)
	{
		scaleElementFromZero(obj, from, to, time, 0f);
	}
}
