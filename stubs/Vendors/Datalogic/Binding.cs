// Stand-in for the parts of the Datalogic SDK binding that 004_Com lacks: property and symbology classes, ScannerProperties,
// the Java enums; each is a managed peer whose members go through JNI to the Java-side stand-in (DatalogicDevice).
using System;
using System.Reflection;
using Android.Runtime;
using Java.Interop;

namespace Com.Datalogic.Device.Configuration
{
	/// <summary>Base of the bound Datalogic objects: fields and methods are JNI calls on the peer's own class.</summary>
	[Register("com/datalogic/device/configuration/PropertyGroup", DoNotGenerateAcw = true)]
	public class PropertyGroup : Java.Lang.Object
	{
		JniPeerMembers members;
		protected PropertyGroup(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
		public override JniPeerMembers JniPeerMembers => members ??= new XAPeerMembers(GetType().GetCustomAttribute<RegisterAttribute>().Name, GetType());

		/// <summary>The object held in the Java field <paramref name="name"/>.</summary>
		protected T Field<T>(string name) where T : class
			=> GetObject<T>(JniPeerMembers.InstanceFields.GetObjectValue(name + ".L" + typeof(T).GetCustomAttribute<RegisterAttribute>().Name + ";", this).Handle, JniHandleOwnership.TransferLocalRef);

		protected object Call(string id, params object[] args) => Java.Interop.JavaVM.Invoke(JniPeerMembers.JniPeerTypeName, Handle, id, args);
	}

	/// <summary>A device property: Set stores the value on the device, Get reads it.</summary>
	public abstract class Property : PropertyGroup
	{
		protected Property(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
		public int Set(Java.Lang.Object value) => Convert.ToInt32(Call("set.(Ljava/lang/Object;)I", value));
		public object Get() => Call("get.()Ljava/lang/Object;");
	}

	[Register("com/datalogic/device/configuration/BooleanProperty", DoNotGenerateAcw = true)]
	public class BooleanProperty : Property { protected BooleanProperty(IntPtr h, JniHandleOwnership t) : base(h, t) { } }

	[Register("com/datalogic/device/configuration/NumericProperty", DoNotGenerateAcw = true)]
	public class NumericProperty : Property
	{
		protected NumericProperty(IntPtr h, JniHandleOwnership t) : base(h, t) { }
		public int Set(int? value) => Set(value.HasValue ? (Java.Lang.Object)value.Value : null);
	}

	[Register("com/datalogic/device/configuration/TextProperty", DoNotGenerateAcw = true)]
	public class TextProperty : Property { protected TextProperty(IntPtr h, JniHandleOwnership t) : base(h, t) { } }

	[Register("com/datalogic/device/configuration/CharacterProperty", DoNotGenerateAcw = true)]
	public class CharacterProperty : Property { protected CharacterProperty(IntPtr h, JniHandleOwnership t) : base(h, t) { } }

	[Register("com/datalogic/device/configuration/EnumProperty", DoNotGenerateAcw = true)]
	public class EnumProperty : Property { protected EnumProperty(IntPtr h, JniHandleOwnership t) : base(h, t) { } }
}

namespace Com.Datalogic.Decode.Configuration
{
	using Com.Datalogic.Device.Configuration;

	[Register("com/datalogic/decode/configuration/SymbologyBase", DoNotGenerateAcw = true)]
	public class SymbologyBase : PropertyGroup
	{
		protected SymbologyBase(IntPtr h, JniHandleOwnership t) : base(h, t) { }
		public BooleanProperty Enable => Field<BooleanProperty>("enable");
	}

	[Register("com/datalogic/decode/configuration/SymbologyLengths", DoNotGenerateAcw = true)]
	public class SymbologyLengths : SymbologyBase
	{
		protected SymbologyLengths(IntPtr h, JniHandleOwnership t) : base(h, t) { }
		public NumericProperty Length1 => Field<NumericProperty>("length1");
		public NumericProperty Length2 => Field<NumericProperty>("length2");
	}

	[Register("com/datalogic/decode/configuration/Aztec", DoNotGenerateAcw = true)] public class Aztec : SymbologyLengths { protected Aztec(IntPtr h, JniHandleOwnership t) : base(h, t) { } }
	[Register("com/datalogic/decode/configuration/Gs1DataBarExpanded", DoNotGenerateAcw = true)] public class Gs1DataBarExpanded : SymbologyLengths { protected Gs1DataBarExpanded(IntPtr h, JniHandleOwnership t) : base(h, t) { } }
	[Register("com/datalogic/decode/configuration/Matrix25", DoNotGenerateAcw = true)] public class Matrix25 : SymbologyLengths { protected Matrix25(IntPtr h, JniHandleOwnership t) : base(h, t) { } }
	[Register("com/datalogic/decode/configuration/Maxicode", DoNotGenerateAcw = true)] public class Maxicode : SymbologyLengths { protected Maxicode(IntPtr h, JniHandleOwnership t) : base(h, t) { } }
	[Register("com/datalogic/decode/configuration/Micropdf417", DoNotGenerateAcw = true)] public class Micropdf417 : SymbologyLengths { protected Micropdf417(IntPtr h, JniHandleOwnership t) : base(h, t) { } }
	[Register("com/datalogic/decode/configuration/MicroQr", DoNotGenerateAcw = true)] public class MicroQr : SymbologyLengths { protected MicroQr(IntPtr h, JniHandleOwnership t) : base(h, t) { } }
	[Register("com/datalogic/decode/configuration/Pdf417", DoNotGenerateAcw = true)] public class Pdf417 : SymbologyLengths { protected Pdf417(IntPtr h, JniHandleOwnership t) : base(h, t) { } }
	[Register("com/datalogic/decode/configuration/Gs1DataBar14", DoNotGenerateAcw = true)] public class Gs1DataBar14 : SymbologyBase { protected Gs1DataBar14(IntPtr h, JniHandleOwnership t) : base(h, t) { } }
	[Register("com/datalogic/decode/configuration/Gs1DataBarLimited", DoNotGenerateAcw = true)] public class Gs1DataBarLimited : SymbologyBase { protected Gs1DataBarLimited(IntPtr h, JniHandleOwnership t) : base(h, t) { } }
	[Register("com/datalogic/decode/configuration/PostalAustralian", DoNotGenerateAcw = true)] public class PostalAustralian : SymbologyBase { protected PostalAustralian(IntPtr h, JniHandleOwnership t) : base(h, t) { } }

	[Register("com/datalogic/decode/configuration/Codabar", DoNotGenerateAcw = true)]
	public class Codabar : SymbologyLengths
	{
		protected Codabar(IntPtr h, JniHandleOwnership t) : base(h, t) { }
		public BooleanProperty ConvertToCLSI => Field<BooleanProperty>("convertToCLSI");
		public BooleanProperty EnableChecksum => Field<BooleanProperty>("enableChecksum");
		public BooleanProperty SendChecksum => Field<BooleanProperty>("sendChecksum");
		public BooleanProperty SendStartStop => Field<BooleanProperty>("sendStartStop");
	}

	[Register("com/datalogic/decode/configuration/Interleaved25", DoNotGenerateAcw = true)]
	public class Interleaved25 : SymbologyLengths
	{
		protected Interleaved25(IntPtr h, JniHandleOwnership t) : base(h, t) { }
		public BooleanProperty EnableChecksum => Field<BooleanProperty>("enableChecksum");
		public BooleanProperty SendChecksum => Field<BooleanProperty>("sendChecksum");
	}

	[Register("com/datalogic/decode/configuration/Msi", DoNotGenerateAcw = true)]
	public class Msi : SymbologyLengths
	{
		protected Msi(IntPtr h, JniHandleOwnership t) : base(h, t) { }
		public BooleanProperty Checksum2Mod11 => Field<BooleanProperty>("checksum2Mod11");
		public BooleanProperty Require2Checksum => Field<BooleanProperty>("require2Checksum");
		public BooleanProperty SendChecksum => Field<BooleanProperty>("sendChecksum");
	}

	[Register("com/datalogic/decode/configuration/UpcA", DoNotGenerateAcw = true)]
	public class UpcA : SymbologyBase
	{
		protected UpcA(IntPtr h, JniHandleOwnership t) : base(h, t) { }
		public BooleanProperty ConvertToEan13 => Field<BooleanProperty>("convertToEan13");
		public BooleanProperty SendChecksum => Field<BooleanProperty>("sendChecksum");
		public BooleanProperty SendSystemDigit => Field<BooleanProperty>("sendSystemDigit");
	}

	[Register("com/datalogic/decode/configuration/UpcE", DoNotGenerateAcw = true)]
	public class UpcE : SymbologyBase
	{
		protected UpcE(IntPtr h, JniHandleOwnership t) : base(h, t) { }
		public BooleanProperty ConvertToUpcA => Field<BooleanProperty>("convertToUpcA");
		public BooleanProperty SendChecksum => Field<BooleanProperty>("sendChecksum");
		public BooleanProperty SendSystemDigit => Field<BooleanProperty>("sendSystemDigit");
	}
}

namespace Com.Datalogic.Decode
{
	public class DecodeException : Java.Lang.Exception
	{
		public DecodeException(string message) : base(message) { }
	}

	/// <summary>A Java enum constant: equal when the names are equal; the cast to int gives the ordinal.</summary>
	public abstract class JavaEnumPeer : Java.Lang.Enum
	{
		JniPeerMembers members;
		protected JavaEnumPeer(IntPtr h, JniHandleOwnership t) : base(h, t) { }
		public override JniPeerMembers JniPeerMembers => members ??= new XAPeerMembers(GetType().GetCustomAttribute<RegisterAttribute>().Name, GetType());
		public override string Name() => (string)Java.Interop.JavaVM.Invoke(JniPeerMembers.JniPeerTypeName, Handle, "name.()Ljava/lang/String;", null);
		public override string ToString() => Name();
		public override bool Equals(object obj) => obj is JavaEnumPeer e && e.GetType() == GetType() && e.Name() == Name();
		/// <summary>
		/// Equal constants hash alike here because the hash comes from the constant's name, whereas
		/// Java.Lang.Object.GetHashCode on a bound object returns the Java hashCode().
		/// </summary>
		public override int GetHashCode() => Name().GetHashCode();
		public static explicit operator int(JavaEnumPeer value) => value.Ordinal();

		/// <summary>The constant named <paramref name="name"/> of the Java enum class of <typeparamref name="T"/>.</summary>
		protected static T Constant<T>(string name) where T : class
		{
			var cls = typeof(T).GetCustomAttribute<RegisterAttribute>().Name;
			var constant = Java.Interop.JavaVM.Invoke(cls, IntPtr.Zero, "valueOf.(Ljava/lang/String;)L" + cls + ";", new object[] { name });
			return GetObject<T>(Java.Interop.JavaVM.ToHandle(constant, cls), JniHandleOwnership.DoNotTransfer);
		}
	}
	[Register("com/datalogic/decode/BarcodeID", DoNotGenerateAcw = true)]
	public sealed class BarcodeID : JavaEnumPeer
	{
		BarcodeID(IntPtr h, JniHandleOwnership t) : base(h, t) { }
		public static BarcodeID Aztec => Constant<BarcodeID>("AZTEC");
		public static BarcodeID Codabar => Constant<BarcodeID>("CODABAR");
		public static BarcodeID Code128 => Constant<BarcodeID>("CODE128");
		public static BarcodeID Code32 => Constant<BarcodeID>("CODE32");
		public static BarcodeID Code39 => Constant<BarcodeID>("CODE39");
		public static BarcodeID Code39Fullascii => Constant<BarcodeID>("CODE39_FULLASCII");
		public static BarcodeID Code93 => Constant<BarcodeID>("CODE93");
		public static BarcodeID Datamatrix => Constant<BarcodeID>("DATAMATRIX");
		public static BarcodeID Discrete25 => Constant<BarcodeID>("DISCRETE25");
		public static BarcodeID Ean13 => Constant<BarcodeID>("EAN13");
		public static BarcodeID Ean13Addon2 => Constant<BarcodeID>("EAN13_ADDON2");
		public static BarcodeID Ean13Addon5 => Constant<BarcodeID>("EAN13_ADDON5");
		public static BarcodeID Ean13Isbn => Constant<BarcodeID>("EAN13_ISBN");
		public static BarcodeID Ean13Issn => Constant<BarcodeID>("EAN13_ISSN");
		public static BarcodeID Ean8 => Constant<BarcodeID>("EAN8");
		public static BarcodeID Ean8Addon2 => Constant<BarcodeID>("EAN8_ADDON2");
		public static BarcodeID Ean8Addon5 => Constant<BarcodeID>("EAN8_ADDON5");
		public static BarcodeID Gs1128 => Constant<BarcodeID>("GS1128");
		public static BarcodeID Gs114 => Constant<BarcodeID>("GS114");
		public static BarcodeID Gs1Exp => Constant<BarcodeID>("GS1_EXP");
		public static BarcodeID Gs1Limit => Constant<BarcodeID>("GS1_LIMIT");
		public static BarcodeID Interleaved25 => Constant<BarcodeID>("INTERLEAVED25");
		public static BarcodeID Matrix25 => Constant<BarcodeID>("MATRIX25");
		public static BarcodeID Maxicode => Constant<BarcodeID>("MAXICODE");
		public static BarcodeID MicroQr => Constant<BarcodeID>("MICRO_QR");
		public static BarcodeID Micropdf417 => Constant<BarcodeID>("MICROPDF417");
		public static BarcodeID Msi => Constant<BarcodeID>("MSI");
		public static BarcodeID Pdf417 => Constant<BarcodeID>("PDF417");
		public static BarcodeID Postal4state => Constant<BarcodeID>("POSTAL4STATE");
		public static BarcodeID PostalAustralian => Constant<BarcodeID>("POSTAL_AUSTRALIAN");
		public static BarcodeID PostalJapan => Constant<BarcodeID>("POSTAL_JAPAN");
		public static BarcodeID PostalKix => Constant<BarcodeID>("POSTAL_KIX");
		public static BarcodeID PostalPlanet => Constant<BarcodeID>("POSTAL_PLANET");
		public static BarcodeID PostalPostnet => Constant<BarcodeID>("POSTAL_POSTNET");
		public static BarcodeID PostalRoyalmail => Constant<BarcodeID>("POSTAL_ROYALMAIL");
		public static BarcodeID Qrcode => Constant<BarcodeID>("QRCODE");
		public static BarcodeID Trioptic => Constant<BarcodeID>("TRIOPTIC");
		public static BarcodeID Upca => Constant<BarcodeID>("UPCA");
		public static BarcodeID UpcaAddon2 => Constant<BarcodeID>("UPCA_ADDON2");
		public static BarcodeID UpcaAddon5 => Constant<BarcodeID>("UPCA_ADDON5");
		public static BarcodeID Upce => Constant<BarcodeID>("UPCE");
		public static BarcodeID UpceAddon2 => Constant<BarcodeID>("UPCE_ADDON2");
		public static BarcodeID UpceAddon5 => Constant<BarcodeID>("UPCE_ADDON5");
	}

	[Register("com/datalogic/decode/Symbology", DoNotGenerateAcw = true)]
	public sealed class Symbology : JavaEnumPeer { Symbology(IntPtr h, JniHandleOwnership t) : base(h, t) { } }
}

namespace Com.Datalogic.Device
{
	[Register("com/datalogic/device/BootType", DoNotGenerateAcw = true)]
	public sealed class BootType : Com.Datalogic.Decode.JavaEnumPeer { BootType(IntPtr h, JniHandleOwnership t) : base(h, t) { } }
}

namespace Com.Datalogic.Device.Power
{
	[Register("com/datalogic/device/power/WakeupSource", DoNotGenerateAcw = true)]
	public sealed class WakeupSource : Com.Datalogic.Decode.JavaEnumPeer { WakeupSource(IntPtr h, JniHandleOwnership t) : base(h, t) { } }
}
