// Stand-in for UnityEngine.EventSystems: only UIBehaviour, the base of the UI components.
// The project imports the namespace in a few files and uses nothing else of it.
namespace UnityEngine.EventSystems
{
	public abstract class UIBehaviour : MonoBehaviour
	{
		/// <summary>As in Unity: the component is enabled and its GameObject active in the hierarchy.</summary>
		public virtual bool IsActive()
		{
			return isActiveAndEnabled;
		}
	}
}
