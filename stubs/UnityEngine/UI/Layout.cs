// Stand-in for UnityEngine.UI's ScrollRect and GraphicRaycaster: state only.
// GraphicRaycaster.enabled (from Behaviour) is what the code uses to block input on a canvas.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	[RequireComponent(typeof(RectTransform))]
	public class ScrollRect : UIBehaviour
	{
		public RectTransform content { get; set; }
	}

	public class GraphicRaycaster : UIBehaviour
	{
	}
}
