// Stand-in for UnityEngine's rendering state: ParticleSystem, Renderer (MeshRenderer,
// SkinnedMeshRenderer), Material, Shader, Light, RenderSettings (fog and ambient), FogMode,
// QualitySettings and StaticBatchingUtility. Nothing is drawn; each keeps what the code sets.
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

	/// <summary>A renderer holds its materials (one blank material unless the scene sets more). As in
	/// Unity, reading materials or material first gives the renderer its own copies, named
	/// "name (Instance)", so a change to them reaches this renderer only; materials hands out a new
	/// array of those copies.</summary>
	public class Renderer : Component
	{
		Material[] mats = { new Material() };
		// Instance id of the renderer whose own copies mats holds; a clone (Instantiate copies the
		// fields) has another id, so it makes its own copies on first use too.
		int matsOwner;

		public bool enabled { get; set; } = true;

		public Material[] materials
		{
			get { return (Material[])Own().Clone(); }
			set { mats = value != null ? (Material[])value.Clone() : new Material[0]; }
		}

		public Material material
		{
			get
			{
				Material[] m = Own();
				if (m.Length == 0)
					mats = m = new[] { new Material() };
				return m[0];
			}
			set
			{
				Own();
				if (mats.Length == 0)
					mats = new Material[1];
				mats[0] = value;
			}
		}

		Material[] Own()
		{
			if (matsOwner != GetInstanceID())
			{
				Material[] copies = new Material[mats.Length];
				for (int i = 0; i < mats.Length; i++)
					copies[i] = mats[i] == null ? null : mats[i].Instance();
				mats = copies;
				matsOwner = GetInstanceID();
			}
			return mats;
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class SkinnedMeshRenderer : Renderer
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

	/// <summary>The quality level (default 5, the highest of Unity's six), back to it on Engine.Reset.</summary>
	public static class QualitySettings
	{
		static int level = 5;

		static QualitySettings()
		{
			Engine.Resetting += () => level = 5;
		}

		public static void SetQualityLevel(int index, bool applyExpensiveChanges)
		{
			level = index;
		}

		public static int GetQualityLevel()
		{
			return level;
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
