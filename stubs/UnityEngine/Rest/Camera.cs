// Stand-in for UnityEngine.Camera: a pinhole projection from the camera's transform (position and
// rotation, looking along +z) and its vertical fieldOfView, over its viewport rect of the screen
// (Screen.width x Screen.height, origin bottom-left). Nothing is drawn.
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public float nearClipPlane = 0.3f;
		public float farClipPlane = 1000f;
		public float depth;
		public bool orthographic;
		public float orthographicSize = 5f;
		public Rect rect = new Rect(0f, 0f, 1f, 1f);
		public Color backgroundColor = new Color(0.19f, 0.3f, 0.47f, 0f);

		/// <summary>The first enabled camera on an active GameObject tagged "MainCamera" (scene
		/// creation order); else the first camera on an active GameObject; else null.</summary>
		public static Camera main
		{
			get
			{
				Camera fallback = null;
				foreach (GameObject go in Engine.SceneObjects())
				{
					if (!go.activeInHierarchy)
						continue;
					foreach (Component comp in go.m_Components)
					{
						Camera c = comp as Camera;
						if (c == null)
							continue;
						if (c.enabled && go.CompareTag("MainCamera"))
							return c;
						if (fallback == null)
							fallback = c;
					}
				}
				return fallback;
			}
		}

		float PixelX { get { return rect.x * Screen.width; } }
		float PixelY { get { return rect.y * Screen.height; } }
		float PixelWidth { get { return rect.width * Screen.width; } }
		float PixelHeight { get { return rect.height * Screen.height; } }

		/// <summary>Width over height of the camera's part of the screen.</summary>
		public float aspect
		{
			get { return PixelHeight > 0f ? PixelWidth / PixelHeight : 1f; }
		}

		// Half the view's height and width at distance 1 (perspective) or in world units (orthographic).
		float HalfHeight
		{
			get { return orthographic ? orthographicSize : Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad); }
		}

		/// <summary>Screen pixels (x, y) of a world point, and its depth in front of the camera (z).</summary>
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float hh = HalfHeight;
			float hw = hh * aspect;
			float nx, ny;
			if (orthographic)
			{
				nx = local.x / hw;
				ny = local.y / hh;
			}
			else
			{
				float z = local.z == 0f ? 1e-6f : local.z;
				nx = local.x / (z * hw);
				ny = local.y / (z * hh);
			}
			return new Vector3(PixelX + (nx + 1f) * 0.5f * PixelWidth, PixelY + (ny + 1f) * 0.5f * PixelHeight, local.z);
		}

		/// <summary>The ray from the near plane through a screen point (z is ignored).</summary>
		public Ray ScreenPointToRay(Vector3 position)
		{
			float nx = PixelWidth > 0f ? (position.x - PixelX) / PixelWidth * 2f - 1f : 0f;
			float ny = PixelHeight > 0f ? (position.y - PixelY) / PixelHeight * 2f - 1f : 0f;
			float hh = HalfHeight;
			float hw = hh * aspect;
			Quaternion rot = transform.rotation;
			Vector3 pos = transform.position;
			if (orthographic)
				return new Ray(pos + rot * new Vector3(nx * hw, ny * hh, nearClipPlane), rot * Vector3.forward);
			Vector3 dir = new Vector3(nx * hw, ny * hh, 1f);
			return new Ray(pos + rot * (dir * nearClipPlane), (rot * dir).normalized);
		}
	}
}
