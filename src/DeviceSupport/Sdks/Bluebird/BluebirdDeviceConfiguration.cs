using System;
using System.Collections.Generic;
using System.Reflection;
using System.ComponentModel;
using Lanrabex.Browser;
using Lanrabex.Browser.Enterprise;
using Calcium;
using Calcium.UserOptionsModel;
using Lanrabex.DeviceSupport.BarcodeModel;
using Lanrabex.DeviceSupport.DeviceModel;

namespace Lanrabex.DeviceSupport.Sdks.Bluebird
{
	/// <summary>
	/// Represents the specific Bluebird device configuration
	/// </summary>
	[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	internal class BluebirdDeviceConfiguration: DeviceConfigurationBase
	{
		#region Properties and Options

		/// <summary>
		/// Each option below keeps its value in a numbered memento slot (Bool01, Int01, String01
		/// and so on). A slot that is null means the constant here is used, so changing a default
		/// changes every stored configuration whose slot was never set.
		/// </summary>
		const bool soundEnabledDefaultValue = true;
		const Sdks.Bluebird.TriggerMode triggerModeDefaultValue = Sdks.Bluebird.TriggerMode.Pulse;
		const bool aimerModeEnabledDefaultValue = true;
		const bool illuminationModeEnabledDefaultValue = true;
		/// <summary>
		/// Matches the DefaultValue of the option attribute, which sets a range of 500 to 10000 ms;
		/// 3000 ms is three seconds.
		/// </summary>
		const int decodeTimeoutMSDefaultValue = 3000;
		/// <summary>
		/// The range attribute allows 0 to 10000 ms for this value.
		/// </summary>
		const int sameSymbolTimeoutMSDefaultValue = 600;

		const Sdks.Bluebird.DataWedgeType dataWedgeTypeDefaultValue = Sdks.Bluebird.DataWedgeType.Clipboard;
		const bool pickListModeEnabledDefaultValue = false;

		const bool upceToUpcaConversionEnabledDefaultValue = true;
		const bool upce1ToUpcaConversionEnabledDefaultValue = true;
		const Sdks.Bluebird.CouponReport couponReportDefaultValue = Sdks.Bluebird.CouponReport.NewCouponSymbols;
		const bool eanTransmitIssnDefaultValue = true;
		const bool code39ToCode32ConversionEnabledDefaultValue = true;
		const bool i2of5ToEan13ConversionEnabledDefaultValue = true;
		const Sdks.Bluebird.InverseEnum inverse1DDefaultValue = Sdks.Bluebird.InverseEnum.RegularOnly;
		/// <summary>
		/// Prefix and suffix default to an empty string, but preamble and postamble default to
		/// null, so callers reading the last two must handle null.
		/// </summary>
		const string barcodePrefixDefaultValue = "";
		const string barcodeSuffixDefaultValue = "";
		const string barcodePreambleDefaultValue = null;
		const string barcodePostambleDefaultValue = null;

		/// <summary>
		/// Gets/sets whether sound effect is enabled
		/// Default value is true
		/// </summary>
		[Option(Title = "SoundEnabled", DefaultValue = soundEnabledDefaultValue, Category = "Notifications")]
		public bool SoundEnabled
		{
			// A memento slot that was never written reads as null and falls back to the default,
			// so a fresh memento gives every default without any explicit initialisation.
			get { return this.Memento.Bool01 ?? soundEnabledDefaultValue; }
			set
			{
				this.Set(Memento.Bool01, value, (newValue) => Memento.Bool01 = newValue);
			}
		}


		/// <summary>
		/// Gets/sets trigger mode that determines how reader processes trigger pulls
		/// Default value is "Pulse"
		/// </summary>
		[Option(Title = "Trigger Mode", DefaultValue = triggerModeDefaultValue, Category = "Trigger")]
		public Sdks.Bluebird.TriggerMode TriggerMode
		{
			// Int01 holds the enum as an int. Casting to the nullable enum keeps null as null so
			// the default still applies; a stored int with no matching member is passed through
			// unchecked.
			get { return (Lanrabex.DeviceSupport.Sdks.Bluebird.TriggerMode?)this.Memento.Int01 ?? triggerModeDefaultValue; }
			set
			{
				// The enum is stored as its underlying int, so renumbering TriggerMode members
				// changes the meaning of values already saved.
				this.Set(Memento.Int01, (int)value, (newValue) => Memento.Int01 = newValue);
			}
		}


		/// <summary>
		/// Gets/sets whether aimer mode is enabled
		/// Default value is true
		/// </summary>
		[Option(Title = "Aimer Mode", DefaultValue = aimerModeEnabledDefaultValue, Category = "Trigger")]
		public bool AimerModeEnabled
		{
			get { return this.Memento.Bool02 ?? aimerModeEnabledDefaultValue; }
			set
			{
				this.Set(Memento.Bool02, value, (newValue) => Memento.Bool02 = newValue);
			}
		}

		/// <summary>
		/// Gets/sets whether illumination is enabled
		/// Default value is true
		/// </summary>
		[Option(Title = "Illumination Mode", DefaultValue = illuminationModeEnabledDefaultValue, Category = "Trigger")]
		public bool IlluminationModeEnabled
		{
			get { return this.Memento.Bool03 ?? illuminationModeEnabledDefaultValue; }
			set
			{
				this.Set(Memento.Bool03, value, (newValue) => Memento.Bool03 = newValue);
			}
		}

		/// <summary>
		/// Gets/sets how long the scanner will attempt to decode a symbol
		/// Default value is 3000
		/// </summary>
		[OptionIntRange(Title = "Decode Timeout (ms)", DefaultValue = decodeTimeoutMSDefaultValue, Category = "Reader", MinValue = 500, MaxValue = 10000)]
		public int DecodeTimeoutMS
		{
			// The 500 to 10000 range is declared only on the attribute; the getter and setter here
			// store and return any int without checking it.
			get { return this.Memento.Int02 ?? decodeTimeoutMSDefaultValue; }
			set
			{
				this.Set(Memento.Int02, value, (newValue) => Memento.Int02 = newValue);
			}
		}

		/// <summary>
		/// Gets/sets how long the scanner will wait to decode the same symbol
		/// Default value is 600
		/// </summary>
		[OptionIntRange(Title = "Same Symbol Timeout (ms)", DefaultValue = sameSymbolTimeoutMSDefaultValue, Category = "Reader", MinValue = 0, MaxValue = 10000)]
		public int SameSymbolTimeoutMS
		{
			get { return this.Memento.Int03 ?? sameSymbolTimeoutMSDefaultValue; }
			set
			{
				this.Set(Memento.Int03, value, (newValue) => Memento.Int03 = newValue);
			}
		}

		/// <summary>
		/// Gets/sets the datawedge type
		/// Default value is "Clipboard"
		/// </summary>
		[Option(Title = "Data Wedge Type", DefaultValue = dataWedgeTypeDefaultValue, Category = "Reader")]
		public Sdks.Bluebird.DataWedgeType DataWedgeType
		{
			// Like the other enum options, this reads Int04 as a nullable enum and falls back to
			// Clipboard when the slot is empty.
			get { return (Lanrabex.DeviceSupport.Sdks.Bluebird.DataWedgeType?)this.Memento.Int04 ?? dataWedgeTypeDefaultValue; }
			set
			{
				// Int04 stores the DataWedgeType as its int value, so reordering or renumbering
				// that enum changes the meaning of saved settings.
				this.Set(Memento.Int04, (int)value, (newValue) => Memento.Int04 = newValue);
			}
		}

		/// <summary>
		/// Gets/sets whether pick list mode is enabled
		/// Default value is false
		/// </summary>
		[Option(Title = "Pick List Mode", DefaultValue = pickListModeEnabledDefaultValue, Category = "Reader")]
		public bool PickListModeEnabled
		{
			get { return this.Memento.Bool04 ?? pickListModeEnabledDefaultValue; }
			set { this.Set(Memento.Bool04, value, (newValue) => Memento.Bool04 = newValue); }
		}

		/// <summary>
		/// Gets/sets whether Upce to Upca conversion is enabled
		/// Default value is true
		/// </summary>
		[Option(Title = "Convert UPCE to UPCA", DefaultValue = upceToUpcaConversionEnabledDefaultValue, Category = "Symbologies")]
		public bool UpceToUpcaConversionEnabled
		{
			get { return this.Memento.Bool05 ?? upceToUpcaConversionEnabledDefaultValue; }
			set
			{
				this.Set(Memento.Bool05, value, (newValue) => Memento.Bool05 = newValue);
			}
		}


		/// <summary>
		/// Gets/sets whether Upce1 to Upca conversion is enabled
		/// Default value is true
		/// </summary>
		[Option(Title = "Convert UPCE1 to UPCA", DefaultValue = upce1ToUpcaConversionEnabledDefaultValue, Category = "Symbologies")]
		public bool Upce1ToUpcaConversionEnabled
		{
			get { return this.Memento.Bool06 ?? upce1ToUpcaConversionEnabledDefaultValue; }
			set
			{
				this.Set(Memento.Bool06, value, (newValue) => Memento.Bool06 = newValue);
			}

		}

		/// <summary>
		/// Gets/sets the value of what the scanner will report regarding coupons
		/// Default value is "NewCouponSymbols"
		/// </summary>
		[Option(Title = "Coupon Report", DefaultValue = couponReportDefaultValue, Category = "Symbologies")]
		public Sdks.Bluebird.CouponReport CouponReport
		{
			// Int05 stores the CouponReport value as an int and falls back to NewCouponSymbols
			// when empty.
			get { return (Lanrabex.DeviceSupport.Sdks.Bluebird.CouponReport?)this.Memento.Int05 ?? couponReportDefaultValue; }
			set
			{
				this.Set(Memento.Int05, (int)value, (newValue) => Memento.Int05 = newValue);
			}
		}


		/// <summary>
		/// Gets/sets whether to transmit ISSN for Bookland barcodes
		/// Default value is true
		/// </summary>
		[Option(Title = "EAN Transmit ISSN", DefaultValue = eanTransmitIssnDefaultValue, Category = "Symbologies")]
		public bool EanTransmitIssn
		{
			get { return this.Memento.Bool07 ?? eanTransmitIssnDefaultValue; }
			set
			{
				this.Set(Memento.Bool07, value, (newValue) => Memento.Bool07 = newValue);
			}
		}


		/// <summary>
		/// Gets/sets whether to convert Code39 to Code32
		/// Default value is true
		/// </summary>
		[Option(Title = "Convert Code39 to Code32", DefaultValue = code39ToCode32ConversionEnabledDefaultValue, Category = "Symbologies")]
		public bool Code39ToCode32ConversionEnabled
		{
			get { return this.Memento.Bool08 ?? code39ToCode32ConversionEnabledDefaultValue; }
			set
			{
				this.Set(Memento.Bool08, value, (newValue) => Memento.Bool08 = newValue);
			}
		}

		/// <summary>
		/// Gets/sets whether to convert I2of5 to Ean13
		/// Default value is true
		/// </summary>
		[Option(Title = "I2of5ToEan13ConversionEnabled", DefaultValue = i2of5ToEan13ConversionEnabledDefaultValue, Category = "Symbologies")]
		public bool I2of5ToEan13ConversionEnabled
		{
			get { return this.Memento.Bool09 ?? i2of5ToEan13ConversionEnabledDefaultValue; }
			set
			{
				this.Set(Memento.Bool09, value, (newValue) => Memento.Bool09 = newValue);
			}
		}

		/// <summary>
		/// Gets/sets the value of what kinds of inverse barcodes scanner can decode
		/// Default value is "RegularOnly"
		/// </summary>
		[Option(Title = "Inverse 1D", DefaultValue = inverse1DDefaultValue, Category = "Symbologies")]
		public Sdks.Bluebird.InverseEnum Inverse1D
		{
			// Int06 stores the InverseEnum value as an int and falls back to RegularOnly when
			// empty.
			get { return (Lanrabex.DeviceSupport.Sdks.Bluebird.InverseEnum?)this.Memento.Int06 ?? inverse1DDefaultValue; }
			set
			{
				this.Set(Memento.Int06, (int)value, (newValue) => Memento.Int06 = newValue);
			}
		}

		/// <summary>
		/// Gets/sets the barcode prefix
		/// </summary>
		[Option(Title = "Prefix", DefaultValue = barcodePrefixDefaultValue, Category = "Reader")]
		public string BarcodePrefix
		{
			// Assigning null to the prefix clears the slot, and later reads then return the
			// empty-string default rather than null.
			get { return this.Memento.String01 ?? barcodePrefixDefaultValue; }
			set
			{
				this.Set(Memento.String01, value, (newValue) => Memento.String01 = newValue);
			}
		}

		/// <summary>
		/// Gets/ sets the barcode suffix
		/// </summary>
		[Option(Title = "Suffix", DefaultValue = barcodeSuffixDefaultValue, Category = "Reader")]
		public string BarcodeSuffix
		{
			get { return this.Memento.String02 ?? barcodeSuffixDefaultValue; }
			set
			{
				this.Set(Memento.String02, value, (newValue) => Memento.String02 = newValue);
			}
		}


		/// <summary>
		/// Gets/sets the barcode preamble
		/// Default value is null
		/// </summary>
		[Option(Title = "Preamble", DefaultValue = barcodePreambleDefaultValue, Category = "Reader")]
		public string BarcodePreamble
		{
			// The default here is null, so a cleared or never-set preamble reads as null and not
			// as an empty string.
			get { return this.Memento.String03 ?? barcodePreambleDefaultValue; }
			set
			{
				this.Set(Memento.String03, value, (newValue) => Memento.String03 = newValue);
			}
		}


		/// <summary>
		/// Gets/sets the barcode postamble
		/// Default value is null
		/// </summary>
		[Option(Title = "Postamble", DefaultValue = barcodePostambleDefaultValue, Category = "Reader")]
		public string BarcodePostamble
		{
			get { return this.Memento.String04 ?? barcodePostambleDefaultValue; }
			set
			{
				this.Set(Memento.String04, value, (newValue) => Memento.String04 = newValue);
			}
		}

		#endregion



		/// <summary>
		/// Device type id 10 marks this configuration as Bluebird. Both arguments go to the base
		/// class unchanged, and the generator passes a new memento and the default decoder list.
		/// </summary>
		public BluebirdDeviceConfiguration(DeviceConfigurationMemento memento, IEnumerable<IBarcodeDecoder> decoders)
			: base(memento, deviceTypeId: 10, decoders: decoders)
		{
		}

		/// <summary>
		/// Constructor used by dependency injection. It passes null for both the memento and the
		/// decoders, so any defaults must come from the base class.
		/// </summary>
		[Calcium.InversionOfControl.InjectDependencies]
		public BluebirdDeviceConfiguration()
			: this(null, null)
		{
		}

	}
}
