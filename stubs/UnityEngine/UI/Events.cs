// Stand-in for UnityEngine.Events (UnityAction, UnityEvent): a list of runtime listeners that
// Invoke calls in the order they were added. Serialized (scene) listeners are not modelled.
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		readonly List<UnityAction> listeners = new List<UnityAction>();

		public void AddListener(UnityAction call)
		{
			listeners.Add(call);
		}

		public void RemoveAllListeners()
		{
			listeners.Clear();
		}

		/// <summary>Calls the listeners present when it starts; one added meanwhile waits for the next call.</summary>
		public void Invoke()
		{
			foreach (UnityAction call in listeners.ToArray())
				call();
		}
	}
}
