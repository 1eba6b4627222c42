/*
 * Defines twelve Datalogic decoder setting classes. Each one hands a fixed decoder number and
 * display name to DatalogicDecoderBase, or for MSI, PDF-417 and QR Code to
 * DatalogicDecoderWithLengthBase. The MSI, UPCA and UPCE classes add nullable boolean options kept
 * in memento slots Bool01 to Bool03: getters read the slot directly, and setters call Set with the
 * current slot value, the new value, a callback that writes the slot, and the option name. Every
 * class also implements the IBarcodeDecoder members (aliased DecoderInfo) explicitly and forwards
 * each one to the base member, so the interface view and the class view share one state.
 */
using Calcium.IO;
using Lanrabex.DeviceSupport.DeviceModel;
using Lanrabex.DeviceSupport.BarcodeModel;
using DecoderInfo = Lanrabex.DeviceSupport.BarcodeModel.IBarcodeDecoder;
using System.Reflection;

namespace Lanrabex.DeviceSupport.Sdks.Datalogic.Sdk01.BarcodeDecoders
{
	/// <summary>
	/// MSI settings with decoder number 27, built on DatalogicDecoderWithLengthBase. It adds three
	/// checksum options held in Bool01 to Bool03 of its memento.
	/// </summary>
	[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public class MsiDecoder : DatalogicDecoderWithLengthBase, IMsiDecoder
	{
		/// <summary>
		/// The number and name are fixed per class. The classes in this file use 27 to 36, 38 and
		/// 41, so no two of them share a number.
		/// </summary>
		public MsiDecoder(BarcodeDecoderMemento memento)
			: base(memento, 27, "MSI")
		{
		}

		/// <summary>
		/// Chains with a null memento, so handling of a missing memento is left to the base
		/// constructor.
		/// </summary>
		public MsiDecoder()
			: this(null)
		{
		}

		/// <summary>
		/// Being nullable gives a third state, null, besides true and false. Bool01 holds
		/// ConvertToEan13 for UPCA and ConvertToUpca for UPCE, so a memento's slots mean something
		/// only together with the decoder type that wrote them.
		/// </summary>
		public bool? Checksum2Mod11
		{
			get
			{
				return Memento.Bool01;
			}
			set
			{
				// Set receives the old value, the new value and a callback, so the slot changes
				// only when Set runs that callback. The name is a string literal and does not
				// follow a rename of the property.
				this.Set(Memento.Bool01, value, newValue =>
				{
					Memento.Bool01 = newValue;
				}, "Checksum2Mod11");
			}
		}

		/// <summary>
		/// For MSI, Bool02 holds this option, while UPCA and UPCE keep SendChecksum in the same
		/// slot.
		/// </summary>
		public bool? Require2Checksum
		{
			get
			{
				return Memento.Bool02;
			}
			set
			{
				this.Set(Memento.Bool02, value, newValue =>
				{
					Memento.Bool02 = newValue;
				}, "Require2Checksum");
			}
		}

		/// <summary>
		/// MSI keeps SendChecksum in Bool03, but UPCA and UPCE keep it in Bool02 and use Bool03 for
		/// SendSystemDigit, so one option name maps to different slots across classes.
		/// </summary>
		public bool? SendChecksum
		{
			get
			{
				return Memento.Bool03;
			}
			set
			{
				this.Set(Memento.Bool03, value, newValue =>
				{
					Memento.Bool03 = newValue;
				}, "SendChecksum");
			}
		}

		/// <summary>
		/// These explicit members forward to the base class, so a caller holding IBarcodeDecoder
		/// reaches the same Enabled, DeviceSdkId and Memento values as a caller holding the class.
		/// </summary>
		bool DecoderInfo.Enabled
		{
			get
			{
				return base.Enabled;
			}
			set
			{
				base.Enabled = value;
			}
		}

		int DecoderInfo.DeviceSdkId
		{
			get
			{
				return base.DeviceSdkId;
			}
			set
			{
				base.DeviceSdkId = value;
			}
		}

		/// <summary>
		/// Read-only through the interface, like Name below.
		/// </summary>
		int DecoderInfo.DecoderId
		{
			get
			{
				return base.DecoderId;
			}
		}

		string DecoderInfo.Name
		{
			get
			{
				return base.Name;
			}
		}

		/// <summary>
		/// The option properties above read Memento, so assigning a different memento here changes
		/// what they report.
		/// </summary>
		BarcodeDecoderMemento DecoderInfo.Memento
		{
			get
			{
				return base.Memento;
			}
			set
			{
				base.Memento = value;
			}
		}
	}
	/// <summary>
	/// PDF-417 settings, number 28, on the length base. It has no options of its own, only the
	/// forwarding members.
	/// </summary>
	[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public class Pdf417Decoder : DatalogicDecoderWithLengthBase, IPdf417Decoder
	{
		public Pdf417Decoder(BarcodeDecoderMemento memento)
			: base(memento, 28, "PDF-417")
		{
		}

		public Pdf417Decoder()
			: this(null)
		{
		}

		bool DecoderInfo.Enabled
		{
			get
			{
				return base.Enabled;
			}
			set
			{
				base.Enabled = value;
			}
		}

		int DecoderInfo.DeviceSdkId
		{
			get
			{
				return base.DeviceSdkId;
			}
			set
			{
				base.DeviceSdkId = value;
			}
		}

		int DecoderInfo.DecoderId
		{
			get
			{
				return base.DecoderId;
			}
		}

		string DecoderInfo.Name
		{
			get
			{
				return base.Name;
			}
		}

		BarcodeDecoderMemento DecoderInfo.Memento
		{
			get
			{
				return base.Memento;
			}
			set
			{
				base.Memento = value;
			}
		}
	}
	/// <summary>
	/// Postal 4State, number 29, on the plain base. The postal classes that follow, numbered 30 to
	/// 35, have the same shape and differ only in number and name.
	/// </summary>
	[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public class Postal4StateDecoder : DatalogicDecoderBase, IPostal4StateDecoder
	{
		public Postal4StateDecoder(BarcodeDecoderMemento memento)
			: base(memento, 29, "Postal 4State")
		{
		}

		public Postal4StateDecoder()
			: this(null)
		{
		}

		bool DecoderInfo.Enabled
		{
			get
			{
				return base.Enabled;
			}
			set
			{
				base.Enabled = value;
			}
		}

		int DecoderInfo.DeviceSdkId
		{
			get
			{
				return base.DeviceSdkId;
			}
			set
			{
				base.DeviceSdkId = value;
			}
		}

		int DecoderInfo.DecoderId
		{
			get
			{
				return base.DecoderId;
			}
		}

		string DecoderInfo.Name
		{
			get
			{
				return base.Name;
			}
		}

		BarcodeDecoderMemento DecoderInfo.Memento
		{
			get
			{
				return base.Memento;
			}
			set
			{
				base.Memento = value;
			}
		}
	}
	/// <summary>
	/// Postal Australian, number 30, with forwarding members only.
	/// </summary>
	[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public class PostalAustralianDecoder : DatalogicDecoderBase, IPostalAustralianDecoder
	{
		public PostalAustralianDecoder(BarcodeDecoderMemento memento)
			: base(memento, 30, "Postal Australian")
		{
		}

		public PostalAustralianDecoder()
			: this(null)
		{
		}

		bool DecoderInfo.Enabled
		{
			get
			{
				return base.Enabled;
			}
			set
			{
				base.Enabled = value;
			}
		}

		int DecoderInfo.DeviceSdkId
		{
			get
			{
				return base.DeviceSdkId;
			}
			set
			{
				base.DeviceSdkId = value;
			}
		}

		int DecoderInfo.DecoderId
		{
			get
			{
				return base.DecoderId;
			}
		}

		string DecoderInfo.Name
		{
			get
			{
				return base.Name;
			}
		}

		BarcodeDecoderMemento DecoderInfo.Memento
		{
			get
			{
				return base.Memento;
			}
			set
			{
				base.Memento = value;
			}
		}
	}
	/// <summary>
	/// Postal Japan, number 31.
	/// </summary>
	[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public class PostalJapanDecoder : DatalogicDecoderBase, IPostalJapanDecoder
	{
		public PostalJapanDecoder(BarcodeDecoderMemento memento)
			: base(memento, 31, "Postal Japan")
		{
		}

		public PostalJapanDecoder()
			: this(null)
		{
		}

		bool DecoderInfo.Enabled
		{
			get
			{
				return base.Enabled;
			}
			set
			{
				base.Enabled = value;
			}
		}

		int DecoderInfo.DeviceSdkId
		{
			get
			{
				return base.DeviceSdkId;
			}
			set
			{
				base.DeviceSdkId = value;
			}
		}

		int DecoderInfo.DecoderId
		{
			get
			{
				return base.DecoderId;
			}
		}

		string DecoderInfo.Name
		{
			get
			{
				return base.Name;
			}
		}

		BarcodeDecoderMemento DecoderInfo.Memento
		{
			get
			{
				return base.Memento;
			}
			set
			{
				base.Memento = value;
			}
		}
	}
	/// <summary>
	/// Postal KIX, number 32.
	/// </summary>
	[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public class PostalKixDecoder : DatalogicDecoderBase, IPostalKixDecoder
	{
		public PostalKixDecoder(BarcodeDecoderMemento memento)
			: base(memento, 32, "Postal KIX")
		{
		}

		public PostalKixDecoder()
			: this(null)
		{
		}

		bool DecoderInfo.Enabled
		{
			get
			{
				return base.Enabled;
			}
			set
			{
				base.Enabled = value;
			}
		}

		int DecoderInfo.DeviceSdkId
		{
			get
			{
				return base.DeviceSdkId;
			}
			set
			{
				base.DeviceSdkId = value;
			}
		}

		int DecoderInfo.DecoderId
		{
			get
			{
				return base.DecoderId;
			}
		}

		string DecoderInfo.Name
		{
			get
			{
				return base.Name;
			}
		}

		BarcodeDecoderMemento DecoderInfo.Memento
		{
			get
			{
				return base.Memento;
			}
			set
			{
				base.Memento = value;
			}
		}
	}
	/// <summary>
	/// Postal Planet, number 33.
	/// </summary>
	[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public class PostalPlanetDecoder : DatalogicDecoderBase, IPostalPlanetDecoder
	{
		public PostalPlanetDecoder(BarcodeDecoderMemento memento)
			: base(memento, 33, "Postal Planet")
		{
		}

		public PostalPlanetDecoder()
			: this(null)
		{
		}

		bool DecoderInfo.Enabled
		{
			get
			{
				return base.Enabled;
			}
			set
			{
				base.Enabled = value;
			}
		}

		int DecoderInfo.DeviceSdkId
		{
			get
			{
				return base.DeviceSdkId;
			}
			set
			{
				base.DeviceSdkId = value;
			}
		}

		int DecoderInfo.DecoderId
		{
			get
			{
				return base.DecoderId;
			}
		}

		string DecoderInfo.Name
		{
			get
			{
				return base.Name;
			}
		}

		BarcodeDecoderMemento DecoderInfo.Memento
		{
			get
			{
				return base.Memento;
			}
			set
			{
				base.Memento = value;
			}
		}
	}
	/// <summary>
	/// Postal Postnet, number 34.
	/// </summary>
	[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public class PostalPostnetDecoder : DatalogicDecoderBase, IPostalPostnetDecoder
	{
		public PostalPostnetDecoder(BarcodeDecoderMemento memento)
			: base(memento, 34, "Postal Postnet")
		{
		}

		public PostalPostnetDecoder()
			: this(null)
		{
		}

		bool DecoderInfo.Enabled
		{
			get
			{
				return base.Enabled;
			}
			set
			{
				base.Enabled = value;
			}
		}

		int DecoderInfo.DeviceSdkId
		{
			get
			{
				return base.DeviceSdkId;
			}
			set
			{
				base.DeviceSdkId = value;
			}
		}

		int DecoderInfo.DecoderId
		{
			get
			{
				return base.DecoderId;
			}
		}

		string DecoderInfo.Name
		{
			get
			{
				return base.Name;
			}
		}

		BarcodeDecoderMemento DecoderInfo.Memento
		{
			get
			{
				return base.Memento;
			}
			set
			{
				base.Memento = value;
			}
		}
	}
	/// <summary>
	/// Postal Royalmail, number 35, the last of the postal classes.
	/// </summary>
	[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public class PostalRoyalmailDecoder : DatalogicDecoderBase, IPostalRoyalmailDecoder
	{
		public PostalRoyalmailDecoder(BarcodeDecoderMemento memento)
			: base(memento, 35, "Postal Royalmail")
		{
		}

		public PostalRoyalmailDecoder()
			: this(null)
		{
		}

		bool DecoderInfo.Enabled
		{
			get
			{
				return base.Enabled;
			}
			set
			{
				base.Enabled = value;
			}
		}

		int DecoderInfo.DeviceSdkId
		{
			get
			{
				return base.DeviceSdkId;
			}
			set
			{
				base.DeviceSdkId = value;
			}
		}

		int DecoderInfo.DecoderId
		{
			get
			{
				return base.DecoderId;
			}
		}

		string DecoderInfo.Name
		{
			get
			{
				return base.Name;
			}
		}

		BarcodeDecoderMemento DecoderInfo.Memento
		{
			get
			{
				return base.Memento;
			}
			set
			{
				base.Memento = value;
			}
		}
	}
	/// <summary>
	/// QR Code, number 36, the third class here built on DatalogicDecoderWithLengthBase.
	/// </summary>
	[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public class QRCodeDecoder : DatalogicDecoderWithLengthBase, IQRCodeDecoder
	{
		public QRCodeDecoder(BarcodeDecoderMemento memento)
			: base(memento, 36, "QR Code")
		{
		}

		public QRCodeDecoder()
			: this(null)
		{
		}

		bool DecoderInfo.Enabled
		{
			get
			{
				return base.Enabled;
			}
			set
			{
				base.Enabled = value;
			}
		}

		int DecoderInfo.DeviceSdkId
		{
			get
			{
				return base.DeviceSdkId;
			}
			set
			{
				base.DeviceSdkId = value;
			}
		}

		int DecoderInfo.DecoderId
		{
			get
			{
				return base.DecoderId;
			}
		}

		string DecoderInfo.Name
		{
			get
			{
				return base.Name;
			}
		}

		BarcodeDecoderMemento DecoderInfo.Memento
		{
			get
			{
				return base.Memento;
			}
			set
			{
				base.Memento = value;
			}
		}
	}
	/// <summary>
	/// UPCA, number 38, with three options held in Bool01 to Bool03 of the memento.
	/// </summary>
	[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public class UpcaDecoder : DatalogicDecoderBase, IUpcaDecoder
	{
		public UpcaDecoder(BarcodeDecoderMemento memento)
			: base(memento, 38, "UPCA")
		{
		}

		public UpcaDecoder()
			: this(null)
		{
		}

		/// <summary>
		/// Bool01 here; MSI keeps Checksum2Mod11 and UPCE keeps ConvertToUpca in the same slot.
		/// </summary>
		public bool? ConvertToEan13
		{
			get
			{
				return Memento.Bool01;
			}
			set
			{
				// Same Set pattern as MSI: the old slot value, the new value, a callback writing
				// Bool01, and the literal property name.
				this.Set(Memento.Bool01, value, newValue => { Memento.Bool01 = newValue; }, "ConvertToEan13");
			}
		}

		public bool? SendChecksum
		{
			get
			{
				return Memento.Bool02;
			}
			set
			{
				this.Set(Memento.Bool02, value, newValue => { Memento.Bool02 = newValue; }, "SendChecksum");
			}
		}

		public bool? SendSystemDigit
		{
			get
			{
				return Memento.Bool03;
			}
			set
			{
				this.Set(Memento.Bool03, value, newValue => { Memento.Bool03 = newValue; }, "SendSystemDigit");
			}
		}

		bool DecoderInfo.Enabled
		{
			get
			{
				return base.Enabled;
			}
			set
			{
				base.Enabled = value;
			}
		}

		int DecoderInfo.DeviceSdkId
		{
			get
			{
				return base.DeviceSdkId;
			}
			set
			{
				base.DeviceSdkId = value;
			}
		}

		int DecoderInfo.DecoderId
		{
			get
			{
				return base.DecoderId;
			}
		}

		string DecoderInfo.Name
		{
			get
			{
				return base.Name;
			}
		}

		BarcodeDecoderMemento DecoderInfo.Memento
		{
			get
			{
				return base.Memento;
			}
			set
			{
				base.Memento = value;
			}
		}
	}
	/// <summary>
	/// UPCE, number 41. Its options use the same slots as UPCA's, with ConvertToUpca in place of
	/// ConvertToEan13.
	/// </summary>
	[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public class UpceDecoder : DatalogicDecoderBase, IUpceDecoder
	{
		public UpceDecoder(BarcodeDecoderMemento memento)
			: base(memento, 41, "UPCE")
		{
		}

		public UpceDecoder()
			: this(null)
		{
		}

		public bool? ConvertToUpca
		{
			get
			{
				return Memento.Bool01;
			}
			set
			{
				// The literal name must be kept in step with the property by hand, as in the other
				// setters.
				this.Set(Memento.Bool01, value, newValue => { Memento.Bool01 = newValue; }, "ConvertToUpca");
			}
		}

		public bool? SendChecksum
		{
			get
			{
				return Memento.Bool02;
			}
			set
			{
				this.Set(Memento.Bool02, value, newValue => { Memento.Bool02 = newValue; }, "SendChecksum");
			}
		}

		public bool? SendSystemDigit
		{
			get
			{
				return Memento.Bool03;
			}
			set
			{
				this.Set(Memento.Bool03, value, newValue => { Memento.Bool03 = newValue; }, "SendSystemDigit");
			}
		}

		bool DecoderInfo.Enabled
		{
			get
			{
				return base.Enabled;
			}
			set
			{
				base.Enabled = value;
			}
		}

		int DecoderInfo.DeviceSdkId
		{
			get
			{
				return base.DeviceSdkId;
			}
			set
			{
				base.DeviceSdkId = value;
			}
		}

		int DecoderInfo.DecoderId
		{
			get
			{
				return base.DecoderId;
			}
		}

		string DecoderInfo.Name
		{
			get
			{
				return base.Name;
			}
		}

		BarcodeDecoderMemento DecoderInfo.Memento
		{
			get
			{
				return base.Memento;
			}
			set
			{
				base.Memento = value;
			}
		}
	}
}
