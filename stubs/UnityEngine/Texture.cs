// Stand-in for the engine (UnityEngine): textures that hold real pixels, with a PNG writer and
// reader (8-bit RGB and RGBA, the format EncodeToPNG writes and placeholder art uses).
using System;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
	public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGB565 = 7, DXT1 = 10, DXT5 = 12, RGBA4444 = 13 }
	public enum FilterMode { Point, Bilinear, Trilinear }
	public enum TextureWrapMode { Repeat, Clamp }

	public partial class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
		public FilterMode filterMode = FilterMode.Bilinear;
		public TextureWrapMode wrapMode;
		public int anisoLevel = 1;
		public float mipMapBias;
	}

	public partial class Texture2D : Texture
	{
		Color[] pixels;
		public TextureFormat format { get; private set; }
		/// <summary>
		/// Always 1 in this stub, and the mipmap flag of the constructors is ignored, whereas Unity
		/// builds a mip chain and counts its levels (a 256 by 256 texture with mipmaps reports 9).
		/// </summary>
		public int mipmapCount { get { return 1; } }

		public Texture2D (int width, int height) : this (width, height, TextureFormat.RGBA32, true) { }
		public Texture2D (int width, int height, TextureFormat format, bool mipmap)
		{
			base.width = width; base.height = height; this.format = format;
			pixels = new Color[width * height];
			// A new texture is white, as the engine fills one.
			for (int i = 0; i < pixels.Length; i++) pixels [i] = Color.white;
		}
		public Texture2D (int width, int height, TextureFormat format, bool mipmap, bool linear) : this (width, height, format, mipmap) { }
		/// <summary>A blank placeholder of a size, filled with one colour.</summary>
		public static Texture2D Blank (string name, int width, int height, Color fill)
		{
			Texture2D t = new Texture2D (width, height) { name = name };
			for (int i = 0; i < t.pixels.Length; i++) t.pixels [i] = fill;
			return t;
		}
		public static Texture2D whiteTexture { get { return Blank ("white", 4, 4, Color.white); } }
		public static Texture2D blackTexture { get { return Blank ("black", 4, 4, Color.black); } }

		internal override Object CopyAsset ()
		{
			Texture2D t = (Texture2D)base.CopyAsset ();
			t.pixels = (Color[])pixels.Clone ();
			return t;
		}

		int Index (int x, int y)
		{
			if (wrapMode == TextureWrapMode.Repeat) { x = ((x % width) + width) % width; y = ((y % height) + height) % height; }
			else { x = Mathf.Clamp (x, 0, width - 1); y = Mathf.Clamp (y, 0, height - 1); }
			return y * width + x;
		}
		public Color GetPixel (int x, int y) { return pixels [Index (x, y)]; }
		public void SetPixel (int x, int y, Color c) { if (x >= 0 && y >= 0 && x < width && y < height) pixels [y * width + x] = c; }
		/// <summary>
		/// Takes the nearest pixel at the truncated coordinates and does no blending, whereas Unity
		/// interpolates between the four neighbouring pixels.
		/// </summary>
		public Color GetPixelBilinear (float u, float v) { return GetPixel ((int)(u * width), (int)(v * height)); }
		public Color[] GetPixels () { return (Color[])pixels.Clone (); }
		public Color[] GetPixels (int miplevel) { return GetPixels (); }
		public Color[] GetPixels (int x, int y, int blockWidth, int blockHeight)
		{
			Color[] block = new Color[blockWidth * blockHeight];
			for (int j = 0; j < blockHeight; j++)
				for (int i = 0; i < blockWidth; i++) block [j * blockWidth + i] = GetPixel (x + i, y + j);
			return block;
		}
		public void SetPixels (Color[] colors) { SetPixels (0, 0, width, height, colors); }
		public void SetPixels (Color[] colors, int miplevel) { SetPixels (colors); }
		public void SetPixels (int x, int y, int blockWidth, int blockHeight, Color[] colors)
		{
			for (int j = 0; j < blockHeight; j++)
				for (int i = 0; i < blockWidth; i++) SetPixel (x + i, y + j, colors [j * blockWidth + i]);
		}
		public Color32[] GetPixels32 () { Color32[] c = new Color32[pixels.Length]; for (int i = 0; i < c.Length; i++) c [i] = pixels [i]; return c; }
		public void SetPixels32 (Color32[] colors) { for (int i = 0; i < colors.Length && i < pixels.Length; i++) pixels [i] = colors [i]; }
		/// <summary>
		/// These do nothing here, whereas Unity uploads the pixels to the GPU and, with
		/// makeNoLongerReadable, makes later pixel reads fail.
		/// </summary>
		public void Apply () { }
		public void Apply (bool updateMipmaps) { }
		public void Apply (bool updateMipmaps, bool makeNoLongerReadable) { }
		/// <summary>
		/// The stub clears the pixels to transparent black (the default Color), whereas Unity
		/// leaves the contents undefined after a resize.
		/// </summary>
		public bool Resize (int w, int h) { width = w; height = h; pixels = new Color[w * h]; return true; }
		public bool Resize (int w, int h, TextureFormat f, bool mipmap) { format = f; return Resize (w, h); }
		/// <summary>
		/// Leaves the pixels and the format unchanged, whereas Unity converts the texture to a DXT
		/// format.
		/// </summary>
		public void Compress (bool highQuality) { }

		/// <summary>There is no renderer: the screen read is blank (the camera's clear colour, black).</summary>
		public void ReadPixels (Rect source, int destX, int destY) { ReadPixels (source, destX, destY, false); }
		public void ReadPixels (Rect source, int destX, int destY, bool recalculateMipMaps)
		{
			for (int j = 0; j < (int)source.height; j++)
				for (int i = 0; i < (int)source.width; i++) SetPixel (destX + i, destY + j, Color.black);
		}

		public byte[] EncodeToPNG ()
		{
			MemoryStream raw = new MemoryStream ();
			for (int y = height - 1; y >= 0; y--) {
				raw.WriteByte (0);
				for (int x = 0; x < width; x++) {
					Color32 c = pixels [y * width + x];
					raw.WriteByte (c.r); raw.WriteByte (c.g); raw.WriteByte (c.b); raw.WriteByte (c.a);
				}
			}
			MemoryStream z = new MemoryStream ();
			using (ZLibStream zs = new ZLibStream (z, CompressionLevel.Fastest, true)) raw.WriteTo (zs);
			MemoryStream png = new MemoryStream ();
			png.Write (new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
			byte[] header = new byte[13];
			BigEndian (header, 0, width); BigEndian (header, 4, height);
			header [8] = 8; header [9] = 6;
			Chunk (png, "IHDR", header);
			Chunk (png, "IDAT", z.ToArray ());
			Chunk (png, "IEND", new byte[0]);
			return png.ToArray ();
		}
		/// <summary>
		/// Returns PNG bytes, not the JPEG data that Unity returns.
		/// </summary>
		public byte[] EncodeToJPG () { return EncodeToPNG (); }

		/// <summary>
		/// Only 8-bit, non-interlaced PNG in greyscale, greyscale with alpha, RGB or RGBA loads
		/// here, and palette PNGs and JPEG files give false, whereas Unity loads both.
		/// </summary>
		public bool LoadImage (byte[] data)
		{
			if (data == null || data.Length < 33 || data [0] != 137 || data [1] != 80) return false;
			int pos = 8, w = 0, h = 0, colorType = 6;
			MemoryStream idat = new MemoryStream ();
			while (pos + 8 <= data.Length) {
				int len = (data [pos] << 24) | (data [pos + 1] << 16) | (data [pos + 2] << 8) | data [pos + 3];
				string type = System.Text.Encoding.ASCII.GetString (data, pos + 4, 4);
				if (type == "IHDR") {
					w = ReadBig (data, pos + 8); h = ReadBig (data, pos + 12);
					if (data [pos + 16] != 8 || data [pos + 20] != 0) return false;
					colorType = data [pos + 17];
				} else if (type == "IDAT") idat.Write (data, pos + 8, len);
				else if (type == "IEND") break;
				pos += 12 + len;
			}
			int bpp = colorType == 6 ? 4 : (colorType == 2 ? 3 : (colorType == 4 ? 2 : 1));
			if (colorType == 3) return false;
			idat.Position = 0;
			MemoryStream raw = new MemoryStream ();
			using (ZLibStream zs = new ZLibStream (idat, CompressionMode.Decompress)) zs.CopyTo (raw);
			byte[] r = raw.ToArray ();
			int stride = w * bpp;
			byte[] prev = new byte[stride], line = new byte[stride];
			Resize (w, h);
			for (int row = 0; row < h; row++) {
				int filter = r [row * (stride + 1)];
				Array.Copy (r, row * (stride + 1) + 1, line, 0, stride);
				for (int i = 0; i < stride; i++) {
					int a = i >= bpp ? line [i - bpp] : 0, b = prev [i], c = i >= bpp ? prev [i - bpp] : 0;
					int p = filter == 1 ? a : filter == 2 ? b : filter == 3 ? (a + b) / 2 : filter == 4 ? Paeth (a, b, c) : 0;
					line [i] = (byte)(line [i] + p);
				}
				for (int x = 0; x < w; x++) {
					int o = x * bpp;
					Color32 col = bpp >= 3 ? new Color32 (line [o], line [o + 1], line [o + 2], bpp == 4 ? line [o + 3] : (byte)255)
						: new Color32 (line [o], line [o], line [o], bpp == 2 ? line [o + 1] : (byte)255);
					pixels [(h - 1 - row) * w + x] = col;
				}
				byte[] t = prev; prev = line; line = t;
			}
			return true;
		}

		static int Paeth (int a, int b, int c)
		{
			int p = a + b - c, pa = Math.Abs (p - a), pb = Math.Abs (p - b), pc = Math.Abs (p - c);
			return pa <= pb && pa <= pc ? a : (pb <= pc ? b : c);
		}
		static int ReadBig (byte[] d, int o) { return (d [o] << 24) | (d [o + 1] << 16) | (d [o + 2] << 8) | d [o + 3]; }
		static void BigEndian (byte[] d, int o, int v) { d [o] = (byte)(v >> 24); d [o + 1] = (byte)(v >> 16); d [o + 2] = (byte)(v >> 8); d [o + 3] = (byte)v; }
		static void Chunk (Stream s, string type, byte[] body)
		{
			byte[] len = new byte[4]; BigEndian (len, 0, body.Length);
			s.Write (len, 0, 4);
			byte[] t = System.Text.Encoding.ASCII.GetBytes (type);
			s.Write (t, 0, 4); s.Write (body, 0, body.Length);
			uint crc = Crc (Crc (0xffffffff, t), body) ^ 0xffffffff;
			byte[] c = new byte[4]; BigEndian (c, 0, (int)crc);
			s.Write (c, 0, 4);
		}
		static uint[] crcTable;
		static uint Crc (uint crc, byte[] data)
		{
			if (crcTable == null) {
				crcTable = new uint[256];
				for (uint n = 0; n < 256; n++) { uint c = n; for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xedb88320 ^ (c >> 1) : c >> 1; crcTable [n] = c; }
			}
			foreach (byte b in data) crc = crcTable [(crc ^ b) & 0xff] ^ (crc >> 8);
			return crc;
		}
	}
}
