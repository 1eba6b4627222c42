/*
 * Holds the Honeywell scanner settings shown in the options UI, each kept in a numbered slot of
 * the memento held by DeviceConfigurationBase. Every getter returns its slot, or the matching
 * constant below when the slot is null. Every setter hands the base Set the current slot value,
 * the new value, a lambda that writes the slot and the property name. Enum settings live in int
 * slots and are cast on the way in and out. ToXElement appends a format version element to the
 * base XML, and FromXElementCore reads back only through the base.
 */
using System;
using System.Reflection;
using System.Xml.Linq;
using Calcium;
using Calcium.UserOptionsModel;
using Lanrabex.DeviceSupport.DeviceModel;
using System.Collections.Generic;
using Lanrabex.DeviceSupport.BarcodeModel;
using Lanrabex.DeviceSupport.Honeywell;

namespace Lanrabex.DeviceSupport.Sdks.Honeywell
{
	[Obfuscation(Exclude = true, ApplyToMembers = true, Feature = "renaming")]
	public sealed class HoneywellDeviceConfiguration
			: DeviceConfigurationBase
	{
		/// <summary>
		/// Fallbacks for empty slots. Each getter and the DefaultValue of the same property's
		/// Option attribute use the same constant, so the default shown and the default used cannot
		/// differ. Change a default here only.
		/// </summary>
		const string barcodePrefixDefaultValue = "";
		const string barcodeSuffixDefaultValue = "";
		const SymbologyPrefix symbologyPrefixDefaultValue = SymbologyPrefix.None;
		const bool centerDecodeDefaultValue = false;
		const int decodeWindowTopDefaultValue = 50;
		const int decodeWindowBottomDefaultValue = 50;
		const int decodeWindowLeftDefaultValue = 50;
		const int decodeWindowRightDefaultValue = 50;
		const int imagerExposureDefaultValue = 4800;
		const ExposureMode exposureModeDefaultValue = ExposureMode.ContextSensitive;
		const int illuminationIntensityDefaultValue = 100;
		const int imagerGainDefaultValue = 1024;
		const int imagerMaximumExposureTimeUSDefaultValue = 60000;
		const int imagerMaximumGainDefaultValue = 1024;
		const int imagerRejectionLimitDefaultValue = 5;
		const SamplingMethod imagerSamplingMethodDefaultValue = SamplingMethod.CenterWeighted;
		const int imagerTargetAcceptableOffsetDefaultValue = 40;
		const int imageTargetPercentileDefaultValue = 97;
		const int imagerTargetValueDefaultValue = 100;
		const int imagerTriggerDelayDefaultValue = 0;
		/// <summary>
		/// ToXElement writes this as the content of the version element. FromXElementCore in this
		/// class does not read it.
		/// </summary>
		const int formatVersion = 1;

		#region Constructors

		/// <summary>
		/// Memento and decoders go straight to the base together with the fixed value 50. The
		/// generator calls this with a new, empty memento and the default decoders.
		/// </summary>
		public HoneywellDeviceConfiguration(
				DeviceConfigurationMemento memento,
				IEnumerable<IBarcodeDecoder> decoders)
				: base(memento, 50, decoders)
		{ }

		/// <summary>
		/// Parameterless form marked for dependency injection. It passes null for both memento and
		/// decoders, so the state that exists afterwards depends on how the base treats null.
		/// </summary>
		[Calcium.InversionOfControl.InjectDependencies]
		public HoneywellDeviceConfiguration()
				: this(null, null)
		{ }

		/// <summary>
		/// Chains to the null form first and only then loads state from the element, so the
		/// element's values replace whatever the chained constructor set up.
		/// </summary>
		public HoneywellDeviceConfiguration(XElement element)
				: this(null, null)
		{
			FromXElementCore(element);
		}

		#endregion
		#region Public Properties

		[Option(
				Title = "Prefix",
				DefaultValue = barcodePrefixDefaultValue,
				Category = "Reader")]
		public string BarcodePrefix
		{
			// While the slot is null, callers get the empty string rather than null.
			get { return Memento.String01 ?? barcodePrefixDefaultValue; }
			set
			{
				// The base Set gets the old slot value, the new value and the writer lambda. The
				// name is a string literal, not nameof, so it does not follow a rename of the
				// property.
				Set(Memento.String01, value,
						newValue => Memento.String01 = newValue, "BarcodePrefix");
			}
		}

		[Option(
				Title = "Suffix",
				DefaultValue = barcodeSuffixDefaultValue,
				Category = "Reader")]
		public string BarcodeSuffix
		{
			get { return Memento.String02 ?? barcodeSuffixDefaultValue; }
			set
			{
				Set(Memento.String02, value,
						newValue => Memento.String02 = newValue, "BarcodeSuffix");
			}
		}

		[Option(
				Title = "Symbology Prefix",
				DefaultValue = symbologyPrefixDefaultValue,
				Category = "Reader")]
		public SymbologyPrefix SymbologyPrefix
		{
			// Casting the nullable int to the nullable enum keeps null, so an empty Int01 gives
			// SymbologyPrefix.None. A stored number that is not one of the enum's members comes
			// back as is, because C# enum casts do not check the value.
			get { return (SymbologyPrefix?)Memento.Int01 ?? symbologyPrefixDefaultValue; }
			set
			{
				// The setting is stored as the enum's int value, so renumbering SymbologyPrefix
				// members changes what saved values mean.
				Set(Memento.Int01, (int)value,
						newValue => Memento.Int01 = newValue, "SymbologyPrefix");
			}
		}

		[Option(
				Title = "Center Decode",
				DefaultValue = centerDecodeDefaultValue,
				Category = "Decode")]
		public bool CenterDecode
		{
			get { return Memento.Bool01 ?? centerDecodeDefaultValue; }
			set
			{
				Set(Memento.Bool01, value,
						newValue => Memento.Bool01 = newValue, "CenterDecode");
			}
		}

		[Option(
				Title = "Window Top",
				DefaultValue = decodeWindowTopDefaultValue,
				Category = "Decode")]
		public int DecodeWindowTop
		{
			// Example: with Int02 empty the top edge reads 50. Once a value of 30 has been written
			// to the slot, the getter returns 30. No range check happens in this class.
			get { return Memento.Int02 ?? decodeWindowTopDefaultValue; }
			set
			{
				Set(Memento.Int02, value,
						newValue => Memento.Int02 = newValue, "DecodeWindowTop");
			}
		}

		[Option(
				Title = "Window Bottom",
				DefaultValue = decodeWindowBottomDefaultValue,
				Category = "Decode")]
		public int DecodeWindowBottom
		{
			get { return Memento.Int03 ?? decodeWindowBottomDefaultValue; }
			set
			{
				Set(Memento.Int03, value,
						newValue => Memento.Int03 = newValue, "DecodeWindowBottom");
			}
		}

		[Option(
				Title = "Window Left",
				DefaultValue = decodeWindowLeftDefaultValue,
				Category = "Decode")]
		public int DecodeWindowLeft
		{
			get { return Memento.Int04 ?? decodeWindowLeftDefaultValue; }
			set
			{
				Set(Memento.Int04, value,
						newValue => Memento.Int04 = newValue, "DecodeWindowLeft");
			}
		}

		[Option(
				Title = "Window Right",
				DefaultValue = decodeWindowRightDefaultValue,
				Category = "Decode")]
		public int DecodeWindowRight
		{
			get { return Memento.Int05 ?? decodeWindowRightDefaultValue; }
			set
			{
				Set(Memento.Int05, value,
						newValue => Memento.Int05 = newValue, "DecodeWindowRight");
			}
		}

		[Option(
				Title = "Exposure",
				DefaultValue = imagerExposureDefaultValue,
				Category = "Imager")]
		public int ImagerExposure
		{
			// Slots do not follow declaration order. Exposure uses Int07, maximum exposure time
			// Int10, maximum gain Int11 and gain Int12, so check the whole class before giving a
			// new property a slot.
			get { return Memento.Int07 ?? imagerExposureDefaultValue; }
			set
			{
				Set(Memento.Int07, value,
						newValue => Memento.Int07 = newValue, "ImagerExposure");
			}
		}

		[Option(
				Title = "Exposure Mode",
				DefaultValue = exposureModeDefaultValue,
				Category = "Imager")]
		public ExposureMode ImagerExposureMode
		{
			get
			{
				// An empty Int08 gives ExposureMode.ContextSensitive. As with the other enums, any
				// int found in the slot is cast without validation.
				return (ExposureMode?)Memento.Int08 ?? exposureModeDefaultValue;
			}
			set
			{
				Set(Memento.Int08, (int)value,
						newValue => Memento.Int08 = newValue, "ImagerExposureMode");
			}
		}

		[Option(
				Title = "Illumination Intensity",
				DefaultValue = illuminationIntensityDefaultValue,
				Category = "Imager")]
		public int ImagerIlluminationIntensity
		{
			get
			{
				return Memento.Int09 ?? illuminationIntensityDefaultValue;
			}
			set
			{
				Set(Memento.Int09, value,
						newValue => Memento.Int09 = newValue,
						"ImagerIlluminationIntensity");
			}
		}

		[Option(
				Title = "Imager Gain",
				DefaultValue = imagerGainDefaultValue,
				Category = "Imager")]
		public int ImagerGain
		{
			// Gain and maximum gain share the default 1024. Nothing here keeps ImagerGain at or
			// below ImagerMaximumGain.
			get { return Memento.Int12 ?? imagerGainDefaultValue; }
			set
			{
				Set(Memento.Int12, value,
						newValue => Memento.Int12 = newValue, "ImagerGain");
			}
		}

		[Option(
				Title = "Maximum Exposure Time in Microseconds",
				DefaultValue = imagerMaximumExposureTimeUSDefaultValue,
				Category = "Imager")]
		public int ImagerMaximumExposureTimeUS
		{
			get
			{
				return Memento.Int10 ?? imagerMaximumExposureTimeUSDefaultValue;
			}
			set
			{
				Set(Memento.Int10, value,
						newValue => Memento.Int10 = newValue,
						"ImagerMaximumExposureTimeUS");
			}
		}

		[Option(
				Title = "Imager Maximum Gain",
				DefaultValue = imagerMaximumGainDefaultValue,
				Category = "Imager")]
		public int ImagerMaximumGain
		{
			get { return Memento.Int11 ?? imagerMaximumGainDefaultValue; }
			set
			{
				Set(Memento.Int11, value,
						newValue => Memento.Int11 = newValue,
						"ImagerMaximumGain");
			}
		}

		[Option(
				Title = "Imager Rejection Limit",
				DefaultValue = imagerRejectionLimitDefaultValue,
				Category = "Imager")]
		public int ImagerRejectionLimit
		{
			get { return Memento.Int13 ?? imagerRejectionLimitDefaultValue; }
			set
			{
				Set(Memento.Int13, value,
						newValue => Memento.Int13 = newValue, "ImagerRejectionLimit");
			}
		}

		[Option(
				Title = "Sampling Method",
				DefaultValue = imagerSamplingMethodDefaultValue,
				Category = "Imager")]
		public SamplingMethod ImagerSamplingMethod
		{
			get
			{
				return (SamplingMethod?)Memento.Int14 ?? imagerSamplingMethodDefaultValue;
			}
			set
			{
				Set(Memento.Int14, (int)value,
						newValue => Memento.Int14 = newValue, "ImagerSamplingMethod");
			}
		}

		[Option(
				Title = "Target Acceptable Offset",
				DefaultValue = imagerTargetAcceptableOffsetDefaultValue,
				Category = "Imager")]
		public int ImagerTargetAcceptableOffset
		{
			get
			{
				return Memento.Int15 ?? imagerTargetAcceptableOffsetDefaultValue;
			}
			set
			{
				Set(Memento.Int15, value,
						 newValue => Memento.Int15 = newValue,
						"ImagerTargetAcceptableOffset");
			}
		}

		[Option(
				Title = "Image Target Percentile",
				DefaultValue = imageTargetPercentileDefaultValue,
				Category = "Imager")]
		public int ImageTargetPercentile
		{
			get { return Memento.Int16 ?? imageTargetPercentileDefaultValue; }
			set
			{
				Set(Memento.Int16, value,
						newValue => Memento.Int16 = newValue,
						"ImageTargetPercentile");
			}
		}

		[Option(
				Title = "Target Value",
				DefaultValue = imagerTargetValueDefaultValue,
				Category = "Imager")]
		public int ImagerTargetValue
		{
			get { return Memento.Int17 ?? imagerTargetValueDefaultValue; }
			set
			{
				Set(Memento.Int17, value,
						newValue => Memento.Int17 = newValue, "ImagerTargetValue");
			}
		}

		[Option(
				Title = "Trigger Delay (ms)",
				DefaultValue = imagerTriggerDelayDefaultValue,
				Category = "Trigger")]
		public int ImagerTriggerDelay
		{
			// The title gives the unit as milliseconds. With a default of 0, an empty slot and an
			// explicit 0 read the same.
			get { return Memento.Int18 ?? imagerTriggerDelayDefaultValue; }
			set
			{
				Set(Memento.Int18, value,
						newValue => Memento.Int18 = newValue, "ImagerTriggerDelay");
			}
		}

		#endregion

		#region Overridden Methods

		/// <summary>
		/// The base builds the root and its content first, and the version element is added
		/// afterwards, so it becomes the root's last child.
		/// </summary>
		public override XElement ToXElement()
		{
			var rootElement = base.ToXElement();

			rootElement.Add(new XElement(XmlNames.HoneywellDeviceConfigurationVersionElement,
					formatVersion));

			return rootElement;
		}

		/// <summary>
		/// Everything is read through the base. The version element that ToXElement appends is left
		/// unread here.
		/// </summary>
		protected override void FromXElementCore(XElement rootElement)
		{
			base.FromXElementCore(rootElement);
		}

		#endregion

		internal static class XmlNames
		{
			/// <summary>
			/// This name is written into the saved XML, so changing it changes the stored format.
			/// </summary>
			internal const string HoneywellDeviceConfigurationVersionElement
					= "HoneywellDeviceConfigurationClassVersion";
		}
	}
}
