// Stand-in for UnityEngine.Matrix4x4: src only declares fields of this type (a GUI matrix it never uses).
namespace UnityEngine
{
	public struct Matrix4x4
	{
	}
}
