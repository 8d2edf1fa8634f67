// Stand-in for Unity's RequireComponent attribute, which the stand-in itself honours: AddComponent
// adds the named component first (a Transform subclass such as RectTransform replaces the Transform).
using System;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public sealed class RequireComponent : Attribute
	{
		internal readonly Type m_Type;

		public RequireComponent(Type requiredComponent)
		{
			m_Type = requiredComponent;
		}
	}
}
