// Stand-in for the FxPro image-effects asset: the camera component src switches off. Nothing is drawn.
using UnityEngine;

public class FxPro : MonoBehaviour
{
	public bool ColorEffectsEnabled = true;
}
