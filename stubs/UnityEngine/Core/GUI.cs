// Stand-in for UnityEngine's immediate-mode GUI (GUI, GUIStyle, GUIStyleState). Nothing is drawn:
// each OnGUI call is recorded (Engine.LastGui), and GUI.Button returns true on the frame that the
// player presses it by its label (Engine.PressGuiButton).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class GUI
	{
		static List<GuiEntry> s_Current = new List<GuiEntry>();
		static List<GuiEntry> s_Last = new List<GuiEntry>();
		static GuiEntry? s_Press;
		static GuiEntry? s_PressNow;
		static bool s_Pressed;
		static bool s_LastPressResult;

		public static bool Button(Rect position, string text)
		{
			return Button(position, text, null);
		}

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			GuiEntry e = new GuiEntry("button", position, text ?? "");
			s_Current.Add(e);
			if (s_PressNow.HasValue && !s_Pressed && s_PressNow.Value.Rect == position && s_PressNow.Value.Text == e.Text)
			{
				s_Pressed = true;
				return true;
			}
			return false;
		}

		public static void Label(Rect position, string text)
		{
			Label(position, text, null);
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			s_Current.Add(new GuiEntry("label", position, text ?? ""));
		}

		public static void DrawTexture(Rect position, Texture image)
		{
			s_Current.Add(new GuiEntry("texture", position, image == null ? "" : image.name));
		}

		internal static IReadOnlyList<GuiEntry> Last
		{
			get { return s_Last; }
		}

		/// <summary>Picks, among the last frame's buttons, the one labelled so (or an unlabelled one
		/// lying under a label with that text); it is pressed in the next frame.</summary>
		internal static bool Press(string label)
		{
			foreach (GuiEntry e in s_Last)
				if (e.Kind == "button" && e.Text == label)
				{
					s_Press = e;
					return true;
				}
			foreach (GuiEntry l in s_Last)
				if (l.Kind == "label" && l.Text == label)
					foreach (GuiEntry b in s_Last)
						if (b.Kind == "button" && b.Text == "" && b.Rect == l.Rect)
						{
							s_Press = b;
							return true;
						}
			return false;
		}

		internal static void BeginFrame()
		{
			s_Current = new List<GuiEntry>();
			s_PressNow = s_Press;
			s_Press = null;
			s_Pressed = false;
		}

		internal static void EndFrame()
		{
			s_Last = s_Current;
			if (s_PressNow.HasValue)
			{
				s_LastPressResult = s_Pressed;
				s_PressNow = null;
			}
		}

		internal static bool LastPressResult
		{
			get { return s_LastPressResult; }
		}

		internal static void Reset()
		{
			s_Current = new List<GuiEntry>();
			s_Last = new List<GuiEntry>();
			s_Press = null;
			s_PressNow = null;
			s_Pressed = false;
			s_LastPressResult = false;
		}
	}

	/// <summary>One OnGUI call of a frame: Kind is "button", "label" or "texture".</summary>
	public struct GuiEntry
	{
		public readonly string Kind;
		public readonly Rect Rect;
		public readonly string Text;

		public GuiEntry(string kind, Rect rect, string text)
		{
			Kind = kind;
			Rect = rect;
			Text = text;
		}

		public override string ToString()
		{
			return Kind + " \"" + Text + "\" at (" + Rect.x.ToString("0") + ", " + Rect.y.ToString("0") + ", " + Rect.width.ToString("0") + "x" + Rect.height.ToString("0") + ")";
		}
	}

	[Serializable]
	public class GUIStyleState
	{
		public Texture2D background;
		public Color textColor;
	}

	[Serializable]
	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();
		public GUIStyleState active = new GUIStyleState();
		public Font font;
		public int fontSize;
		public TextAnchor alignment;
		public bool wordWrap;
	}

	public static partial class Engine
	{
		/// <summary>The OnGUI buttons, labels and textures of the last frame.</summary>
		public static IReadOnlyList<GuiEntry> LastGui
		{
			get { return GUI.Last; }
		}

		/// <summary>Arms a press of an OnGUI button of the last frame (see GUI.Press); false if none matches.
		/// Run a frame after it; GuiPressDone tells whether the button was drawn and pressed.</summary>
		public static bool PressGuiButton(string label)
		{
			return GUI.Press(label);
		}

		public static bool GuiPressDone
		{
			get { return GUI.LastPressResult; }
		}
	}
}
