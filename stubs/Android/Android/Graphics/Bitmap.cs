// Stand-in for Android.Graphics.Bitmap and BitmapFactory: width, height and ARGB pixels in memory. Compress writes PNG
// (whatever format is asked: nothing here encodes JPEG or WebP); BitmapFactory reads PNG fully and other images' sizes only.
using System;
using System.IO;
using System.IO.Compression;
using System.Threading.Tasks;

namespace Android.Graphics
{
	public class Bitmap : Java.Lang.Object
	{
		public sealed class Config : Java.Lang.Object
		{
			readonly string name; Config(string n) { name = n; }
			public static readonly Config Argb8888 = new Config("ARGB_8888"), Rgb565 = new Config("RGB_565"), Alpha8 = new Config("ALPHA_8"), Argb4444 = new Config("ARGB_4444");
			public override string ToString() => name;
		}
		public sealed class CompressFormat : Java.Lang.Object
		{
			readonly string name; CompressFormat(string n) { name = n; }
			public static readonly CompressFormat Png = new CompressFormat("PNG"), Jpeg = new CompressFormat("JPEG"), Webp = new CompressFormat("WEBP");
			public override string ToString() => name;
		}
		readonly int[] pixels;
		Bitmap(int width, int height, Config config) { Width = width; Height = height; BitmapConfig = config; pixels = new int[width * height]; }
		public int Width { get; }
		public int Height { get; }
		public Config BitmapConfig { get; }
		/// <summary>
		/// Always four bytes a pixel whatever the config. In Android, RGB_565 and ARGB_4444 take
		/// two bytes and ALPHA_8 takes one.
		/// </summary>
		public int ByteCount => pixels.Length * 4;
		public int RowBytes => Width * 4;
		public int AllocationByteCount => ByteCount;
		/// <summary>
		/// Always true, unlike Android, where an RGB_565 bitmap reports no alpha.
		/// </summary>
		public bool HasAlpha => true;
		public bool IsMutable { get; private set; } = true;
		public bool IsRecycled { get; private set; }
		public int Density { get; set; } = 160;
		/// <summary>
		/// There is no bounds, mutability or recycled check. An x past the width reads or writes
		/// the next row. Android throws IllegalArgumentException for a pixel outside the bitmap,
		/// and IllegalStateException for a recycled bitmap or for a write to an immutable one.
		/// </summary>
		public int GetPixel(int x, int y) => pixels[y * Width + x];
		public void SetPixel(int x, int y, int color) => pixels[y * Width + x] = color;
		public void SetPixel(int x, int y, Color color) => SetPixel(x, y, color.ToArgb());
		public void GetPixels(int[] dest, int offset, int stride, int x, int y, int width, int height) { for (int r = 0; r < height; r++) Array.Copy(pixels, (y + r) * Width + x, dest, offset + r * stride, width); }
		public void SetPixels(int[] src, int offset, int stride, int x, int y, int width, int height) { for (int r = 0; r < height; r++) Array.Copy(src, offset + r * stride, pixels, (y + r) * Width + x, width); }
		public void EraseColor(int color) => Array.Fill(pixels, color);
		public void EraseColor(Color color) => EraseColor(color.ToArgb());
		/// <summary>
		/// Only sets the flag; the pixels stay readable and writable, unlike Android.
		/// </summary>
		public void Recycle() => IsRecycled = true;
		public Bitmap Copy(Config config, bool isMutable) { var b = new Bitmap(Width, Height, config) { IsMutable = isMutable }; Array.Copy(pixels, b.pixels, pixels.Length); return b; }
		internal int[] Pixels => pixels;

		public static Bitmap CreateBitmap(int width, int height, Config config)
		{
			if (width <= 0 || height <= 0) throw new Java.Lang.IllegalArgumentException("width and height must be > 0");
			return new Bitmap(width, height, config);
		}
		public static Bitmap CreateBitmap(int[] colors, int width, int height, Config config) { var b = CreateBitmap(width, height, config); Array.Copy(colors, b.pixels, Math.Min(colors.Length, b.pixels.Length)); return b; }
		public static Bitmap CreateBitmap(Bitmap source) => source.Copy(source.BitmapConfig, false);
		public static Bitmap CreateBitmap(Bitmap source, int x, int y, int width, int height)
		{
			var b = CreateBitmap(width, height, source.BitmapConfig);
			source.GetPixels(b.pixels, 0, width, x, y, width, height);
			return b;
		}
		/// <summary>
		/// The matrix and filter are ignored, so no scaling or rotation happens.
		/// </summary>
		public static Bitmap CreateBitmap(Bitmap source, int x, int y, int width, int height, Matrix m, bool filter) => CreateBitmap(source, x, y, width, height);
		/// <summary>Nearest-neighbour scaling.</summary>
		public static Bitmap CreateScaledBitmap(Bitmap src, int dstWidth, int dstHeight, bool filter)
		{
			var b = CreateBitmap(dstWidth, dstHeight, src.BitmapConfig);
			for (int y = 0; y < dstHeight; y++) for (int x = 0; x < dstWidth; x++) b.pixels[y * dstWidth + x] = src.pixels[(y * src.Height / dstHeight) * src.Width + x * src.Width / dstWidth];
			return b;
		}

		public bool Compress(CompressFormat format, int quality, Stream stream)
		{
			var data = Png.Encode(Width, Height, pixels);
			stream.Write(data, 0, data.Length);
			return true;
		}
		public Task<bool> CompressAsync(CompressFormat format, int quality, Stream stream) => Task.FromResult(Compress(format, quality, stream));

		internal static Bitmap FromPixels(int width, int height, int[] px) { var b = new Bitmap(width, height, Config.Argb8888); if (px != null) Array.Copy(px, b.pixels, px.Length); return b; }
	}

	public class BitmapFactory : Java.Lang.Object
	{
		public class Options : Java.Lang.Object
		{
			public bool InJustDecodeBounds;
			public int InSampleSize = 1;
			public int OutWidth, OutHeight;
			public string OutMimeType;
			public Bitmap.Config InPreferredConfig = Bitmap.Config.Argb8888;
			public bool InMutable, InScaled = true;
			public int InDensity, InTargetDensity;
		}
		public static Bitmap DecodeByteArray(byte[] data, int offset, int length) => DecodeByteArray(data, offset, length, null);
		/// <summary>Decodes PNG data; for GIF, JPEG, BMP and WebP only the size is read (blank pixels). Returns null for anything else, as Android does.</summary>
		public static Bitmap DecodeByteArray(byte[] data, int offset, int length, Options opts)
		{
			if (data == null || length <= 0) return null;
			var d = new byte[length]; Array.Copy(data, offset, d, 0, length);
			int w = 0, h = 0; int[] px = null; string mime = null;
			try
			{
				if (Png.IsPng(d)) { mime = "image/png"; if (opts?.InJustDecodeBounds == true) (w, h) = Png.Size(d); else (w, h, px) = Png.Decode(d); }
				else if (d.Length > 10 && d[0] == 'G' && d[1] == 'I' && d[2] == 'F') { mime = "image/gif"; w = d[6] | d[7] << 8; h = d[8] | d[9] << 8; }
				else if (d.Length > 26 && d[0] == 'B' && d[1] == 'M') { mime = "image/bmp"; w = BitConverter.ToInt32(d, 18); h = Math.Abs(BitConverter.ToInt32(d, 22)); }
				else if (d.Length > 4 && d[0] == 0xFF && d[1] == 0xD8) { mime = "image/jpeg"; (w, h) = JpegSize(d); }
			}
			catch (Exception) { return null; }
			if (opts != null) { opts.OutWidth = w; opts.OutHeight = h; opts.OutMimeType = mime; if (opts.InJustDecodeBounds) return null; }
			if (w <= 0 || h <= 0) return null;
			// Any sample size is used as is. Android rounds it down to a power of 2, so a size of
			// 3 gives a third of each side here where Android would halve it.
			int s = Math.Max(1, opts?.InSampleSize ?? 1);
			// The result is always mutable and ARGB_8888, ignoring InMutable and
			// InPreferredConfig. Android's decoded bitmaps are immutable unless InMutable is set.
			var b = Bitmap.FromPixels(w, h, px);
			return s > 1 ? Bitmap.CreateScaledBitmap(b, Math.Max(1, w / s), Math.Max(1, h / s), false) : b;
		}
		static (int, int) JpegSize(byte[] d)
		{
			int i = 2;
			while (i + 9 < d.Length)
			{
				if (d[i] != 0xFF) { i++; continue; }
				int m = d[i + 1], len = d[i + 2] << 8 | d[i + 3];
				if (m >= 0xC0 && m <= 0xCF && m != 0xC4 && m != 0xC8 && m != 0xCC) return (d[i + 7] << 8 | d[i + 8], d[i + 5] << 8 | d[i + 6]);
				i += 2 + len;
			}
			return (0, 0);
		}
		public static Bitmap DecodeStream(Stream stream) => DecodeStream(stream, null, null);
		public static Bitmap DecodeStream(Stream stream, Rect outPadding, Options opts) { if (stream == null) return null; var ms = new MemoryStream(); stream.CopyTo(ms); var a = ms.ToArray(); return DecodeByteArray(a, 0, a.Length, opts); }
		public static Task<Bitmap> DecodeStreamAsync(Stream stream) => Task.FromResult(DecodeStream(stream));
		public static Bitmap DecodeFile(string pathName) => DecodeFile(pathName, null);
		public static Bitmap DecodeFile(string pathName, Options opts) { if (!File.Exists(pathName)) return null; var a = File.ReadAllBytes(pathName); return DecodeByteArray(a, 0, a.Length, opts); }
		public static Task<Bitmap> DecodeFileAsync(string pathName) => Task.FromResult(DecodeFile(pathName));
		public static Task<Bitmap> DecodeFileAsync(string pathName, Options opts) => Task.FromResult(DecodeFile(pathName, opts));
		public static Task<Bitmap> DecodeByteArrayAsync(byte[] data, int offset, int length) => Task.FromResult(DecodeByteArray(data, offset, length));
		/// <summary>
		/// Always null, unlike Android, which decodes the drawable.
		/// </summary>
		public static Bitmap DecodeResource(Android.Content.Res.Resources res, int id) => null;
	}

	/// <summary>8-bit RGBA PNG writing and reading (all colour types at 8 bits, no interlace).</summary>
	static class Png
	{
		static readonly byte[] Sig = { 137, 80, 78, 71, 13, 10, 26, 10 };
		public static bool IsPng(byte[] d) => d.Length > 24 && d.AsSpan(0, 8).SequenceEqual(Sig);
		public static (int, int) Size(byte[] d) => (BE(d, 16), BE(d, 20));
		static int BE(byte[] d, int i) => d[i] << 24 | d[i + 1] << 16 | d[i + 2] << 8 | d[i + 3];
		public static byte[] Encode(int w, int h, int[] px)
		{
			var raw = new MemoryStream();
			for (int y = 0; y < h; y++) { raw.WriteByte(0); for (int x = 0; x < w; x++) { int c = px[y * w + x]; raw.WriteByte((byte)(c >> 16)); raw.WriteByte((byte)(c >> 8)); raw.WriteByte((byte)c); raw.WriteByte((byte)(c >> 24)); } }
			var z = new MemoryStream();
			using (var zs = new ZLibStream(z, CompressionLevel.Fastest, true)) raw.WriteTo(zs);
			var o = new MemoryStream(); o.Write(Sig);
			var ihdr = new byte[13]; Put(ihdr, 0, w); Put(ihdr, 4, h); ihdr[8] = 8; ihdr[9] = 6;
			Chunk(o, "IHDR", ihdr); Chunk(o, "IDAT", z.ToArray()); Chunk(o, "IEND", new byte[0]);
			return o.ToArray();
		}
		static void Put(byte[] b, int i, int v) { b[i] = (byte)(v >> 24); b[i + 1] = (byte)(v >> 16); b[i + 2] = (byte)(v >> 8); b[i + 3] = (byte)v; }
		static void Chunk(Stream o, string type, byte[] data)
		{
			var t = System.Text.Encoding.ASCII.GetBytes(type); var len = new byte[4]; Put(len, 0, data.Length); o.Write(len); o.Write(t); o.Write(data);
			uint crc = Crc(t, data); var c = new byte[4]; Put(c, 0, (int)crc); o.Write(c);
		}
		static uint[] table;
		static uint Crc(byte[] a, byte[] b)
		{
			if (table == null) { var t = new uint[256]; for (uint n = 0; n < 256; n++) { uint c = n; for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1; t[n] = c; } table = t; }
			uint crc = 0xFFFFFFFF; foreach (var x in a) crc = table[(crc ^ x) & 255] ^ (crc >> 8); foreach (var x in b) crc = table[(crc ^ x) & 255] ^ (crc >> 8); return crc ^ 0xFFFFFFFF;
		}
		public static (int, int, int[]) Decode(byte[] d)
		{
			int w = BE(d, 16), h = BE(d, 20), depth = d[24], type = d[25];
			if (depth != 8 || d[28] != 0) throw new NotSupportedException();
			var idat = new MemoryStream(); byte[] plte = null, trns = null; int i = 8;
			while (i + 8 <= d.Length) { int len = BE(d, i); var t = System.Text.Encoding.ASCII.GetString(d, i + 4, 4); if (t == "IDAT") idat.Write(d, i + 8, len); else if (t == "PLTE") plte = d.AsSpan(i + 8, len).ToArray(); else if (t == "tRNS") trns = d.AsSpan(i + 8, len).ToArray(); i += 12 + len; }
			idat.Position = 0; var raw = new MemoryStream(); using (var zs = new ZLibStream(idat, CompressionMode.Decompress)) zs.CopyTo(raw);
			var r = raw.ToArray(); int bpp = type switch { 0 => 1, 2 => 3, 3 => 1, 4 => 2, _ => 4 }, stride = w * bpp; var prev = new byte[stride]; var cur = new byte[stride]; var px = new int[w * h];
			for (int y = 0; y < h; y++)
			{
				int f = r[y * (stride + 1)]; Array.Copy(r, y * (stride + 1) + 1, cur, 0, stride);
				for (int x = 0; x < stride; x++)
				{
					int a = x >= bpp ? cur[x - bpp] : 0, b = prev[x], c = x >= bpp ? prev[x - bpp] : 0;
					int p = f switch { 1 => a, 2 => b, 3 => (a + b) / 2, 4 => Paeth(a, b, c), _ => 0 };
					cur[x] = (byte)(cur[x] + p);
				}
				for (int x = 0; x < w; x++)
				{
					int o = x * bpp, A = 255, R, G, B;
					switch (type)
					{
						case 0: R = G = B = cur[o]; break;
						case 2: R = cur[o]; G = cur[o + 1]; B = cur[o + 2]; break;
						case 3: int k = cur[o]; R = plte[k * 3]; G = plte[k * 3 + 1]; B = plte[k * 3 + 2]; if (trns != null && k < trns.Length) A = trns[k]; break;
						case 4: R = G = B = cur[o]; A = cur[o + 1]; break;
						default: R = cur[o]; G = cur[o + 1]; B = cur[o + 2]; A = cur[o + 3]; break;
					}
					px[y * w + x] = A << 24 | R << 16 | G << 8 | B;
				}
				(prev, cur) = (cur, prev);
			}
			return (w, h, px);
		}
		static int Paeth(int a, int b, int c) { int p = a + b - c, pa = Math.Abs(p - a), pb = Math.Abs(p - b), pc = Math.Abs(p - c); return pa <= pb && pa <= pc ? a : pb <= pc ? b : c; }
	}
}
