// Stand-in for UnityEngine.Input, Touch and TouchPhase. Nothing reads a device: the player
// injects touches (Engine.Tap / Engine.Drag), one input frame per engine frame. A touch also
// arrives as mouse button 0 unless Input.simulateMouseWithTouches is false, as on a phone.
// Screen points are in pixels with the origin at the bottom left.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase
	{
		Began,
		Moved,
		Ended,
		Canceled
	}

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Input
	{
		static readonly Queue<Touch?> s_Pending = new Queue<Touch?>();
		static Touch[] s_Touches = new Touch[0];
		static bool s_Down, s_Held, s_Up;
		static Vector3 s_MousePosition;

		public static bool multiTouchEnabled { get; set; } = true;

		public static bool simulateMouseWithTouches { get; set; } = true;

		/// <summary>A phone lying flat, screen up.</summary>
		public static Vector3 acceleration
		{
			get { return new Vector3(0f, 0f, -1f); }
		}

		public static Vector3 mousePosition
		{
			get { return s_MousePosition; }
		}

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && s_Down;
		}

		public static bool GetMouseButton(int button)
		{
			return button == 0 && s_Held;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return button == 0 && s_Up;
		}

		public static Touch[] touches
		{
			get { return (Touch[])s_Touches.Clone(); }
		}

		public static int touchCount
		{
			get { return s_Touches.Length; }
		}

		public static Touch GetTouch(int index)
		{
			return s_Touches[index];
		}

		// ---- driven by the engine ----

		internal static void Enqueue(Touch? t)
		{
			s_Pending.Enqueue(t);
		}

		internal static void BeginFrame()
		{
			s_Down = s_Held = s_Up = false;
			Touch? t = s_Pending.Count > 0 ? s_Pending.Dequeue() : null;
			if (t == null)
			{
				s_Touches = new Touch[0];
				return;
			}
			Touch touch = t.Value;
			s_Touches = new[] { touch };
			if (simulateMouseWithTouches)
			{
				s_MousePosition = new Vector3(touch.position.x, touch.position.y, 0f);
				s_Down = touch.phase == TouchPhase.Began;
				s_Up = touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled;
				s_Held = !s_Up;
			}
		}

		internal static void Reset()
		{
			s_Pending.Clear();
			s_Touches = new Touch[0];
			s_Down = s_Held = s_Up = false;
			s_MousePosition = Vector3.zero;
			multiTouchEnabled = true;
			simulateMouseWithTouches = true;
		}
	}

	public static partial class Engine
	{
		/// <summary>A tap at a screen point: touch Began (mouse down) next frame, Ended (mouse up) the frame after.</summary>
		public static void Tap(float x, float y)
		{
			Vector2 p = new Vector2(x, y);
			Input.Enqueue(new Touch { fingerId = 0, position = p, phase = TouchPhase.Began });
			Input.Enqueue(new Touch { fingerId = 0, position = p, phase = TouchPhase.Ended });
		}

		/// <summary>A swipe from (x1, y1) to (x2, y2): Began, then Moved over the given number of frames, then Ended.</summary>
		public static void Drag(float x1, float y1, float x2, float y2, int frames)
		{
			if (frames < 1)
				frames = 1;
			Vector2 from = new Vector2(x1, y1);
			Input.Enqueue(new Touch { fingerId = 0, position = from, phase = TouchPhase.Began });
			Vector2 prev = from;
			for (int i = 1; i <= frames; i++)
			{
				Vector2 p = Vector2.Lerp(from, new Vector2(x2, y2), (float)i / frames);
				Input.Enqueue(new Touch { fingerId = 0, position = p, deltaPosition = p - prev, phase = TouchPhase.Moved });
				prev = p;
			}
			Input.Enqueue(new Touch { fingerId = 0, position = prev, phase = TouchPhase.Ended });
		}
	}
}
