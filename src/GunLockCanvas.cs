/*
 * Shows, hides and animates an overlay by pairing CanvasGroup alpha with the GraphicRaycaster, so
 * a hidden canvas neither draws nor takes clicks. triggerUnlock shrinks the rank image and text
 * panel into the centre, enlarges the title backing, swaps in the granted text and plays particles
 * after the background fades. About 2.5 seconds later it hides the canvas and calls reset, which
 * restores the locked layout and text.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using I2.Loc;
using UnityEngine.UI;

public class GunLockCanvas : MonoBehaviour 
{
	/// <summary>
	/// Assigned only in Start, so calling enable or disable before Start runs would find it null.
	/// </summary>
	private CanvasGroup gunCanvas;

	public RectTransform rankImage;
	public RectTransform contentText;
	public RectTransform titleBG;
	public RectTransform titleText;
	public ParticleSystem ps;
	public RectTransform BG;

	// Use this for initialization
	void  Start () 
	{
		gunCanvas = GetComponent<CanvasGroup> ();
		gunCanvas.alpha = 0;
		GetComponent<GraphicRaycaster> ().enabled = false;
	}
	
	public void enable()
	{
		gunCanvas.alpha = 1;
		GetComponent<GraphicRaycaster> ().enabled = true;
	}

	public void disable()
	{
		gunCanvas.alpha = 0;
		GetComponent<GraphicRaycaster> ().enabled = false;
	}

	public void triggerUnlock()
	{
		// The particles start only once the half-second background fade completes.
		LeanTween.alpha (BG, 0, 0.5f).setOnComplete (delegate {ps.Play();});
		LeanTween.moveLocal (rankImage.gameObject, Vector3.zero, 0.5f).setEase (LeanTweenType.easeInOutQuad);
		LeanTween.scale (rankImage.gameObject, Vector3.zero, 0.5f).setEase (LeanTweenType.easeInOutQuad);
		LeanTween.moveLocal (contentText.transform.parent.gameObject, Vector3.zero, 0.5f).setEase (LeanTweenType.easeInOutQuad);
		LeanTween.scale (contentText.transform.parent.gameObject, Vector3.zero, 0.5f).setEase (LeanTweenType.easeInOutQuad);
		LeanTween.moveLocal (titleBG.gameObject, Vector3.zero, 0.5f).setEase (LeanTweenType.easeInOutQuad);
		LeanTween.scale (titleBG.gameObject, new Vector3 (1.5f, 1.5f, 1.5f), 0.5f).setEase (LeanTweenType.easeInOutQuad);
		titleText.GetComponent<Text> ().text = ScriptLocalization.Special_access_granted;
		// The 2.5 s delay leaves about 2 s after the 0.5 s tweens for the particles before the
		// canvas hides.
		LeanTween.delayedCall (2.5f, delegate {disable(); reset();});
	}

	public void reset()
	{
		// The background fades back to half alpha while every other element jumps straight to its
		// locked position.
		LeanTween.alpha (BG, 0.5f, 0.5f);
		rankImage.transform.localScale = new Vector3 (1, 1, 1);
		rankImage.transform.localPosition = new Vector3 (0, 75, 0);
		contentText.transform.parent.localScale = new Vector3 (1, 1, 1);
		contentText.transform.parent.localPosition = new Vector3 (0, -80, 0);
		titleBG.transform.localScale = new Vector3 (1, 1, 1);
		titleBG.transform.localPosition = new Vector3 (0, -30, 0);
		titleText.GetComponent<Text> ().text = ScriptLocalization.Special_Access_Required;
	}
}
