// Stand-in for UnityEngine.LayerMask: a 32-bit mask of layers, and the layer name table.
// Unity's built-in layers are named; a project layer name (set in the editor, not in this code)
// gets the next free user layer (8..31) the first time it is asked for, and keeps it.

namespace UnityEngine
{
	public struct LayerMask
	{
		int m_Mask;

		public int value { get { return m_Mask; } }

		public static implicit operator int(LayerMask mask) { return mask.m_Mask; }
		public static implicit operator LayerMask(int intVal) { LayerMask m; m.m_Mask = intVal; return m; }

		static readonly string[] names = new string[32];
		static LayerMask()
		{
			names[0] = "Default";
			names[1] = "TransparentFX";
			names[2] = "Ignore Raycast";
			names[4] = "Water";
			names[5] = "UI";
		}

		public static int NameToLayer(string layerName)
		{
			if (string.IsNullOrEmpty(layerName)) return -1;
			for (int i = 0; i < 32; i++) if (names[i] == layerName) return i;
			for (int i = 8; i < 32; i++)
			{
				if (names[i] == null) { names[i] = layerName; return i; }
			}
			return -1;
		}

		public override string ToString() { return m_Mask.ToString(); }
	}
}
