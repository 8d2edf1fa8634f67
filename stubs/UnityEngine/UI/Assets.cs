// Stand-in for UnityEngine's art assets (Texture, Texture2D, Sprite, Font, TextMesh, TextAnchor).
// No pixels are kept: a texture is its size only. The parameterless constructors make the blank
// placeholders that Resources.Load hands out for art that is not here.
namespace UnityEngine
{
	public class Texture : Object
	{
		public int width { get; set; }
		public int height { get; set; }
	}

	public class Texture2D : Texture
	{
		/// <summary>A blank placeholder texture.</summary>
		public Texture2D() : this(64, 64)
		{
		}

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}

		/// <summary>Takes the size from PNG or JPEG data (for WWW.LoadImageIntoTexture). Data that is no
		/// image leaves an 8x8 texture and returns false, as Unity does with its "?" image.</summary>
		public bool LoadImage(byte[] data)
		{
			int w, h;
			if (ImageSize(data, out w, out h))
			{
				width = w;
				height = h;
				return true;
			}
			width = 8;
			height = 8;
			return false;
		}

		static bool ImageSize(byte[] d, out int w, out int h)
		{
			w = h = 0;
			if (d == null)
				return false;
			// PNG: signature, then the IHDR chunk with width and height (big-endian) at 16 and 20.
			if (d.Length >= 24 && d[0] == 0x89 && d[1] == 'P' && d[2] == 'N' && d[3] == 'G')
			{
				w = (d[16] << 24) | (d[17] << 16) | (d[18] << 8) | d[19];
				h = (d[20] << 24) | (d[21] << 16) | (d[22] << 8) | d[23];
				return w > 0 && h > 0;
			}
			// JPEG: walk the segments up to a start-of-frame marker.
			if (d.Length >= 4 && d[0] == 0xFF && d[1] == 0xD8)
			{
				int i = 2;
				while (i + 9 < d.Length)
				{
					if (d[i] != 0xFF) { i++; continue; }
					byte m = d[i + 1];
					if (m >= 0xC0 && m <= 0xCF && m != 0xC4 && m != 0xC8 && m != 0xCC)
					{
						h = (d[i + 5] << 8) | d[i + 6];
						w = (d[i + 7] << 8) | d[i + 8];
						return w > 0 && h > 0;
					}
					if (m == 0xD8 || m == 0x01 || (m >= 0xD0 && m <= 0xD7) || m == 0xFF) { i += m == 0xFF ? 1 : 2; continue; }
					i += 2 + ((d[i + 2] << 8) | d[i + 3]);
				}
			}
			return false;
		}
	}

	public class Sprite : Object
	{
	}

	public class Font : Object
	{
	}

	/// <summary>3D text; the project only declares fields of this type.</summary>
	public class TextMesh : Component
	{
	}

	public enum TextAnchor
	{
		MiddleCenter
	}
}
