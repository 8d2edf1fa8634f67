// Stand-in for UnityEngine's Canvas, CanvasGroup and RectTransform: state only, no layout.
namespace UnityEngine
{
	/// <summary>A UI root; its enabled flag (from Behaviour) is what the code reads and writes.</summary>
	[RequireComponent(typeof(RectTransform))]
	public class Canvas : Behaviour
	{
	}

	public class CanvasGroup : Behaviour
	{
		public float alpha { get; set; } = 1f;
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta { get; set; }
	}
}
