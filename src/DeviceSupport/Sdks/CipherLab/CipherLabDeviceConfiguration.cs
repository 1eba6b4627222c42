/*
 * Exposes the CipherLab scanner settings as typed properties that read and write numbered nullable
 * slots on a shared DeviceConfigurationMemento, so the whole configuration lives in that one
 * object. Each getter falls back to a matching private constant when its slot is null, and the
 * same constant feeds the Option or OptionIntRange attribute above the property. Ranged integer
 * setters run AssertArg.IsBetweenInclusive first and only then call base.Set, so a value that
 * fails the check never reaches the memento. Enum properties are kept in integer slots and cast on
 * the way in and out. Apply wraps one action and turns any exception into a line in a caller's
 * error list.
 */
using System;
using System.Collections.Generic;
using Lanrabex.DeviceSupport.DeviceModel;
using Lanrabex.DeviceSupport.BarcodeModel;
using Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders;
using Calcium;
using Calcium.UserOptionsModel;
using System.ComponentModel;
using System.Reflection;
using Calcium.InversionOfControl;

namespace Lanrabex.DeviceSupport.Sdks.CipherLab
{
	[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	class CipherLabDeviceConfiguration : DeviceConfigurationBase
	{
		/// <summary>
		/// Defaults used both as attribute DefaultValue and as the getter fallback for a null
		/// memento slot. Changing one here changes what a fresh configuration reports and what the
		/// option attributes declare, together.
		/// </summary>
		private const int addonSecurityLevelDefaultValue = 10;
		private const int laserOnTimeMSDefaultValue = 3000;
		private const Boolean projectAimingPatternDefaultValue = true;
		private const Boolean decodingIlluminationDefaultValue = true;
		private const Boolean displayModeDefaultValue = false;
		private const int illuminationPowerLevelDefaultValue = 10;
		private const InterCharacterGapSize interCharacterGapSizeDefaultValue = InterCharacterGapSize.Normal;
		private const InverseType negativeBarcodesDefaultValue = InverseType.RegularOnly;
		private const Boolean pickListModeEnabledDefaultValue = false;
		private const int presentationUsageTimeOutSecondsDefaultValue = 900000;
		private const RedundancyLevel redundancyLevelDefaultValue = RedundancyLevel.Level1;
		private const ScanAngleType scanAngleTypeDefaultValue = ScanAngleType.Wide;
		private const int securityLevelDefaultValue = 0;
		private const int timeoutBetweenSameSymbologyMSDefaultValue = 1000;
		private const AimerMode aimerModeDefaultValue = AimerMode.Typical;
		private const Boolean centerDecodingDefaultValue = true;
		private const int centerDecodingToleranceDefaultValue = 0;
		private const TransmitCodeIdType transmitCodeIdCharDefaultValue = TransmitCodeIdType.None;
		private const TriggerMode triggerModeDefaultValue = TriggerMode.LevelMode;
		private const Boolean clearPreviousDataDefaultValue = false;
		private const Boolean showCodeTypeDefaultValue = false;
		private const Boolean showCodeLengthDefaultValue = false;
		private const CharacterSet characterSetDefaultValue = CharacterSet.utf8;
		private const string prefixCodeDefaultValue = "";
		private const string suffixCodeDefaultValue = "";
		private const string delimiterDefaultValue = "";
		private const int ledDurationMSDefaultValue = 0;
		private const BeepSound beepSoundDefaultValue = BeepSound.Default;
		private const Boolean triggerPresentationModeDefaultValue = false;

		/// <summary>
		/// Passes the memento, the number 70 and the decoders to DeviceConfigurationBase. All
		/// properties below read and write through this.Memento, so their results depend on what
		/// the base keeps from this call.
		/// </summary>
		public CipherLabDeviceConfiguration(DeviceConfigurationMemento memento, IEnumerable<IBarcodeDecoder> decoders)
			: base(memento, 70, decoders)
		{
		}

		/// <summary>
		/// Marked with InjectDependencies for the container, and chains to the main constructor
		/// with a null memento and null decoders.
		/// </summary>
		[InjectDependencies()]
		public CipherLabDeviceConfiguration()
			: this(null, null)
		{ }

		/// <summary>
		/// The attribute's MinValue and MaxValue repeat the 2..30 range that the setter enforces.
		/// If the range changes, both places must change.
		/// </summary>
		[OptionIntRange(Title = "Addon Security Level", DefaultValue = addonSecurityLevelDefaultValue, Category = "Scan", MinValue = 2, MaxValue = 30)]
		public int AddonSecurityLevel
		{
			// A null Int01 gives the default 10. A stored 25 is returned as 25.
			get { return this.Memento.Int01 ?? addonSecurityLevelDefaultValue; }
			set 
            { 
                // Assigning 1 or 31 fails this check before base.Set runs, so Int01 keeps its
                // earlier value. 2 and 30 are accepted because the bounds are inclusive.
                AssertArg.IsBetweenInclusive(2, 30, value, "value");
                 base.Set(this.Memento.Int01, value, (newValue) => this.Memento.Int01 = newValue); 
            }
		}

		/// <summary>
		/// Slot Int02 holds milliseconds. The setter accepts 500 through 9900 inclusive, and the
		/// default 3000 lies inside that range.
		/// </summary>
		[OptionIntRange(Title = "Laser On Time (ms)", DefaultValue = laserOnTimeMSDefaultValue, Category = "Scan", MinValue = 500, MaxValue = 9900)]
		public int LaserOnTime
		{
			get { return this.Memento.Int02 ?? laserOnTimeMSDefaultValue; }
			set
			{
                AssertArg.IsBetweenInclusive(500, 9900, value, "value");
				base.Set(this.Memento.Int02, value, (newValue) => this.Memento.Int02 = newValue);
			}
		}

		/// <summary>
		/// Boolean options use the same pattern as the integers, with no range check. A null Bool01
		/// reads as true, and an assigned false is stored and read back as false.
		/// </summary>
		[Option(Title = "Decoding Aiming Pattern", DefaultValue = projectAimingPatternDefaultValue, Category = "Scan")]
		public Boolean DecodingAimingPattern
		{
			get { return this.Memento.Bool01 ?? projectAimingPatternDefaultValue; }
			set { base.Set(this.Memento.Bool01, value, (newValue) => this.Memento.Bool01 = newValue); }
		}

		[Option(Title = "Provide Illumination During Capture", DefaultValue = decodingIlluminationDefaultValue, Category = "Scan")]
		public Boolean DecodingIllumination
		{
			get { return this.Memento.Bool02 ?? decodingIlluminationDefaultValue; }
			set { base.Set(this.Memento.Bool02, value, (newValue) => this.Memento.Bool02 = newValue); }
		}

		[Option(Title = "Display Mode", DefaultValue = displayModeDefaultValue, Category = "Scan")]
		public Boolean DisplayMode
		{
			get { return this.Memento.Bool03 ?? displayModeDefaultValue; }
			set { base.Set(this.Memento.Bool03, value, (newValue) => this.Memento.Bool03 = newValue); }
		}

		/// <summary>
		/// A power level from 0 to 10 inclusive is kept in Int03, and a null slot reads as the top
		/// value, 10.
		/// </summary>
		[OptionIntRange(Title = "Illumination Power Level", DefaultValue = illuminationPowerLevelDefaultValue, Category = "Scan", MinValue = 0, MaxValue = 10)]
		public int DecodingIlluminationPowerLevel
		{
			get { return this.Memento.Int03 ?? illuminationPowerLevelDefaultValue; }
			set
			{
                AssertArg.IsBetweenInclusive(0, 10, value, "value");
				base.Set(this.Memento.Int03, value, (newValue) => this.Memento.Int03 = newValue);
			}
		}

		[Option(Title = "Inter-Character Gap Size", DefaultValue = interCharacterGapSizeDefaultValue, Category = "Scan")]
		public InterCharacterGapSize InterCharGapSize
		{
			// The nullable int is cast to the nullable enum, and ?? then supplies the default only
			// when the slot is null. Casting does not check that a stored number is a defined
			// member, so any stored int comes back as that raw enum value.
			get { return (InterCharacterGapSize?)this.Memento.Int04 ?? interCharacterGapSizeDefaultValue; }
			set { base.Set(this.Memento.Int04, (int)value, (newValue) => this.Memento.Int04 = newValue); }
		}

		[Option(Title = "Negative Barcodes", DefaultValue = negativeBarcodesDefaultValue, Category = "Scan")]
		public InverseType NegativeBarcodes
		{
			get { return (InverseType?)this.Memento.Int05 ?? negativeBarcodesDefaultValue; }
			set { base.Set(this.Memento.Int05, (int)value, (newValue) => this.Memento.Int05 = newValue); }
		}

		[Option(Title = "Pick List Mode", DefaultValue = pickListModeEnabledDefaultValue, Category = "Scan")]
		public Boolean PickListMode
		{
			get { return this.Memento.Bool04 ?? pickListModeEnabledDefaultValue; }
			set { base.Set(this.Memento.Bool04, value, (newValue) => this.Memento.Bool04 = newValue); }
		}

		/// <summary>
		/// The range 60000..1800000 and the default 900000 all sit in Int06. The default lies
		/// inside the range, so a null slot never reads out of bounds.
		/// </summary>
		[OptionIntRange(Title = "Timeout Presentation Mode (ms)", DefaultValue = presentationUsageTimeOutSecondsDefaultValue, Category = "Scan", MinValue = 60000, MaxValue = 1800000)]
		public int TimeoutPresentationMode
		{
			get { return this.Memento.Int06 ?? presentationUsageTimeOutSecondsDefaultValue; }
			set
			{
                AssertArg.IsBetweenInclusive(60000, 1800000, value, "value");
				base.Set(this.Memento.Int06, value, (newValue) => this.Memento.Int06 = newValue);
			}
		}

		/// <summary>
		/// Stored as (int)value in Int07. Reading casts the number back, so the numeric values of
		/// RedundancyLevel members decide what a saved memento means.
		/// </summary>
		[Option(Title = "Redundancy Level", DefaultValue = redundancyLevelDefaultValue, Category = "Scan")]
		public RedundancyLevel RedundancyLevel
		{
			get { return (RedundancyLevel?)this.Memento.Int07 ?? redundancyLevelDefaultValue; }
			set { base.Set(this.Memento.Int07, (int)value, (newValue) => this.Memento.Int07 = newValue); }
		}

		[Option(Title = "Scan Angle", DefaultValue = scanAngleTypeDefaultValue, Category = "Scan")]
		public ScanAngleType ScanAngle
		{
			get { return (ScanAngleType?)this.Memento.Int08 ?? scanAngleTypeDefaultValue; }
			set { base.Set(this.Memento.Int08, (int)value, (newValue) => this.Memento.Int08 = newValue); }
		}

		/// <summary>
		/// Uses slot Int10 with an inclusive range of 0..3 and a default of 0, the lowest accepted
		/// value.
		/// </summary>
		[OptionIntRange(Title = "Security Level", DefaultValue = securityLevelDefaultValue, Category = "Scan", MinValue = 0, MaxValue = 3)]
		public int SecurityLevel
		{
			get { return this.Memento.Int10 ?? securityLevelDefaultValue; }
			set
			{
                AssertArg.IsBetweenInclusive(0, 3, value, "value");
				base.Set(this.Memento.Int10, value, (newValue) => this.Memento.Int10 = newValue);
			}
		}

		/// <summary>
		/// Values from 0 to 9900 ms inclusive are stored in Int11. The default is 1000 when the
		/// slot is null.
		/// </summary>
		[OptionIntRange(Title = "Timeout Between Same Symbology (ms)", DefaultValue = timeoutBetweenSameSymbologyMSDefaultValue, Category = "Scan", MinValue = 0, MaxValue = 9900)]
		public int TimeoutBetweenSameSymbology
		{
			get { return this.Memento.Int11 ?? timeoutBetweenSameSymbologyMSDefaultValue; }
			set
			{
                AssertArg.IsBetweenInclusive(0, 9900, value, "value");
				base.Set(this.Memento.Int11, value, (newValue) => this.Memento.Int11 = newValue);
			}
		}

		[Option(Title = "Aimer Mode", DefaultValue = aimerModeDefaultValue, Category = "Scan")]
		public AimerMode AimerMode
		{
			get { return (AimerMode?)this.Memento.Int12 ?? aimerModeDefaultValue; }
			set { base.Set(this.Memento.Int12, (int)value, (newValue) => this.Memento.Int12 = newValue); }
		}

		/// <summary>
		/// Bool06 backs this flag and reads as true when unset.
		/// </summary>
		[Option(Title = "Center Decoding", DefaultValue = centerDecodingDefaultValue, Category = "Scan")]
		public Boolean CenterDecoding
		{
			get { return this.Memento.Bool06 ?? centerDecodingDefaultValue; }
			set { base.Set(this.Memento.Bool06, value, (newValue) => this.Memento.Bool06 = newValue); }
		}

		/// <summary>
		/// Int13 accepts 0..100 inclusive and defaults to 0.
		/// </summary>
		[OptionIntRange(Title = "Center Decoding Tolerance", DefaultValue = centerDecodingToleranceDefaultValue, Category = "Scan", MinValue = 0, MaxValue = 100)]
		public int CenterDecodingTolerance
		{
			get { return this.Memento.Int13 ?? centerDecodingToleranceDefaultValue; }
			set
			{
                AssertArg.IsBetweenInclusive(0, 100, value, "value");
				base.Set(this.Memento.Int13, value, (newValue) => this.Memento.Int13 = newValue);
			}
		}

		[Option(Title = "Transmit Code ID Character", DefaultValue = transmitCodeIdCharDefaultValue, Category = "Scan")]
		public TransmitCodeIdType TransmitCodeIdChar
		{
			get { return (TransmitCodeIdType?)this.Memento.Int14 ?? transmitCodeIdCharDefaultValue; }
			set { base.Set(this.Memento.Int14, (int)value, (newValue) => this.Memento.Int14 = newValue); }
		}

		/// <summary>
		/// Slot Int15 holds the enum as an integer. It falls back to TriggerMode.LevelMode when
		/// null.
		/// </summary>
		[Option(Title = "Trigger Mode", DefaultValue = triggerModeDefaultValue, Category = "Scan")]
		public TriggerMode TriggerMode
		{
			get { return (TriggerMode?)this.Memento.Int15 ?? triggerModeDefaultValue; }
			set { base.Set(this.Memento.Int15, (int)value, (newValue) => this.Memento.Int15 = newValue); }
		}

		/// <summary>
		/// The Category string groups options, so these properties are placed under Output instead
		/// of Scan.
		/// </summary>
		[Option(Title = "Clear Previous Data", DefaultValue = clearPreviousDataDefaultValue, Category = "Output")]
		public Boolean ClearPreviousData
		{
			get { return this.Memento.Bool07 ?? clearPreviousDataDefaultValue; }
			set { base.Set(this.Memento.Bool07, value, (newValue) => this.Memento.Bool07 = newValue); }
		}

		[Option(Title = "Show Code Type", DefaultValue = showCodeTypeDefaultValue, Category = "Output")]
		public Boolean ShowCodeType
		{
			get { return this.Memento.Bool08 ?? showCodeTypeDefaultValue; }
			set { base.Set(this.Memento.Bool08, value, (newValue) => this.Memento.Bool08 = newValue); }
		}

		[Option(Title = "Show Code Length", DefaultValue = showCodeLengthDefaultValue, Category = "Output")]
		public Boolean ShowCodeLen
		{
			get { return this.Memento.Bool09 ?? showCodeLengthDefaultValue; }
			set { base.Set(this.Memento.Bool09, value, (newValue) => this.Memento.Bool09 = newValue); }
		}

		/// <summary>
		/// Slot Int16 stores the enum number for the character set, and the default is
		/// CharacterSet.utf8.
		/// </summary>
		[Option(Title = "Character Set", DefaultValue = characterSetDefaultValue, Category = "Output")]
		public CharacterSet SzCharsetName
		{
			get { return (CharacterSet?)this.Memento.Int16 ?? characterSetDefaultValue; }
			set { base.Set(this.Memento.Int16, (int)value, (newValue) => this.Memento.Int16 = newValue); }
		}

		[Option(Title = "Prefix Code", DefaultValue = prefixCodeDefaultValue, Category = "Output")]
		public string SzPrefixCode
		{
			// String options use the String01..String03 slots. Only null falls back to the
			// default, so any non-null string that was stored is returned unchanged.
			get { return this.Memento.String01 ?? prefixCodeDefaultValue; }
			set { base.Set(this.Memento.String01, value, (newValue) => this.Memento.String01 = newValue); }
		}

		[Option(Title = "Suffix Code", DefaultValue = suffixCodeDefaultValue, Category = "Output")]
		public string SzSuffixCode
		{
			get { return this.Memento.String02 ?? suffixCodeDefaultValue; }
			set { base.Set(this.Memento.String02, value, (newValue) => this.Memento.String02 = newValue); }
		}

		[Option(Title = "Delimiter", DefaultValue = delimiterDefaultValue, Category = "Output")]
		public string UseDelim
		{
			get { return this.Memento.String03 ?? delimiterDefaultValue; }
			set { base.Set(this.Memento.String03, value, (newValue) => this.Memento.String03 = newValue); }
		}

		/// <summary>
		/// Shown under the Notifications category. Int17 accepts 0..5000 ms inclusive and defaults
		/// to 0.
		/// </summary>
		[OptionIntRange(Title = "LED Duration (ms)", DefaultValue = ledDurationMSDefaultValue, Category = "Notifications", MinValue = 0, MaxValue = 5000)]
		public int LedDuration
		{
			get { return this.Memento.Int17 ?? ledDurationMSDefaultValue; }
			set
			{
                AssertArg.IsBetweenInclusive(0, 5000, value, "value");
				base.Set(this.Memento.Int17, value, (newValue) => this.Memento.Int17 = newValue);
			}
		}

		[Option(Title = "Beep Sound", DefaultValue = beepSoundDefaultValue, Category = "Notifications")]
		public BeepSound ReaderBeep
		{
			// Int18 holds the BeepSound member as an int and falls back to BeepSound.Default.
			get { return (BeepSound?)this.Memento.Int18 ?? beepSoundDefaultValue; }
			set { base.Set(this.Memento.Int18, (int)value, (newValue) => this.Memento.Int18 = newValue); }
		}
  
		/// <summary>
		/// Listed in the Scan category even though it comes after the Notifications options. Bool10
		/// backs it and defaults to false.
		/// </summary>
		[Option(Title = "Trigger Presentation Mode", DefaultValue = triggerPresentationModeDefaultValue, Category = "Scan")]
		public Boolean TriggerPresentationMode
		{
			get { return this.Memento.Bool10 ?? triggerPresentationModeDefaultValue; }
			set { base.Set(this.Memento.Bool10, value, (newValue) => this.Memento.Bool10 = newValue); }
		}
        /// <summary>
        /// Runs one action and keeps any exception from propagating, so a series of Apply calls
        /// continues past a failing step. Each failure adds one entry to errorList, and errorList
        /// must be non-null when the action throws.
        /// </summary>
        private void Apply(IList<string> errorList, string errorMessage, Action action)
        {
            try { action(); }
            catch (Exception ex) { errorList.Add(errorMessage + " " + ex); }
        }

 
	}
}
