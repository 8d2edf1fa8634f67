// Stand-in for Unity's coroutine yields: YieldInstruction, WaitForSeconds, Coroutine,
// CustomYieldInstruction (the base of WWW), AsyncOperation and ResourceRequest. The engine's
// coroutine runner (Engine.Loop.cs) decides when a yielded value lets the routine go on.
using System.Collections;

namespace UnityEngine
{
	public class YieldInstruction
	{
	}

	/// <summary>Resumes once this many seconds of scaled game time have passed.</summary>
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float m_Seconds;

		public WaitForSeconds(float seconds)
		{
			m_Seconds = seconds;
		}
	}

	/// <summary>What StartCoroutine returns; yielding it waits until that routine has finished.</summary>
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour m_Owner;
		internal readonly System.Collections.Generic.Stack<IEnumerator> m_Stack = new System.Collections.Generic.Stack<IEnumerator>();
		internal object m_Wait;
		internal int m_WaitFrame;
		internal float m_ResumeTime;
		internal bool m_Done;

		internal Coroutine()
		{
		}
	}

	/// <summary>A yield that waits while keepWaiting is true (checked once a frame). Being an
	/// IEnumerator, it runs as a nested routine: MoveNext returns keepWaiting.</summary>
	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }

		public object Current
		{
			get { return null; }
		}

		public bool MoveNext()
		{
			return keepWaiting;
		}

		public void Reset()
		{
		}
	}

	/// <summary>A background operation (a scene load, UnloadUnusedAssets): yielding it waits until isDone.</summary>
	public class AsyncOperation : YieldInstruction
	{
		internal bool m_IsDone;

		public bool isDone
		{
			get { return m_IsDone; }
		}
	}

	/// <summary>What Resources.LoadAsync returns: done at once, with the loaded asset.</summary>
	public class ResourceRequest : AsyncOperation
	{
		internal Object m_Asset;

		public Object asset
		{
			get { return m_Asset; }
		}
	}
}
