using UnityEngine;

/// <summary>
/// A shine strip over a counter or a mission panel: makeItShine sweeps it once across, from
/// startX to endX (local x) in shineTime seconds.
/// </summary>
public class Shiner : MonoBehaviour
{
	public float startX = -300f;
	public float endX = 300f;
	public float shineTime = 0.6f;

	public void makeItShine()
	{
		LeanTween.cancel(gameObject);
		Vector3 pos = transform.localPosition;
		transform.localPosition = new Vector3(startX, pos.y, pos.z);
		LeanTween.moveLocal(gameObject, new Vector3(endX, pos.y, pos.z), shineTime);
	}
}
