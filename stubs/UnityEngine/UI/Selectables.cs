// Stand-in for UnityEngine.UI's controls (Selectable, Button, Toggle, Slider, Scrollbar, InputField).
// They keep their state; nothing reacts to the pointer. The player presses a Button by calling
// onClick.Invoke() (or a handler directly) and sets a Toggle/InputField before calling its handler.
using UnityEngine.Events;

namespace UnityEngine.UI
{
	[RequireComponent(typeof(RectTransform))]
	public class Selectable : EventSystems.UIBehaviour
	{
		Image m_Image;

		public bool interactable { get; set; } = true;

		/// <summary>The target graphic as an Image: the Image beside it (added if missing, as a
		/// button made in the editor always has one).</summary>
		public Image image
		{
			get
			{
				if (m_Image == null)
					m_Image = GetComponent<Image>();
				if (m_Image == null)
					m_Image = gameObject.AddComponent<Image>();
				return m_Image;
			}
		}
	}

	public class Button : Selectable
	{
		public class ButtonClickedEvent : UnityEvent
		{
		}

		public ButtonClickedEvent onClick { get; } = new ButtonClickedEvent();
	}

	public class Toggle : Selectable
	{
		public bool isOn { get; set; }
	}

	public class Slider : Selectable
	{
		float m_Value;

		/// <summary>Clamped to 0..1 (Unity's default minValue..maxValue, which src leaves).</summary>
		public float value
		{
			get { return m_Value; }
			set { m_Value = Mathf.Clamp01(value); }
		}
	}

	public class Scrollbar : Selectable
	{
		float m_Value;

		/// <summary>The scroll position, clamped to 0..1.</summary>
		public float value
		{
			get { return m_Value; }
			set { m_Value = Mathf.Clamp01(value); }
		}
	}

	public class InputField : Selectable
	{
		string m_Text = "";

		public string text
		{
			get { return m_Text; }
			set { m_Text = value ?? ""; }
		}

		/// <summary>No on-screen keyboard here, so a field never has the focus.</summary>
		public bool isFocused
		{
			get { return false; }
		}
	}
}
