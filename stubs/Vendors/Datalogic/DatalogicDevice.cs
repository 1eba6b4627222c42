// Stand-in for the Java side of the Datalogic SDK on the device, reached through the JNI stand-in: the barcode manager,
// the scanner properties (which keep what is set on them) and decode results delivered to the registered read listeners.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace Com.Datalogic.Decode
{
	public static class DatalogicDevice
	{
		/// <summary>A Java-side object: its fields, and the value of a property object.</summary>
		public sealed class JavaObject
		{
			public JavaObject(string javaClass) { JavaClass = javaClass; }
			public string JavaClass { get; }
			public Dictionary<string, object> Fields { get; } = new Dictionary<string, object>();
			public object Value { get; set; }
			public Dictionary<string, List<object>> Listeners { get; } = new Dictionary<string, List<object>>();
			public bool Decoding { get; set; }
		}

		sealed record JavaEnum(string Name, int Ordinal);

		const string Pkg = "com/datalogic/";
		static readonly string[] classes = ("decode/BarcodeManager decode/DecodeResult decode/configuration/ScannerProperties decode/configuration/SymbologyBase decode/configuration/SymbologyLengths "
			+ "device/configuration/PropertyGroup device/configuration/BooleanProperty device/configuration/NumericProperty device/configuration/TextProperty device/configuration/CharacterProperty device/configuration/EnumProperty "
			+ "decode/BarcodeID decode/Symbology device/BootType device/power/WakeupSource device/power/PowerManager device/ErrorManager").Split(' ');
		static readonly string[] symbologies = "Aztec Codabar Code128 Code39 Code93 Datamatrix Discrete25 Ean13 Ean8 Gs1DataBar14 Gs1DataBarExpanded Gs1DataBarLimited Interleaved25 Matrix25 Maxicode Micropdf417 MicroQr Msi Pdf417 PostalUsps4State PostalAustralian PostalJapan PostalKix PostalUsPlanet PostalUsPostnet PostalRoyalMail QRCode UpcA UpcE".Split(' ');
		static readonly Dictionary<(string, string), JavaEnum> constants = new Dictionary<(string, string), JavaEnum>();
		static readonly List<JavaObject> managers = new List<JavaObject>();
		static bool installed;

		/// <summary>The scanner properties the device holds (what ScannerProperties.edit hands out).</summary>
		public static JavaObject Properties { get; private set; } = new JavaObject(Pkg + "decode/configuration/ScannerProperties");

		/// <summary>Registers the Datalogic classes with the JNI stand-in, as the SDK on a Datalogic device provides them.</summary>
		public static void Install()
		{
			if (installed) return;
			installed = true;
			foreach (var c in classes.Concat(symbologies.Select(s => "decode/configuration/" + s)))
				JavaVM.RegisterClass(Pkg + c, (self, id, args) => id.StartsWith("<init>") ? New(Pkg + c) : Handle(self, id, args));
		}

		/// <summary>The value last set on a scanner property, e.g. ("code39", "enable"); null when never set.</summary>
		public static object Property(string symbology, string property)
			=> (Properties.Fields.GetValueOrDefault(symbology) as JavaObject)?.Fields.GetValueOrDefault(property) is JavaObject p ? p.Value : null;

		static object Handle(object self, string id, object[] args)
		{
			int dot = id.IndexOf('.');
			string name = id.Substring(0, dot), sig = id.Substring(dot + 1);
			var o = self as JavaObject;
			if (self is JavaEnum e)
				return name == "ordinal" ? e.Ordinal : e.Name;
			if (!sig.StartsWith("("))
			{
				if (args.Length > 0) { o.Fields[name] = args[0]; return null; }
				if (!o.Fields.TryGetValue(name, out var v))
					o.Fields[name] = v = new JavaObject(sig.Substring(1, sig.Length - 2));
				return v;
			}
			switch (name)
			{
				case "valueOf": return Constant(sig.Substring(sig.IndexOf(')') + 2).TrimEnd(';'), (string)args[0]);
				case "edit": return Properties;
				case "set": o.Value = Unwrap(args[0]); return 0;
				case "get": return o.Value;
				case "getText": return o.Fields["text"];
				case "getRawData": return o.Fields["raw"];
				case "getBarcodeID": return o.Fields["barcodeID"];
				case "addReadListener": case "addStartListener": case "addStopListener": case "addTimeoutListener":
					(o.Listeners.TryGetValue(name.Substring(3), out var list) ? list : o.Listeners[name.Substring(3)] = new List<object>()).Add(args[0]); return 0;
				case "removeReadListener": case "removeStartListener": case "removeStopListener": case "removeTimeoutListener":
					o.Listeners.GetValueOrDefault(name.Substring(6))?.Remove(args[0]); return 0;
				case "startDecode": case "pressTrigger": o.Decoding = true; Notify(o, "StartListener", "OnScanStarted"); return 0;
				case "stopDecode": case "releaseTrigger": o.Decoding = false; Notify(o, "StopListener", "OnScanStopped"); return 0;
				case "release": lock (managers) managers.Remove(o); return 0;
				case "setDefaults": Properties = new JavaObject(Properties.JavaClass); return 0;
				default: if (name.StartsWith("set") && o != null) o.Fields[name.Substring(3)] = args.Length == 1 ? Unwrap(args[0]) : args; return 0;
			}
		}

		static JavaObject New(string javaClass)
		{
			var o = new JavaObject(javaClass);
			if (javaClass.EndsWith("/BarcodeManager"))
				lock (managers) managers.Add(o);
			return o;
		}

		static JavaEnum Constant(string cls, string name)
		{
			lock (constants)
			{
				if (!constants.TryGetValue((cls, name), out var c))
					constants[(cls, name)] = c = new JavaEnum(name, constants.Keys.Count(k => k.Item1 == cls));
				return c;
			}
		}

		static object Unwrap(object value) => value switch
		{
			Java.Lang.Boolean b => b.BooleanValue(),
			Java.Lang.Integer i => i.IntValue(),
			Java.Lang.Object j => j is Java.Lang.String ? j.ToString() : (object)j,
			_ => value
		};

		static void Notify(JavaObject manager, string kind, string callback, object argument = null)
		{
			foreach (var l in manager.Listeners.GetValueOrDefault(kind)?.ToArray() ?? Array.Empty<object>())
			{
				var method = l.GetType().GetMethod(callback);
				if (method == null) continue;
				var parameters = method.GetParameters();
				method.Invoke(l, parameters.Length == 0 ? null
					: new[] { Java.Lang.Object.GetObject(JavaVM.ToHandle(argument, Pkg + "decode/DecodeResult"), JniHandleOwnership.DoNotTransfer, parameters[0].ParameterType) });
			}
		}

		/// <summary>
		/// The host's trigger: the open barcode manager decodes <paramref name="data"/> as the BarcodeID named
		/// <paramref name="barcodeId"/> (e.g. "CODE128") and calls its read listeners. False when no manager is open.
		/// </summary>
		public static bool Simulate(string data, string barcodeId)
		{
			JavaObject manager;
			lock (managers) manager = managers.LastOrDefault();
			if (manager == null) return false;
			var result = new JavaObject(Pkg + "decode/DecodeResult");
			result.Fields["text"] = data;
			result.Fields["raw"] = Encoding.UTF8.GetBytes(data);
			result.Fields["barcodeID"] = Constant(Pkg + "decode/BarcodeID", barcodeId);
			Notify(manager, "ReadListener", "OnRead", result);
			return true;
		}
	}
}
