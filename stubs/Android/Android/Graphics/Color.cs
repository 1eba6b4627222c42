// Stand-in for Android.Graphics.Color (the ARGB struct with its named colours and HSV helpers).
using System;
using System.Globalization;

namespace Android.Graphics
{
	/// <summary>
	/// Packs alpha, red, green and blue into one 32-bit value, with alpha in the top byte, and
	/// builds, compares, splits and converts it; the int constructors keep only the low byte of
	/// each argument, and HSVToColor wraps the hue into 0 to 360 before turning HSV back into
	/// channels. ParseColor takes #RRGGBB, which gets an alpha of 255, or #AARRGGBB, plus a short
	/// list of names; Android also accepts lime, maroon, navy, olive, purple, silver and teal,
	/// which this stub rejects with ArgumentException.
	/// </summary>
	public struct Color : IEquatable<Color>
	{
		readonly uint argb;
		public Color(int argb) { this.argb = unchecked((uint)argb); }
		public Color(byte r, byte g, byte b) : this(r, g, b, (byte)255) { }
		public Color(byte r, byte g, byte b, byte a) { argb = (uint)(a << 24 | r << 16 | g << 8 | b); }
		public Color(int r, int g, int b) : this(r, g, b, 255) { }
		public Color(int r, int g, int b, int a) { argb = (uint)((a & 255) << 24 | (r & 255) << 16 | (g & 255) << 8 | (b & 255)); }
		public byte A { get => (byte)(argb >> 24); }
		public byte R { get => (byte)(argb >> 16); }
		public byte G { get => (byte)(argb >> 8); }
		public byte B { get => (byte)argb; }
		public int ToArgb() => unchecked((int)argb);
		public static implicit operator int(Color c) => c.ToArgb();
		public static bool operator ==(Color a, Color b) => a.argb == b.argb;
		public static bool operator !=(Color a, Color b) => a.argb != b.argb;
		public bool Equals(Color other) => argb == other.argb;
		public override bool Equals(object obj) => obj is Color c && c.argb == argb;
		public override int GetHashCode() => (int)argb;
		public override string ToString() => $"Color [A={A}, R={R}, G={G}, B={B}]";

		public static Color Argb(int a, int r, int g, int b) => new Color(r, g, b, a);
		public static Color Rgb(int r, int g, int b) => new Color(r, g, b);
		public static int GetAlphaComponent(int color) => (color >> 24) & 255;
		public static int GetRedComponent(int color) => (color >> 16) & 255;
		public static int GetGreenComponent(int color) => (color >> 8) & 255;
		public static int GetBlueComponent(int color) => color & 255;
		/// <summary>Parses #RRGGBB, #AARRGGBB and the colour names Android knows; throws ArgumentException otherwise, as Android does.</summary>
		public static Color ParseColor(string colorString)
		{
			if (colorString != null && colorString.StartsWith("#"))
			{
				var h = colorString.Substring(1);
				if ((h.Length == 6 || h.Length == 8) && uint.TryParse(h, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var v))
					return new Color(unchecked((int)(h.Length == 6 ? v | 0xFF000000 : v)));
			}
			else if (colorString != null)
				switch (colorString.ToLowerInvariant())
				{
					case "black": return Black; case "darkgray": case "darkgrey": return DarkGray; case "gray": case "grey": return Gray; case "lightgray": case "lightgrey": return LightGray;
					case "white": return White; case "red": return Red; case "green": return Green; case "blue": return Blue; case "yellow": return Yellow; case "cyan": case "aqua": return Cyan;
					case "magenta": case "fuchsia": return Magenta; case "transparent": return Transparent;
				}
			throw new ArgumentException("Unknown color");
		}
		public float GetBrightness() { float r = R / 255f, g = G / 255f, b = B / 255f; return (Math.Max(r, Math.Max(g, b)) + Math.Min(r, Math.Min(g, b))) / 2f; }
		public float GetSaturation()
		{
			float r = R / 255f, g = G / 255f, b = B / 255f, max = Math.Max(r, Math.Max(g, b)), min = Math.Min(r, Math.Min(g, b));
			if (max == min) return 0; float l = (max + min) / 2; return l <= 0.5f ? (max - min) / (max + min) : (max - min) / (2 - max - min);
		}
		public float GetHue() { var hsv = new float[3]; RGBToHSV(R, G, B, hsv); return hsv[0]; }
		public static void ColorToHSV(Color color, float[] hsv) => RGBToHSV(color.R, color.G, color.B, hsv);
		public static void RGBToHSV(int red, int green, int blue, float[] hsv)
		{
			float r = red / 255f, g = green / 255f, b = blue / 255f, max = Math.Max(r, Math.Max(g, b)), min = Math.Min(r, Math.Min(g, b)), d = max - min;
			float h = d == 0 ? 0 : max == r ? 60 * (((g - b) / d) % 6) : max == g ? 60 * ((b - r) / d + 2) : 60 * ((r - g) / d + 4);
			if (h < 0) h += 360;
			hsv[0] = h; hsv[1] = max == 0 ? 0 : d / max; hsv[2] = max;
		}
		public static Color HSVToColor(float[] hsv) => HSVToColor(255, hsv);
		public static Color HSVToColor(int alpha, float[] hsv)
		{
			float h = ((hsv[0] % 360) + 360) % 360, s = hsv[1], v = hsv[2], c = v * s, x = c * (1 - Math.Abs(h / 60 % 2 - 1)), m = v - c, r, g, b;
			if (h < 60) { r = c; g = x; b = 0; } else if (h < 120) { r = x; g = c; b = 0; } else if (h < 180) { r = 0; g = c; b = x; }
			else if (h < 240) { r = 0; g = x; b = c; } else if (h < 300) { r = x; g = 0; b = c; } else { r = c; g = 0; b = x; }
			return new Color((int)Math.Round((r + m) * 255), (int)Math.Round((g + m) * 255), (int)Math.Round((b + m) * 255), alpha);
		}

		public static Color Transparent => new Color(0);
		public static Color Black => new Color(unchecked((int)0xFF000000));
		public static Color DarkGray => new Color(unchecked((int)0xFF444444));
		public static Color Gray => new Color(unchecked((int)0xFF888888));
		public static Color LightGray => new Color(unchecked((int)0xFFCCCCCC));
		public static Color White => new Color(unchecked((int)0xFFFFFFFF));
		public static Color Red => new Color(unchecked((int)0xFFFF0000));
		public static Color Green => new Color(unchecked((int)0xFF00FF00));
		public static Color Blue => new Color(unchecked((int)0xFF0000FF));
		public static Color Yellow => new Color(unchecked((int)0xFFFFFF00));
		public static Color Cyan => new Color(unchecked((int)0xFF00FFFF));
		public static Color Magenta => new Color(unchecked((int)0xFFFF00FF));
		public static Color Orange => new Color(unchecked((int)0xFFFFA500));
		public static Color Brown => new Color(unchecked((int)0xFFA52A2A));
	}
}
