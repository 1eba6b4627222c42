// Stand-in for android.content.res.Resources: reads the app's Resources/values/*.xml (HostSettings.ResourceFolder)
// and maps an id to its name through the app's Resource designer type (HostSettings.ResourceDesignerType).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Android.Util;

namespace Android.Content.Res
{
	public partial class Resources : Java.Lang.Object
	{
		static readonly Dictionary<string, string> kinds = new Dictionary<string, string>
		{
			["String"] = "string", ["Color"] = "color", ["Dimension"] = "dimen", ["Integer"] = "integer", ["Boolean"] = "bool",
			["Array"] = "array", ["Layout"] = "layout", ["Id"] = "id", ["Drawable"] = "drawable", ["Style"] = "style", ["Menu"] = "menu",
			["Raw"] = "raw", ["Xml"] = "xml", ["Mipmap"] = "mipmap", ["Animation"] = "anim", ["Attribute"] = "attr", ["Plurals"] = "plurals",
			["Interpolator"] = "interpolator", ["Font"] = "font", ["Animator"] = "animator",
		};

		Dictionary<int, (string type, string name)> ids;
		Dictionary<string, XElement> values;
		(string, Type) loadedFrom;

		public Resources() { }

		public Configuration Configuration { get; } = new Configuration();
		public DisplayMetrics DisplayMetrics { get; } = new DisplayMetrics();
		public AssetManager Assets { get; } = new AssetManager();

		public partial class Theme : Java.Lang.Object
		{
			/// <summary>
			/// ApplyStyle does nothing here, unlike Android, which copies the style's attributes
			/// into the theme. ResolveAttribute always returns false and leaves outValue untouched,
			/// where Android fills it in and returns true for an attribute the theme defines.
			/// </summary>
			public void ApplyStyle(int resId, bool force) { }
			public bool ResolveAttribute(int resid, TypedValue outValue, bool resolveRefs) => false;
		}

		public Theme NewTheme() => new Theme();

		void Load()
		{
			var from = (Android.App.HostSettings.ResourceFolder, Android.App.HostSettings.ResourceDesignerType);
			if (ids != null && loadedFrom == from)
				return;
			loadedFrom = from;
			var map = new Dictionary<int, (string, string)>();
			foreach (var type in new[] { Android.App.HostSettings.ResourceDesignerType, typeof(Android.Resource) })
				foreach (var nested in type?.GetNestedTypes() ?? new Type[0])
					if (kinds.TryGetValue(nested.Name, out var kind))
						foreach (var f in nested.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.FieldType == typeof(int)))
							map.TryAdd((int)f.GetValue(null), (kind, f.Name));
			var vals = new Dictionary<string, XElement> { ["color/Transparent"] = new XElement("color", "#00000000"), ["color/White"] = new XElement("color", "#ffffffff"), ["color/Black"] = new XElement("color", "#ff000000") };
			var folder = Android.App.HostSettings.ResourceFolder;
			if (folder != null && Directory.Exists(Path.Combine(folder, "values")))
				foreach (var file in Directory.GetFiles(Path.Combine(folder, "values"), "*.xml").OrderBy(f => f, StringComparer.Ordinal))
					foreach (var e in XDocument.Load(file).Root.Elements())
					{
						var t = e.Name.LocalName == "item" ? (string)e.Attribute("type") : e.Name.LocalName;
						if (t == "string-array" || t == "integer-array") t = "array";
						vals[t + "/" + (string)e.Attribute("name")] = e;
					}
			values = vals;
			ids = map;
		}

		/// <summary>The type ("string", "layout" ...) and name of a resource id.</summary>
		public (string type, string name) Lookup(int id)
		{
			Load();
			if (!ids.TryGetValue(id, out var r))
				throw new NotFoundException("Resource ID #0x" + id.ToString("x"));
			return r;
		}

		internal (string type, string name)? TryLookup(int id) { Load(); return ids.TryGetValue(id, out var r) ? r : null; }

		/// <summary>"@kind/name" for a colour, dimension, bool or integer value of that name, if one exists.</summary>
		internal string ValueReference(string name)
		{
			Load();
			return new[] { "color", "dimen", "bool", "integer", "string" }.Where(k => values.ContainsKey(k + "/" + name)).Select(k => "@" + k + "/" + name).FirstOrDefault();
		}

		/// <summary>The text a value or "@kind/name" reference stands for.</summary>
		internal string ResolveText(string value)
		{
			Load();
			return value.StartsWith("@") && values.TryGetValue(value.Substring(1).Replace("+", ""), out var e) ? Text(e) : value;
		}

		XElement Value(int id, string type = null)
		{
			var (t, name) = Lookup(id);
			return values.TryGetValue((type ?? t) + "/" + name, out var e) ? e : throw new NotFoundException($"{t}/{name}");
		}

		string Text(XElement e)
		{
			var v = e.Value.Trim();
			if (v.StartsWith("@"))
			{
				var parts = v.Substring(1).Split('/');
				if (parts.Length == 2 && values.TryGetValue(parts[0] + "/" + parts[1], out var r))
					return Text(r);
			}
			return Unescape(v);
		}

		static string Unescape(string s)
		{
			if (s.Length >= 2 && s[0] == '"' && s[^1] == '"')
				s = s.Substring(1, s.Length - 2);
			return Regex.Replace(s, @"\\(u[0-9a-fA-F]{4}|.)", m => m.Groups[1].Value switch
			{
				"n" => "\n", "t" => "\t", var u when u.Length == 5 => ((char)Convert.ToInt32(u.Substring(1), 16)).ToString(), var o => o,
			});
		}

		public string GetString(int id) => Text(Value(id));
		/// <summary>
		/// With no arguments the text comes back unformatted, so "%%" stays as two characters.
		/// Android always runs String.format, which turns it into "%".
		/// </summary>
		public string GetString(int id, params Java.Lang.Object[] formatArgs) => JavaFormat(GetString(id), formatArgs);
		public Java.Lang.ICharSequence GetText(int id) => new Java.Lang.String(GetString(id));
		public Java.Lang.ICharSequence GetTextFormatted(int id) => GetText(id);
		public string GetResourceName(int id) { var (t, n) = Lookup(id); return Android.App.HostSettings.PackageName + ":" + t + "/" + n; }
		public string GetResourceEntryName(int id) => Lookup(id).name;
		public string GetResourceTypeName(int id) => Lookup(id).type;

		/// <summary>
		/// defPackage is ignored: every loaded id is matched by type and name alone, whatever
		/// package is asked for.
		/// </summary>
		public int GetIdentifier(string name, string defType, string defPackage)
		{
			Load();
			if (name.Contains('/')) { defType = name.Substring(0, name.IndexOf('/')).Split(':').Last(); name = name.Substring(name.IndexOf('/') + 1); }
			return ids.FirstOrDefault(kv => kv.Value.type == defType && kv.Value.name == name).Key;
		}

		/// <summary>Resolves a manifest-style reference ("@string/Name") to its text; other text is returned as is.</summary>
		public string ResolveReference(string text)
			=> text != null && text.StartsWith("@string/") && GetIdentifier(text.Substring(8), "string", null) is int id && id != 0 ? GetString(id) : text;

		public string[] GetStringArray(int id) => Value(id, "array").Elements().Select(Text).ToArray();
		public int[] GetIntArray(int id) => Value(id, "array").Elements().Select(e => int.Parse(Text(e), CultureInfo.InvariantCulture)).ToArray();
		public Java.Lang.ICharSequence[] GetTextArray(int id) => GetStringArray(id).Select(s => (Java.Lang.ICharSequence)new Java.Lang.String(s)).ToArray();
		public int GetInteger(int id) => int.Parse(Text(Value(id)), CultureInfo.InvariantCulture);
		public bool GetBoolean(int id) => bool.Parse(Text(Value(id)));

		/// <summary>
		/// The form is picked by English-style rules only, and 0 takes a "zero" item when one
		/// exists. Android follows the locale's plural rules, and in English it sends 0 to "other".
		/// </summary>
		public string GetQuantityString(int id, int quantity, params Java.Lang.Object[] formatArgs)
		{
			var items = Value(id, "plurals").Elements().ToList();
			var item = items.FirstOrDefault(e => (string)e.Attribute("quantity") == (quantity == 1 ? "one" : quantity == 0 ? "zero" : "other"))
				?? items.FirstOrDefault(e => (string)e.Attribute("quantity") == "other") ?? items.First();
			return JavaFormat(Text(item), formatArgs);
		}

		public float GetDimension(int id) => ParseDimension(Text(Value(id)));

		internal float ParseDimension(string text)
		{
			var m = Regex.Match(text.Trim(), @"^(-?[0-9.]+)\s*([a-z]*)$");
			float v = float.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture);
			var unit = m.Groups[2].Value switch { "dp" or "dip" => ComplexUnitType.Dip, "sp" => ComplexUnitType.Sp, "pt" => ComplexUnitType.Pt, "in" => ComplexUnitType.In, "mm" => ComplexUnitType.Mm, _ => ComplexUnitType.Px };
			return TypedValue.ApplyDimension(unit, v, DisplayMetrics);
		}

		/// <summary>
		/// A negative dimension gives 1 here. Android rounds it away from zero and keeps the sign.
		/// </summary>
		public int GetDimensionPixelSize(int id) { var v = GetDimension(id); return v == 0 ? 0 : Math.Max(1, (int)(v + 0.5f)); }
		public int GetDimensionPixelOffset(int id) => (int)GetDimension(id);

		/// <summary>The colour as ARGB (#RGB, #ARGB, #RRGGBB or #AARRGGBB).</summary>
		public int GetColorValue(int id) => ParseColor(Text(Value(id)));

		internal static int ParseColor(string text)
		{
			var s = text.Trim().TrimStart('#');
			if (s.Length <= 4) s = string.Concat(s.Select(c => new string(c, 2)));
			if (s.Length == 6) s = "ff" + s;
			return unchecked((int)uint.Parse(s, NumberStyles.HexNumber));
		}

		public Stream OpenRawResource(int id)
		{
			var (t, name) = Lookup(id);
			var dir = Path.Combine(Android.App.HostSettings.ResourceFolder ?? ".", t);
			var file = Directory.Exists(dir) ? Directory.GetFiles(dir, name + ".*").FirstOrDefault() : null;
			return file != null ? File.OpenRead(file) : throw new NotFoundException($"{t}/{name}");
		}

		/// <summary>Applies a Java format string (%s, %d, %1$s ...) to the arguments.</summary>
		public static string JavaFormat(string format, object[] args)
		{
			if (args == null || args.Length == 0)
				return format;
			int next = 0;
			return Regex.Replace(format, @"%(?:(\d+)\$)?([-#+ 0,(]*\d*(?:\.\d+)?)([sdfxXc%])", m =>
			{
				if (m.Groups[3].Value == "%") return "%";
				int i = m.Groups[1].Success ? int.Parse(m.Groups[1].Value) - 1 : next++;
				var a = i < args.Length ? args[i] : null;
				object v = a is Java.Lang.Number n ? n.DoubleValue() : a;
				return m.Groups[3].Value switch
				{
					"d" => Convert.ToInt64(v).ToString(CultureInfo.InvariantCulture),
					"f" => Convert.ToDouble(v).ToString("F" + (m.Groups[2].Value.Contains('.') ? m.Groups[2].Value.Split('.')[1] : "6"), CultureInfo.InvariantCulture),
					"x" => Convert.ToInt64(v).ToString("x"),
					"X" => Convert.ToInt64(v).ToString("X"),
					_ => a?.ToString() ?? "null",
				};
			});
		}

		/// <summary>
		/// This is a fresh instance that loads the app's own values like any other. Android's
		/// getSystem holds only framework resources.
		/// </summary>
		public static Resources System { get; } = new Resources();

		public class NotFoundException : Java.Lang.RuntimeException
		{
			public NotFoundException() { }
			public NotFoundException(string name) : base(name) { }
		}
	}

	public class AssetManager : Java.Lang.Object
	{
		string Folder => Path.Combine(Android.App.HostSettings.ResourceFolder ?? ".", "..", "Assets");
		public Stream Open(string fileName) => File.OpenRead(Path.Combine(Folder, fileName));
		public string[] List(string path) { var d = Path.Combine(Folder, path); return Directory.Exists(d) ? Directory.GetFileSystemEntries(d).Select(Path.GetFileName).ToArray() : new string[0]; }
	}

	public enum Orientation { Undefined = 0, Portrait = 1, Landscape = 2, Square = 3 }

	[Flags]
	public enum UiMode { TypeUndefined = 0, TypeNormal = 1, TypeDesk = 2, TypeCar = 3, TypeTelevision = 4, TypeMask = 15, NightUndefined = 0, NightNo = 16, NightYes = 32, NightMask = 48 }

	[Flags]
	public enum ScreenLayout { SizeUndefined = 0, SizeSmall = 1, SizeNormal = 2, SizeLarge = 3, SizeXlarge = 4, SizeMask = 15 }

	public enum KeyboardHidden { Undefined = 0, No = 1, Yes = 2 }

	public enum Keyboard { Undefined = 0, Nokeys = 1, Qwerty = 2, Twelvekey = 3 }

	public enum HardKeyboardHidden { Undefined = 0, No = 1, Yes = 2 }

	public class Configuration : Java.Lang.Object
	{
		public Orientation Orientation { get; set; } = Orientation.Portrait;
		public UiMode UiMode { get; set; } = UiMode.TypeNormal | UiMode.NightNo;
		public ScreenLayout ScreenLayout { get; set; } = ScreenLayout.SizeNormal;
		public KeyboardHidden KeyboardHidden { get; set; } = KeyboardHidden.Yes;
		public Keyboard Keyboard { get; set; } = Keyboard.Nokeys;
		public HardKeyboardHidden HardKeyboardHidden { get; set; } = HardKeyboardHidden.Yes;
		public Java.Util.Locale Locale { get; set; } = Java.Util.Locale.Default;
		public int ScreenWidthDp { get; set; } = 540;
		public int ScreenHeightDp { get; set; } = 960;
		public int SmallestScreenWidthDp { get; set; } = 540;
		public int DensityDpi { get; set; } = 320;
		public float FontScale { get; set; } = 1f;
		public void SetLocale(Java.Util.Locale locale) => Locale = locale;
		public bool IsLayoutSizeAtLeast(ScreenLayout size) => (ScreenLayout & ScreenLayout.SizeMask) >= size;
	}
}
