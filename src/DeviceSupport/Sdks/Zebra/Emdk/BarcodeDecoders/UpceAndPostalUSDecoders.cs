/*
 * Defines EMDK decoders for UPC-E0, UPC-E1 and the US postal symbologies. The two UPC-E classes
 * differ only in the id and display name they pass up, as do the Postnet and Planet classes, so
 * each pair keeps its options in one abstract base. The two 4-State classes have no options of
 * their own. Every option reads and writes a nullable memento slot directly, so an unset option
 * reads as null instead of its attribute's default.
 */
using System.Reflection;
using Calcium.UserOptionsModel;
using Lanrabex.DeviceSupport.BarcodeModel;

namespace Lanrabex.DeviceSupport.Sdks.Zebra.Emdk.BarcodeDecoders
{
	/// <summary>
	/// UPC-E0 and UPC-E1 share their options: Bool01 report check digit, Bool02 convert to UPC-A,
	/// Int01 preamble (as UpcaDecoder keeps them).
	/// </summary>
	[Obfuscation(Exclude = true, ApplyToMembers = true, Feature = "renaming")]
	public abstract class UpceDecoderBase : EmdkDecoderBase
	{
		protected UpceDecoderBase(BarcodeDecoderMemento memento, EmdkDecoderId id, string name) : base(memento, (int)id, name) { }

		/// <summary>
		/// Emdk.Preamble names the enum type, not this property of the same name.
		/// </summary>
		[Option(Title = "Preamble", DefaultValue = Emdk.Preamble.SysChar)]
		public Preamble? Preamble
		{
			get { return (Preamble?)Memento.Int01; }
			// The cast to int? keeps null as null, so clearing the option clears Int01.
			set { Set((Preamble?)Memento.Int01, value, newValue => Memento.Int01 = (int?)newValue, "Preamble"); }
		}

		[Option(Title = "Report Check Digit", DefaultValue = true)]
		public bool? ReportCheckDigit
		{
			get { return Memento.Bool01; }
			set { Set(Memento.Bool01, value, newValue => Memento.Bool01 = newValue, "ReportCheckDigit"); }
		}

		[Option(Title = "Convert To UPC-A", DefaultValue = false)]
		public bool? ConvertToUpca
		{
			get { return Memento.Bool02; }
			set { Set(Memento.Bool02, value, newValue => Memento.Bool02 = newValue, "ConvertToUpca"); }
		}
	}

	public class Upce0Decoder : UpceDecoderBase, IUpce0Decoder
	{
		public Upce0Decoder(BarcodeDecoderMemento memento) : base(memento, EmdkDecoderId.Upce0, "Upce0") { }
		public Upce0Decoder() : this(null) { }
	}

	public class Upce1Decoder : UpceDecoderBase, IUpce1Decoder
	{
		public Upce1Decoder(BarcodeDecoderMemento memento) : base(memento, EmdkDecoderId.Upce1, "Upce1") { }
		public Upce1Decoder() : this(null) { }
	}

	/// <summary>US Postnet and US Planet have one option, report check digit (Bool01).</summary>
	[Obfuscation(Exclude = true, ApplyToMembers = true, Feature = "renaming")]
	public abstract class USPostalDecoderBase : EmdkDecoderBase
	{
		protected USPostalDecoderBase(BarcodeDecoderMemento memento, EmdkDecoderId id, string name) : base(memento, (int)id, name) { }

		/// <summary>
		/// The attribute default is false here, where the UPC-E check digit option defaults to
		/// true; the getter itself returns null until a value is set.
		/// </summary>
		[Option(Title = "Report Check Digit", DefaultValue = false)]
		public bool? ReportCheckDigit
		{
			get { return Memento.Bool01; }
			set { Set(Memento.Bool01, value, newValue => Memento.Bool01 = newValue, "ReportCheckDigit"); }
		}
	}

	public class USPostnetDecoder : USPostalDecoderBase, IUSPostnetDecoder
	{
		public USPostnetDecoder(BarcodeDecoderMemento memento) : base(memento, EmdkDecoderId.USPostnet, "US Postnet") { }
		public USPostnetDecoder() : this(null) { }
	}

	public class USPlanetDecoder : USPostalDecoderBase, IUSPlanetDecoder
	{
		public USPlanetDecoder(BarcodeDecoderMemento memento) : base(memento, EmdkDecoderId.USPlanet, "US Planet") { }
		public USPlanetDecoder() : this(null) { }
	}

	[Obfuscation(Exclude = true, ApplyToMembers = true, Feature = "renaming")]
	public class US4StateDecoder : EmdkDecoderBase
	{
		/// <summary>
		/// Has no options and implements no interface of its own, unlike the classes above; only
		/// its id and display name set it apart from US4StateFicsDecoder.
		/// </summary>
		public US4StateDecoder(BarcodeDecoderMemento memento) : base(memento, (int)EmdkDecoderId.US4State, "US 4 State") { }
		public US4StateDecoder() : this(null) { }
	}

	[Obfuscation(Exclude = true, ApplyToMembers = true, Feature = "renaming")]
	public class US4StateFicsDecoder : EmdkDecoderBase
	{
		public US4StateFicsDecoder(BarcodeDecoderMemento memento) : base(memento, (int)EmdkDecoderId.US4StateFics, "US 4 State FICS") { }
		public US4StateFicsDecoder() : this(null) { }
	}
}
