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

		/// <summary>The target graphic as an Image: set, else the Image beside it (added if missing,
		/// as a button made in the editor always has one).</summary>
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
			set { m_Image = value; }
		}
	}

	public class Button : Selectable
	{
		public class ButtonClickedEvent : UnityEvent
		{
		}

		public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
	}

	public class Toggle : Selectable
	{
		public bool isOn { get; set; }
	}

	public class Slider : Selectable
	{
		float m_Value;
		float m_MinValue;
		float m_MaxValue = 1f;

		public float minValue
		{
			get { return m_MinValue; }
			set { m_MinValue = value; this.value = m_Value; }
		}

		public float maxValue
		{
			get { return m_MaxValue; }
			set { m_MaxValue = value; this.value = m_Value; }
		}

		/// <summary>Clamped to minValue..maxValue (0..1 unless the scene sets them), as in Unity.</summary>
		public float value
		{
			get { return m_Value; }
			set { m_Value = Mathf.Clamp(value, m_MinValue, m_MaxValue); }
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
