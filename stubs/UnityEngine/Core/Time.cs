// Stand-in for UnityEngine.Time, Screen, SleepTimeout and Debug. Time runs in fixed frames of
// Engine.FrameTime (1/30 s); the screen has a fixed size; Debug writes through Engine (see Engine.cs).
using System;

namespace UnityEngine
{
	public static class Time
	{
		static float s_Time, s_TimeScale = 1f;
		static int s_FrameCount;

		/// <summary>Game time at the start of this frame (scaled).</summary>
		public static float time
		{
			get { return s_Time; }
		}

		/// <summary>
		/// This is a fixed step, Engine.FrameTime times timeScale, whereas Unity measures the real
		/// duration of the last frame before scaling it.
		/// </summary>
		public static float deltaTime
		{
			get { return Engine.FrameTime * s_TimeScale; }
		}

		public static float timeScale
		{
			get { return s_TimeScale; }
			set { s_TimeScale = value < 0f ? 0f : value; }
		}

		public static int frameCount
		{
			get { return s_FrameCount; }
		}

		internal static void BeginFrame()
		{
			s_FrameCount++;
			if (s_FrameCount > 1)
			{
				s_Time += deltaTime;
			}
		}

		internal static void Reset()
		{
			s_Time = 0f;
			s_TimeScale = 1f;
			s_FrameCount = 0;
		}
	}

	public static class Screen
	{
		public const int DefaultWidth = 1280, DefaultHeight = 720;
		static int s_Width = DefaultWidth, s_Height = DefaultHeight;

		public static int width
		{
			get { return s_Width; }
		}

		public static int height
		{
			get { return s_Height; }
		}

		public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			if (width > 0 && height > 0)
			{
				s_Width = width;
				s_Height = height;
			}
		}

		internal static void Reset()
		{
			s_Width = DefaultWidth;
			s_Height = DefaultHeight;
			sleepTimeout = SleepTimeout.SystemSetting;
		}
	}

	public sealed class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Engine.WriteLog("log", ToText(message));
		}

		public static void LogWarning(object message)
		{
			Engine.WriteLog("warning", ToText(message));
		}

		public static void LogError(object message)
		{
			Engine.WriteLog("error", ToText(message));
		}

		public static void LogException(Exception exception)
		{
			if (exception == null)
			{
				Engine.WriteLog("exception", "Null");
				return;
			}
			// The frames of the engine's own reflection call are left out.
			string trace = exception.StackTrace ?? "";
			int cut = trace.IndexOf("   at InvokeStub_");
			if (cut < 0)
				cut = trace.IndexOf("   at System.Reflection.");
			if (cut >= 0)
				trace = trace.Substring(0, cut);
			Engine.WriteLog("exception", (exception.GetType().Name + ": " + exception.Message + "\n" + trace).TrimEnd());
		}

		static string ToText(object message)
		{
			return message == null ? "Null" : message.ToString();
		}
	}
}
