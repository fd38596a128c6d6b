// Stand-in for UnityEngine's Texture, Texture2D, RenderTexture, ProceduralTexture, Graphics and their enums: CPU pixel storage with a box-filtered mip chain.
using System;

namespace UnityEngine
{
	// Unity's exception for engine misuse (here: reading an unreadable texture).
	public class UnityException : Exception { public UnityException(string message) : base(message) { } }

	public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGB565 = 7, DXT1 = 10, DXT5 = 12, BGRA32 = 14, RGBAFloat = 20 }
	public enum TextureWrapMode { Repeat = 0, Clamp = 1, Mirror = 2, MirrorOnce = 3 }

	public class Texture : Object
	{
		protected int w, h;
		public virtual int width { get => w; }
		public virtual int height { get => h; }
		public TextureWrapMode wrapMode { get; set; }
		public virtual int mipmapCount => 1;
	}

	public class Texture2D : Texture
	{
		Color[][] mips;
		bool readable = true;
		public TextureFormat format { get; private set; }

		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
		public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
		{
			name = "";
			Init(width, height, textureFormat, mipChain);
		}

		void Init(int width, int height, TextureFormat f, bool mipChain)
		{
			w = Math.Max(1, width); h = Math.Max(1, height); format = f;
			int n = mipChain ? 1 + (int)Math.Floor(Math.Log(Math.Max(w, h), 2) + 1e-9) : 1;
			mips = new Color[n][];
			for (int m = 0; m < n; m++) mips[m] = new Color[MipW(m) * MipH(m)];
		}

		int MipW(int m) => Math.Max(1, w >> m);
		int MipH(int m) => Math.Max(1, h >> m);
		public override int mipmapCount => mips.Length;

		void CheckReadable()
		{
			if (!readable) throw new UnityException("Texture '" + name + "' is not readable, the texture memory can not be accessed from scripts. You can make the texture readable in the Texture Import Settings.");
		}

		int Wrap(int i, int size) => wrapMode == TextureWrapMode.Clamp ? Math.Clamp(i, 0, size - 1) : ((i % size) + size) % size;

		public Color GetPixel(int x, int y) => GetPixel(x, y, 0);
		public Color GetPixel(int x, int y, int mipLevel)
		{
			CheckReadable();
			int mw = MipW(mipLevel), mh = MipH(mipLevel);
			return mips[mipLevel][Wrap(y, mh) * mw + Wrap(x, mw)];
		}

		// Unity's rule: u*width picks the texel, so UV (0,0) is the bottom-left texel; indices wrap or clamp by wrapMode. Samples mip 0.
		public Color GetPixelBilinear(float u, float v)
		{
			CheckReadable();
			float fx = u * w, fy = v * h;
			int x0 = (int)Math.Floor(fx), y0 = (int)Math.Floor(fy);
			float tx = fx - x0, ty = fy - y0;
			Color c00 = GetPixel(x0, y0), c10 = GetPixel(x0 + 1, y0), c01 = GetPixel(x0, y0 + 1), c11 = GetPixel(x0 + 1, y0 + 1);
			return Color.LerpUnclamped(Color.LerpUnclamped(c00, c10, tx), Color.LerpUnclamped(c01, c11, tx), ty);
		}

		public Color[] GetPixels() => GetPixels(0);
		public Color[] GetPixels(int miplevel)
		{
			CheckReadable();
			return (Color[])mips[miplevel].Clone();
		}

		public void SetPixel(int x, int y, Color color)
		{
			CheckReadable();
			// Out-of-range coordinates are dropped here, whereas Unity clamps or repeats them by
			// wrapMode; GetPixel in this stub does wrap.
			if (x >= 0 && y >= 0 && x < w && y < h) mips[0][y * w + x] = color;
		}

		public void SetPixels(Color[] colors) => SetPixels(colors, 0);
		public void SetPixels(Color[] colors, int miplevel)
		{
			CheckReadable();
			Color[] dst = mips[miplevel];
			if (colors == null || colors.Length < dst.Length) throw new ArgumentException("Texture2D.SetPixels: size of data to be filled was larger than the size of data available");
			Array.Copy(colors, dst, dst.Length);
		}

		public void SetPixels32(Color32[] colors) => SetPixels32(colors, 0);
		public void SetPixels32(Color32[] colors, int miplevel) => SetPixels(Array.ConvertAll(colors, c => (Color)c), miplevel);

		// Rebuilds the mip chain from level 0 with a 2x2 box filter; makeNoLongerReadable drops CPU access as in Unity.
		public void Apply() => Apply(true, false);
		public void Apply(bool updateMipmaps, bool makeNoLongerReadable)
		{
			CheckReadable();
			if (updateMipmaps)
				for (int m = 1; m < mips.Length; m++)
				{
					int pw = MipW(m - 1), ph = MipH(m - 1), mw = MipW(m), mh = MipH(m);
					Color[] src = mips[m - 1], dst = mips[m];
					for (int y = 0; y < mh; y++)
						for (int x = 0; x < mw; x++)
						{
							int x0 = Math.Min(2 * x, pw - 1), x1 = Math.Min(2 * x + 1, pw - 1), y0 = Math.Min(2 * y, ph - 1), y1 = Math.Min(2 * y + 1, ph - 1);
							dst[y * mw + x] = (src[y0 * pw + x0] + src[y0 * pw + x1] + src[y1 * pw + x0] + src[y1 * pw + x1]) / 4f;
						}
				}
			if (makeNoLongerReadable) readable = false;
		}

		// As in Unity the pixels after a resize are undefined; here they are cleared.
		public bool Resize(int width, int height) => Resize(width, height, format, mips.Length > 1);
		public bool Resize(int width, int height, TextureFormat format, bool hasMipMap)
		{
			CheckReadable();
			Init(width, height, format, hasMipMap);
			return true;
		}

		// Copies from the active render texture; the stand-in's render textures hold no pixels, so the area reads as clear.
		public void ReadPixels(Rect source, int destX, int destY)
		{
			CheckReadable();
			for (int y = 0; y < (int)source.height; y++)
				for (int x = 0; x < (int)source.width; x++)
					SetPixel(destX + x, destY + y, Color.clear);
		}
	}

	public class RenderTexture : Texture
	{
		public static RenderTexture active { get; set; }
		public RenderTexture(int width, int height, int depth) { name = ""; w = width; h = height; }
		/// <summary>
		/// Each call makes a new texture and ReleaseTemporary does nothing, unlike Unity, which
		/// pools temporary render textures and reuses them.
		/// </summary>
		public static RenderTexture GetTemporary(int width, int height) => new RenderTexture(width, height, 0);
		public static void ReleaseTemporary(RenderTexture temp) { }
	}

	public sealed class ProceduralTexture : Texture
	{
		ProceduralTexture() { }
		/// <summary>
		/// Always returns a zeroed block of the requested size, unlike Unity, which returns the
		/// texture's actual pixels.
		/// </summary>
		public Color32[] GetPixels32(int x, int y, int blockWidth, int blockHeight) => new Color32[blockWidth * blockHeight];
	}

	public sealed class Graphics
	{
		// Nothing is drawn: blits are no-ops.
		public static void Blit(Texture source, RenderTexture dest) { }
		public static void Blit(Texture source, RenderTexture dest, Material mat, int pass = -1) { }
	}
}
