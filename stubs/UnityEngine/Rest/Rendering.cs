// Stand-in for UnityEngine's rendering state: ParticleSystem, Renderer (MeshRenderer), Material,
// Shader, Light, RenderSettings (fog and ambient), FogMode, QualitySettings and
// StaticBatchingUtility. Nothing is drawn; each keeps what the code sets (the quality level aside).
namespace UnityEngine
{
	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}

		public void Play(bool withChildren)
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}

		public void Emit(int count)
		{
		}
	}

	public class Material : Object
	{
		public Texture mainTexture { get; set; }
		public Color color { get; set; } = Color.white;

		internal Material Instance()
		{
			Material m = new Material();
			m.name = name.EndsWith(" (Instance)") ? name : name + " (Instance)";
			m.mainTexture = mainTexture;
			m.color = color;
			return m;
		}
	}

	public class Shader : Object
	{
	}

	/// <summary>A renderer holds the materials its object is made with (sharedMaterials; one blank
	/// material unless set). As in Unity, reading material or materials first gives the renderer its
	/// own copies, named "name (Instance)", so a change to one reaches this renderer only; materials
	/// hands out a new array of those copies, material is the first.</summary>
	public class Renderer : Component
	{
		Material[] mats = { new Material() };
		// Instance id of the renderer whose own copies mats are; a clone (Instantiate copies the
		// fields) has another id, so it makes its own copies on first use too.
		int matOwner;

		public Material[] sharedMaterials
		{
			set
			{
				mats = value;
				matOwner = 0;
			}
		}

		public Material[] materials
		{
			get
			{
				if (matOwner != GetInstanceID())
				{
					mats = System.Array.ConvertAll(mats, m => m.Instance());
					matOwner = GetInstanceID();
				}
				return (Material[])mats.Clone();
			}
		}

		public Material material
		{
			get { return materials[0]; }
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class Light : Behaviour
	{
	}

	public enum FogMode
	{
		Linear = 1,
		Exponential = 2,
		ExponentialSquared = 3
	}

	/// <summary>The scene's fog and ambient light, with Unity's defaults (back to them on Engine.Reset).</summary>
	public static class RenderSettings
	{
		public static bool fog { get; set; }
		public static FogMode fogMode { get; set; }
		public static Color fogColor { get; set; }
		public static float fogDensity { get; set; }
		public static float fogStartDistance { get; set; }
		public static float fogEndDistance { get; set; }
		public static float ambientIntensity { get; set; }
		public static Color ambientLight { get; set; }

		static RenderSettings()
		{
			Defaults();
			Engine.Resetting += Defaults;
		}

		static void Defaults()
		{
			fog = false;
			fogMode = FogMode.ExponentialSquared;
			fogColor = new Color(0.5f, 0.5f, 0.5f, 1f);
			fogDensity = 0.01f;
			fogStartDistance = 0f;
			fogEndDistance = 300f;
			ambientIntensity = 1f;
			ambientLight = new Color(0.2f, 0.2f, 0.2f, 1f);
		}
	}

	/// <summary>Nothing reads the quality level back, so setting it changes nothing.</summary>
	public static class QualitySettings
	{
		public static void SetQualityLevel(int index, bool applyExpensiveChanges)
		{
		}
	}

	public static class StaticBatchingUtility
	{
		/// <summary>Nothing is drawn, so there is nothing to batch.</summary>
		public static void Combine(GameObject staticBatchRoot)
		{
		}
	}
}
