// Stand-in for android.util: Log (to the console), IAttributeSet, TypedValue, DisplayMetrics, Base64, SparseArray.
using System;
using System.Collections.Generic;

namespace Android.Util
{
	public enum LogPriority { Verbose = 2, Debug = 3, Info = 4, Warn = 5, Error = 6, Assert = 7 }

	public static class Log
	{
		/// <summary>Lines written (priority, tag, message); the host may read or clear it.</summary>
		public static readonly List<(LogPriority priority, string tag, string message)> Written = new List<(LogPriority, string, string)>();
		public static bool ToConsole { get; set; }

		/// <summary>
		/// Every Log method returns 0 here, where Android returns the number of bytes written.
		/// Lines also go to the Written list, which keeps the last 10000, and they reach stderr
		/// only when ToConsole is set.
		/// </summary>
		public static int WriteLine(LogPriority priority, string tag, string msg)
		{
			lock (Written)
			{
				Written.Add((priority, tag, msg));
				if (Written.Count > 10000) Written.RemoveAt(0);
			}
			if (ToConsole) Console.Error.WriteLine($"{priority.ToString()[0]}/{tag}: {msg}");
			return 0;
		}

		static string F(string format, object[] args) => args == null || args.Length == 0 ? format : string.Format(format, args);
		public static int Verbose(string tag, string msg) => WriteLine(LogPriority.Verbose, tag, msg);
		public static int Verbose(string tag, string format, params object[] args) => WriteLine(LogPriority.Verbose, tag, F(format, args));
		public static int Verbose(string tag, Java.Lang.Throwable tr, string msg) => WriteLine(LogPriority.Verbose, tag, msg + "\n" + tr);
		public static int Verbose(string tag, string msg, Java.Lang.Throwable tr) => Verbose(tag, tr, msg);
		public static int Debug(string tag, string msg) => WriteLine(LogPriority.Debug, tag, msg);
		public static int Debug(string tag, string format, params object[] args) => WriteLine(LogPriority.Debug, tag, F(format, args));
		public static int Debug(string tag, Java.Lang.Throwable tr, string msg) => WriteLine(LogPriority.Debug, tag, msg + "\n" + tr);
		public static int Debug(string tag, string msg, Java.Lang.Throwable tr) => Debug(tag, tr, msg);
		public static int Info(string tag, string msg) => WriteLine(LogPriority.Info, tag, msg);
		public static int Info(string tag, string format, params object[] args) => WriteLine(LogPriority.Info, tag, F(format, args));
		public static int Info(string tag, Java.Lang.Throwable tr, string msg) => WriteLine(LogPriority.Info, tag, msg + "\n" + tr);
		public static int Info(string tag, string msg, Java.Lang.Throwable tr) => Info(tag, tr, msg);
		public static int Warn(string tag, string msg) => WriteLine(LogPriority.Warn, tag, msg);
		public static int Warn(string tag, string format, params object[] args) => WriteLine(LogPriority.Warn, tag, F(format, args));
		public static int Warn(string tag, Java.Lang.Throwable tr, string msg) => WriteLine(LogPriority.Warn, tag, msg + "\n" + tr);
		public static int Warn(string tag, string msg, Java.Lang.Throwable tr) => Warn(tag, tr, msg);
		public static int Error(string tag, string msg) => WriteLine(LogPriority.Error, tag, msg);
		public static int Error(string tag, string format, params object[] args) => WriteLine(LogPriority.Error, tag, F(format, args));
		public static int Error(string tag, Java.Lang.Throwable tr, string msg) => WriteLine(LogPriority.Error, tag, msg + "\n" + tr);
		public static int Error(string tag, string msg, Java.Lang.Throwable tr) => Error(tag, tr, msg);
		public static int Wtf(string tag, string msg) => WriteLine(LogPriority.Assert, tag, msg);
		public static int Wtf(string tag, Java.Lang.Throwable tr, string msg) => WriteLine(LogPriority.Assert, tag, msg + "\n" + tr);
		/// <summary>
		/// Always true here, unlike Android, which by default reports only Info and above as
		/// loggable.
		/// </summary>
		public static bool IsLoggable(string tag, LogPriority level) => true;
		public static string GetStackTraceString(Java.Lang.Throwable tr) => tr?.ToString() ?? "";
	}

	public interface IAttributeSet : Android.Runtime.IJavaObject
	{
		int AttributeCount { get; }
		string GetAttributeName(int index);
		string GetAttributeValue(int index);
		string GetAttributeValue(string namespaceUri, string name);
		int GetAttributeResourceValue(string namespaceUri, string attribute, int defaultValue);
		bool GetAttributeBooleanValue(string namespaceUri, string attribute, bool defaultValue);
		int GetAttributeIntValue(string namespaceUri, string attribute, int defaultValue);
	}

	public enum ComplexUnitType { Px = 0, Dip = 1, Sp = 2, Pt = 3, In = 4, Mm = 5 }

	public class TypedValue : Java.Lang.Object
	{
		public int Data;
		public int ResourceId;
		public int Type;
		public Java.Lang.ICharSequence String;
		public const int TypeDimension = 5;

		public static float ApplyDimension(ComplexUnitType unit, float value, DisplayMetrics metrics) => unit switch
		{
			ComplexUnitType.Dip => value * metrics.Density,
			ComplexUnitType.Sp => value * metrics.ScaledDensity,
			ComplexUnitType.Pt => value * metrics.Xdpi / 72f,
			ComplexUnitType.In => value * metrics.Xdpi,
			ComplexUnitType.Mm => value * metrics.Xdpi / 25.4f,
			_ => value,
		};

		/// <summary>
		/// Returns data unchanged, where Android decodes the packed unit and value and converts
		/// them to whole pixels with the metrics.
		/// </summary>
		public static int ComplexToDimensionPixelSize(int data, DisplayMetrics metrics) => data;
	}

	public enum DisplayMetricsDensity { Low = 120, Medium = 160, Tv = 213, High = 240, Xhigh = 320, Xxhigh = 480, Xxxhigh = 640 }

	public class DisplayMetrics : Java.Lang.Object
	{
		public float Density = 2f;
		public float ScaledDensity = 2f;
		public DisplayMetricsDensity DensityDpi = DisplayMetricsDensity.Xhigh;
		public int HeightPixels = 1920;
		public int WidthPixels = 1080;
		public float Xdpi = 320f;
		public float Ydpi = 320f;
		public void SetToDefaults() { }
	}

	[Flags]
	public enum Base64Flags { Default = 0, NoPadding = 1, NoWrap = 2, Crlf = 4, UrlSafe = 8, NoClose = 16 }

	public static class Base64
	{
		public static string EncodeToString(byte[] input, Base64Flags flags)
		{
			var s = Convert.ToBase64String(input);
			if ((flags & Base64Flags.UrlSafe) != 0) s = s.Replace('+', '-').Replace('/', '_');
			if ((flags & Base64Flags.NoPadding) != 0) s = s.TrimEnd('=');
			// Without NoWrap, only a single newline is added at the end. Android's default also
			// breaks the output into lines of 76 characters, and Crlf is ignored here.
			if ((flags & Base64Flags.NoWrap) == 0) s += "\n";
			return s;
		}

		public static byte[] Encode(byte[] input, Base64Flags flags) => System.Text.Encoding.ASCII.GetBytes(EncodeToString(input, flags));

		public static byte[] Decode(string str, Base64Flags flags)
		{
			var s = str.Trim().Replace("\n", "").Replace("\r", "").Replace('-', '+').Replace('_', '/');
			return Convert.FromBase64String(s.PadRight(s.Length + (4 - s.Length % 4) % 4, '='));
		}

		public static byte[] Decode(byte[] input, Base64Flags flags) => Decode(System.Text.Encoding.ASCII.GetString(input), flags);
	}

	public class SparseArray : Java.Lang.Object
	{
		readonly SortedDictionary<int, Java.Lang.Object> map = new SortedDictionary<int, Java.Lang.Object>();
		public void Put(int key, Java.Lang.Object value) => map[key] = value;
		public Java.Lang.Object Get(int key) => map.TryGetValue(key, out var v) ? v : null;
		public int Size() => map.Count;
	}
}
