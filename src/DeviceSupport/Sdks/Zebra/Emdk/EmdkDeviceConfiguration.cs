/*
 * Exposes scanner, camera, laser and notification settings for a barcode device as typed
 * properties backed by the memento held by the base class. Each property reads one nullable slot
 * on that memento (Int01 to Int30, Bool01 to Bool07, String01) and falls back to a compile-time
 * default when the slot is null, so an empty memento yields every default without being filled in.
 * Writes go through the base Set helper, which receives the slot's current raw value, the new
 * value, a delegate that assigns the slot, and the property name. Option attributes attach a
 * title, category, default and sometimes an ordering index for a user options surface, and
 * OptionIgnore keeps one setting out of it.
 */
using System;
using System.Collections.Generic;
using global::Android.Content;
using global::Android.Net;
using global::Android.Runtime;
using Calcium;
using Calcium.InversionOfControl;
using Calcium.UserOptionsModel;


using Lanrabex.DeviceSupport.BarcodeModel;
using Lanrabex.DeviceSupport.DeviceModel;



namespace Lanrabex.DeviceSupport.Sdks.Zebra.Emdk
{
    /// <summary>
    /// Every setting follows the same pattern: an internal const default, an attribute that reuses
    /// that const, and a property mapped to exactly one memento slot. A new setting needs a slot
    /// that no other property uses, because two properties on one slot would overwrite each other's
    /// value.
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public class EmdkDeviceConfiguration : DeviceConfigurationBase
	{
		/// <summary>
		/// Hands the memento, the decoders and the fixed value 30 to the base constructor. What
		/// happens with a null memento or null decoders is decided there, not here.
		/// </summary>
		public EmdkDeviceConfiguration(DeviceConfigurationMemento memento, IEnumerable<IBarcodeDecoder> decoders)
			: base(memento, 30, decoders)
		{
		}
		
        /// <summary>
        /// Chains to the main constructor with null for both the memento and the decoders. Every
        /// getter and setter below dereferences Memento, so they depend on the base class leaving a
        /// usable memento in place when it is given null.
        /// </summary>
        [InjectDependencies]
		public EmdkDeviceConfiguration()
			: this(null, null)
		{
		}

        /// <summary>
        /// The default is a const so it can serve as the attribute's DefaultValue argument, which
        /// C# requires to be a compile-time constant. The getter falls back to the same const, so
        /// the advertised default and the effective default cannot drift apart.
        /// </summary>
        internal const int beamTimerMSDefaultValue = 15000;

        [Option(Title = "Beam Timer (ms)", DefaultValue = beamTimerMSDefaultValue, Category = "Reader")]
        public int BeamTimerMS
        {
            // If Int01 was never set (null), this returns 15000. Once it holds 8000, it returns
            // 8000.
            get { return this.Memento.Int01 ?? beamTimerMSDefaultValue; }
            // The first argument is the slot's raw value, which may be null, rather than the
            // defaulted value the getter returns. Only the lambda actually writes Int01.
            set { this.Set(this.Memento.Int01, value, newValue => this.Memento.Int01 = newValue, "BeamTimerMS"); }
        }

        internal const bool enableIlluminationModeDefaultValue = true;

        /// <summary>
        /// Shares the title "Illumination Mode" with the IlluminationMode property further down.
        /// They differ in category (Camera vs Reader), type (bool vs enum) and slot (Bool01 vs
        /// Int17), so they are stored independently.
        /// </summary>
        [Option(Title = "Illumination Mode", DefaultValue = enableIlluminationModeDefaultValue, Category = "Camera")]
        public bool EnableIlluminationMode
        {
            // A null Bool01 yields true, so this setting is on until it is explicitly set to
            // false.
            get { return this.Memento.Bool01 ?? enableIlluminationModeDefaultValue; }
            set { this.Set(this.Memento.Bool01, value, newValue => this.Memento.Bool01 = newValue, "EnableIlluminationMode"); }
        }

        internal const ScannerConfigInverse1DMode inverse1DModeDefaultValue = ScannerConfigInverse1DMode.Disabled;
		
        /// <summary>
        /// Enum settings are kept as int in the memento: they are cast to int on write and cast
        /// back on read.
        /// </summary>
        [Option(Title = "Inverse 1D Mode", DefaultValue = inverse1DModeDefaultValue, Category = "Reader")]
        public ScannerConfigInverse1DMode Inverse1DMode
        {
            // Casting int? to the nullable enum keeps null as null, so ?? picks the default. A
            // stored number converts even when it matches no named member, for example Int02 = 99
            // reads back as (ScannerConfigInverse1DMode)99.
            get { return (ScannerConfigInverse1DMode?)this.Memento.Int02 ?? inverse1DModeDefaultValue; }
            // Set receives the int form of the value, matching the int? slot type it is compared
            // with and written to.
            set { this.Set(this.Memento.Int02, (int)value, newValue => this.Memento.Int02 = newValue, "Inverse1DMode"); }
        }

        internal const bool enableLcdModeDefaultValue = false;

        [Option(Title = "LCD Mode", DefaultValue = enableLcdModeDefaultValue, Category = "Reader")]
        public bool EnableLcdMode
        {
            // A null Bool02 yields false, so LCD mode stays off until it is set.
            get { return this.Memento.Bool02 ?? enableLcdModeDefaultValue; }
            set { this.Set(this.Memento.Bool02, value, newValue => this.Memento.Bool02 = newValue, "EnableLcdMode"); }
        }

        internal const ScannerConfigLinearSecurityLevel linearSecurityLevelDefaultValue = ScannerConfigLinearSecurityLevel.ShortOrCodabar;

        [Option(Title = "Linear Security Level", DefaultValue = linearSecurityLevelDefaultValue, Category = "Reader")]
        public ScannerConfigLinearSecurityLevel LinearSecurityLevel
        {
            // The same int-to-enum round trip on Int03; a null slot yields ShortOrCodabar.
            get { return (ScannerConfigLinearSecurityLevel?)this.Memento.Int03 ?? linearSecurityLevelDefaultValue; }
            set { this.Set(this.Memento.Int03, (int)value, newValue => this.Memento.Int03 = newValue, "LinearSecurityLevel"); }
        }

        internal const int lowPowerTimeoutDefaultValue = 250;

        [Option(Title = "Low Power Timeout", DefaultValue = lowPowerTimeoutDefaultValue, Category = "Reader")]
        public int LowPowerTimeout
        {
            get { return this.Memento.Int04 ?? lowPowerTimeoutDefaultValue; }
            set { this.Set(this.Memento.Int04, value, newValue => this.Memento.Int04 = newValue, "LowPowerTimeout"); }
        }

        internal const ViewFinderMode viewFinderModeDefaultValue = ViewFinderMode.StaticReticle;

        /// <summary>
        /// The four viewfinder options carry OrderIndex -200, -201, -202 and -203. Their relative
        /// order comes from these numbers, not from their position in the class, and the consumer
        /// of OrderIndex decides the sort direction.
        /// </summary>
        [Option(Title = "View Finder Mode", DefaultValue = viewFinderModeDefaultValue, Category = "Camera", OrderIndex = -200)]
        public ViewFinderMode ViewFinderMode
        {
            get { return (ViewFinderMode?)this.Memento.Int05 ?? viewFinderModeDefaultValue; }
            set { this.Set(this.Memento.Int05, (int)value, newValue => this.Memento.Int05 = newValue, "ViewFinderMode"); }
        }
		
		internal const CodeIdType codeIdTypeDefaultValue = CodeIdType.None;

        [Option(Title = "Code ID Type", DefaultValue = codeIdTypeDefaultValue, Category = "Reader")]
        public CodeIdType CodeIdType
        {
            get { return (CodeIdType?)this.Memento.Int07 ?? codeIdTypeDefaultValue; }
            set { this.Set(this.Memento.Int07, (int)value, newValue => this.Memento.Int07 = newValue, "CodeIdType"); }
        }

        internal const DecodeAudioFeedbackMode decodeAudioFeedbackModeDefaultValue = DecodeAudioFeedbackMode.Both;
		
        [Option(Title = "Decode Audio Feedback Mode", DefaultValue = decodeAudioFeedbackModeDefaultValue, Category = "Notifications")]
        public DecodeAudioFeedbackMode DecodeAudioFeedbackMode
        {
            // A null Int08 yields Both. Any stored int is cast back without a range check.
            get { return (DecodeAudioFeedbackMode?)this.Memento.Int08 ?? decodeAudioFeedbackModeDefaultValue; }
			set { this.Set(this.Memento.Int08, (int)value, newValue => this.Memento.Int08 = newValue, "DecodeAudioFeedbackMode"); }
        }

        internal const AudioStreamType audioStreamTypeDefaultValue = AudioStreamType.Alarms;

        [Option(Title = "Audio Stream Type", DefaultValue = audioStreamTypeDefaultValue, Category = "Notifications")]
        public AudioStreamType AudioStreamType
        {
            get { return (AudioStreamType?)this.Memento.Int09 ?? audioStreamTypeDefaultValue; }
            set { this.Set(this.Memento.Int09, (int)value, newValue => this.Memento.Int09 = newValue, "AudioStreamType"); }
        }

        /// <summary>
        /// The getter returns this URI string unchanged when String01 is null.
        /// </summary>
        internal const string decodeAudioFeedbackUriDefaultValue = "content://media/internal/audio/media/88";

        [Option(Title = "Decode Audio Feedback URI", DefaultValue = decodeAudioFeedbackUriDefaultValue, Category = "Notifications")]
        public string DecodeAudioFeedbackUri
        {
            // ?? replaces only null, so any string stored in String01 is returned as-is, without
            // checking that it is a valid URI.
            get { return this.Memento.String01 ?? decodeAudioFeedbackUriDefaultValue; }
            set { this.Set(this.Memento.String01, value, newValue => this.Memento.String01 = newValue, "DecodeAudioFeedbackUri"); }
        }

        internal const bool decodeLedFeedbackDefaultValue = false;

        [Option(Title = "Decode LED Notification", DefaultValue = decodeLedFeedbackDefaultValue, Category = "Notifications")]
        public bool DecodeLedFeedback
        {
            // Reads Bool04 and defaults to false. The LED mode and LED time settings below are
            // stored separately in Int10 and Int11.
            get { return this.Memento.Bool04 ?? decodeLedFeedbackDefaultValue; }
			set { this.Set(this.Memento.Bool04, value, newValue => this.Memento.Bool04 = newValue, "DecodeLedFeedback"); }
        }

        internal const DecodeLedFeedbackMode decodeLedFeedbackModeDefaultValue = DecodeLedFeedbackMode.Both;

        [Option(Title = "Decode LED Feedback Mode", DefaultValue = decodeLedFeedbackModeDefaultValue, Category = "Notifications")]
        public DecodeLedFeedbackMode DecodeLedFeedbackMode
        {
			get { return (DecodeLedFeedbackMode?)this.Memento.Int10 ?? decodeLedFeedbackModeDefaultValue; }
            set { this.Set(this.Memento.Int10, (int)value, newValue => this.Memento.Int10 = newValue, "DecodeLedFeedbackMode"); }
        }

        internal const int decodeLedTimeDefaultValue = 75;

        [Option(Title = "Decode LED Time (ms)", DefaultValue = decodeLedTimeDefaultValue, Category = "Notifications")]
        public int DecodeLedTimeMS
        {
            // Int11 null yields 75. The title gives the unit as milliseconds.
            get { return this.Memento.Int11 ?? decodeLedTimeDefaultValue; }
			set { this.Set(this.Memento.Int11, value, newValue => this.Memento.Int11 = newValue, "DecodeLedTimeMS"); }
        }

        internal const int aimTimerMSDefaultValue = 500;

        /// <summary>
        /// The aim options are declared apart but carry OrderIndex 508 (AimingPattern), 509 (this)
        /// and 510 (AimType), which keeps them adjacent wherever OrderIndex drives the ordering.
        /// </summary>
        [Option(Title = "Aim Timer (ms)", DefaultValue = aimTimerMSDefaultValue, Category = "Reader", OrderIndex = 509)]
        public int AimTimerMS
        {
			get { return this.Memento.Int12 ?? aimTimerMSDefaultValue; }
            set { this.Set(this.Memento.Int12, value, newValue => this.Memento.Int12 = newValue, "AimTimerMS"); }
        }

        internal const AimType aimTypeDefaultValue = AimType.Trigger;
        
		[Option(Title = "Aim Type", DefaultValue = aimTypeDefaultValue, Category = "Reader", OrderIndex = 510)]
        public AimType AimType
        {
			// A null Int13 yields Trigger.
			get { return (AimType?)this.Memento.Int13 ?? aimTypeDefaultValue; }
			set { this.Set(this.Memento.Int13, (int)value, newValue => this.Memento.Int13 = newValue, "AimType"); }
        }

        internal const bool continuousReadIsContinuousReadDefaultValue = false;

        /// <summary>
        /// The Continuous Read group uses its own category and OrderIndex -100, -101 and -102. A
        /// null Bool05 leaves continuous read off.
        /// </summary>
        [Option(Title = "Continuous Read", DefaultValue = continuousReadIsContinuousReadDefaultValue, Category = "Continuous Read", OrderIndex = -100)]
        public bool ContinuousReadContinuousReadEnabled
        {
            get { return this.Memento.Bool05 ?? continuousReadIsContinuousReadDefaultValue; }
			set { this.Set(this.Memento.Bool05, value, newValue => this.Memento.Bool05 = newValue, "ContinuousReadContinuousReadEnabled"); }
        }

        internal const int continuousReadDifferentSymbolTimeoutMSDefaultValue = 500;

        /// <summary>
        /// Shares its title with DifferentSymbolTimeoutMS in the Reader category but is stored in
        /// Int14 rather than Int16, so changing one has no effect on the other.
        /// </summary>
        [Option(Title = "Different Symbol Timeout (ms)", DefaultValue = continuousReadDifferentSymbolTimeoutMSDefaultValue, Category = "Continuous Read", OrderIndex = -101)]
        public int ContinuousReadDifferentSymbolTimeoutMS
        {
            get { return this.Memento.Int14 ?? continuousReadDifferentSymbolTimeoutMSDefaultValue; }
			set { this.Set(this.Memento.Int14, value, newValue => this.Memento.Int14 = newValue, "ContinuousReadDifferentSymbolTimeoutMS"); }
        }

        internal const int continuousReadSameSymbolTimeoutMSDefaultValue = 500;

        /// <summary>
        /// Likewise shares its title with SameSymbolTimeoutMS but uses Int15 rather than Int21.
        /// Both default to 500.
        /// </summary>
        [Option(Title = "Same Symbol Timeout (ms)", DefaultValue = continuousReadSameSymbolTimeoutMSDefaultValue, Category = "Continuous Read", OrderIndex = -102)]
        public int ContinuousReadSameSymbolTimeoutMS
        {
            get { return this.Memento.Int15 ?? continuousReadSameSymbolTimeoutMSDefaultValue; }
			set { this.Set(this.Memento.Int15, value, newValue => this.Memento.Int15 = newValue, "ContinuousReadSameSymbolTimeoutMS"); }
        }

        internal const int differentSymbolTimeoutMSDefaultValue = 500;

        /// <summary>
        /// OrderIndex 21, one after SameSymbolTimeoutMS at 20, pairs the two Reader timeouts.
        /// </summary>
        [Option(Title = "Different Symbol Timeout (ms)", DefaultValue = differentSymbolTimeoutMSDefaultValue, Category = "Reader", OrderIndex = 21)]
        public int DifferentSymbolTimeoutMS
        {
            get { return this.Memento.Int16 ?? differentSymbolTimeoutMSDefaultValue; }
			set { this.Set(this.Memento.Int16, value, newValue => this.Memento.Int16 = newValue, "DifferentSymbolTimeoutMS"); }
        }

        internal const bool disconnectOnExitDefaultValue = false;

        /// <summary>
        /// OptionIgnore keeps this setting off the options surface, but code can still read it and
        /// set it through Bool06 like any other setting.
        /// </summary>
        [OptionIgnore]
        public bool DisconnectOnExit
        {
			get { return this.Memento.Bool06 ?? disconnectOnExitDefaultValue; }
			set { this.Set(this.Memento.Bool06, value, newValue => this.Memento.Bool06 = newValue, "DisconnectOnExit"); }
        }

        internal const IlluminationMode illuminationModeDefaultValue = IlluminationMode.On;

        [Option(Title = "Illumination Mode", DefaultValue = illuminationModeDefaultValue, Category = "Reader")]
        public IlluminationMode IlluminationMode
        {
            // A null Int17 yields IlluminationMode.On. Unlike EnableIlluminationMode, this one is
            // an enum rather than a bool.
            get { return (IlluminationMode?)this.Memento.Int17 ?? illuminationModeDefaultValue; }
            set { this.Set(this.Memento.Int17, (int)value, newValue => this.Memento.Int17 = newValue, "IlluminationMode"); }
        }

        internal const OneDQuietZoneLevel oneDQuietZoneLevelDefaultValue = OneDQuietZoneLevel.Level1;

        [Option(Title = "1D Quiet Zone Level", DefaultValue = oneDQuietZoneLevelDefaultValue, Category = "Reader")]
        public OneDQuietZoneLevel OneDQuietZoneLevel
        {
            // A null Int18 yields Level1.
            get { return (OneDQuietZoneLevel?)this.Memento.Int18 ?? oneDQuietZoneLevelDefaultValue; }
            set { this.Set(this.Memento.Int18, (int)value, newValue => this.Memento.Int18 = newValue, "OneDQuietZoneLevel"); }
        }

        internal const PicklistEx picklistExDefaultValue = PicklistEx.Disabled;

        [Option(Title = "Picklist", DefaultValue = picklistExDefaultValue, Category = "Reader")]
        public PicklistEx PicklistEx
        {
            // A null Int19 yields Disabled.
            get { return (PicklistEx?)this.Memento.Int19 ?? picklistExDefaultValue; }
			set { this.Set(this.Memento.Int19, (int)value, newValue => this.Memento.Int19 = newValue, "PicklistEx"); }
        }

        internal const PoorQualityDecodeEffortLevel poorQualityDecodeEffortLevelDefaultValue = PoorQualityDecodeEffortLevel.Level0;

        [Option(Title = "Poor Quality Decode Effort Level", DefaultValue = poorQualityDecodeEffortLevelDefaultValue, Category = "Reader")]
        public PoorQualityDecodeEffortLevel PoorQualityDecodeEffortLevel
        {
            // A null Int20 yields Level0.
            get { return (PoorQualityDecodeEffortLevel?)this.Memento.Int20 ?? poorQualityDecodeEffortLevelDefaultValue; }
            set { this.Set(this.Memento.Int20, (int)value, newValue => this.Memento.Int20 = newValue, "PoorQualityDecodeEffortLevel"); }
        }

        internal const int sameSymbolTimeoutMSDefaultValue = 500;

        [Option(Title = "Same Symbol Timeout (ms)", DefaultValue = sameSymbolTimeoutMSDefaultValue, Category = "Reader", OrderIndex = 20)]
        public int SameSymbolTimeoutMS
        {
            // Reader-category timeout stored in Int21, defaulting to 500 like its Continuous Read
            // counterpart.
            get { return this.Memento.Int21 ?? sameSymbolTimeoutMSDefaultValue; }
			set { this.Set(this.Memento.Int21, value, newValue => this.Memento.Int21 = newValue, "SameSymbolTimeoutMS"); }
        }

        internal const int viewfinderOffsetXDefaultValue = 0;

        [Option(Title = "Viewfinder X Offset", DefaultValue = viewfinderOffsetXDefaultValue, Category = "Camera", OrderIndex = -201)]
        public int ViewfinderOffsetX
        {
            // The default is 0, which is also a valid value to store. A read of 0 therefore cannot
            // show whether the offset was set, and only a null slot distinguishes the two cases;
            // the same holds for ViewfinderOffsetY and ViewfinderSize.
            get { return this.Memento.Int22 ?? viewfinderOffsetXDefaultValue; }
			set { this.Set(this.Memento.Int22, value, newValue => this.Memento.Int22 = newValue, "ViewfinderOffsetX"); }
        }

        internal const int viewfinderOffsetYDefaultValue = 0;

        [Option(Title = "Viewfinder Y Offset", DefaultValue = viewfinderOffsetYDefaultValue, Category = "Camera", OrderIndex = -202)]
        public int ViewfinderOffsetY
        {
			get { return this.Memento.Int23 ?? viewfinderOffsetYDefaultValue; }
			set { this.Set(this.Memento.Int23, value, newValue => this.Memento.Int23 = newValue, "ViewfinderOffsetY"); }
        }

        internal const AimingPattern aimingPatternDefaultValue = AimingPattern.On;

        [Option(Title = "Aiming Pattern", DefaultValue = aimingPatternDefaultValue, Category = "Reader", OrderIndex = 508)]
        public AimingPattern AimingPattern
        {
			get { return (AimingPattern?)this.Memento.Int24 ?? aimingPatternDefaultValue; }
			set { this.Set(this.Memento.Int24, (int)value, newValue => this.Memento.Int24 = newValue, "AimingPattern"); }
        }

        internal const int connectionIdleTimeSecondsDefaultValue = 600;

        [Option(Title = "Connection Idle Time (Seconds)", DefaultValue = connectionIdleTimeSecondsDefaultValue, Category = "Reader")]
        public int ConnectionIdleTimeSeconds
        {
            // Measured in seconds, unlike the millisecond timers. The default 600 is ten minutes.
            get { return this.Memento.Int25 ?? connectionIdleTimeSecondsDefaultValue; }
            set { this.Set(this.Memento.Int25, value, newValue => this.Memento.Int25 = newValue, "ConnectionIdleTimeSeconds"); }
        }

        internal const int illuminationBrightnessDefaultValue = 10;

        [Option(Title = "Illumination Brightness", DefaultValue = illuminationBrightnessDefaultValue, Category = "Reader")]
        public int IlluminationBrightness
        {
            // The default is 10. Neither the getter nor the call to Set in this class checks a
            // range, so any int passes through to the memento.
            get { return this.Memento.Int26 ?? illuminationBrightnessDefaultValue; }
			set { this.Set(this.Memento.Int26, value, newValue => this.Memento.Int26 = newValue, "IlluminationBrightness"); }
        }

		internal const int viewfinderSizeDefaultValue = 0;

		[Option(Title = "Viewfinder Size", DefaultValue = viewfinderSizeDefaultValue, Category = "Camera", OrderIndex = -203)]
		public int ViewfinderSize
		{
			// A null Int27 yields 0, and the OrderIndex of -203 places it last in the viewfinder
			// sequence.
			get { return this.Memento.Int27 ?? viewfinderSizeDefaultValue; }
			set { this.Set(this.Memento.Int27, value, newValue => this.Memento.Int27 = newValue, "ViewfinderSize"); }
		}
		
        internal const bool adaptiveScanningEnabledDefaultValue = true;

        [Option(Title = "Adaptive Scanning", DefaultValue = adaptiveScanningEnabledDefaultValue, Category = "Laser")]
        public bool AdaptiveScanningEnabled
        {
            // The first of three Laser-category settings. A null Bool07 leaves adaptive scanning
            // on.
            get { return this.Memento.Bool07 ?? adaptiveScanningEnabledDefaultValue; }
			set { this.Set(this.Memento.Bool07, value, newValue => this.Memento.Bool07 = newValue, "AdaptiveScanningEnabled"); }
        }

        internal const BeamWidth beamWidthDefaultValue = BeamWidth.Normal;

        [Option(Title = "Beam Width", DefaultValue = beamWidthDefaultValue, Category = "Laser")]
        public BeamWidth BeamWidth
        {
            // A null Int29 yields Normal.
            get { return (BeamWidth?)this.Memento.Int29 ?? beamWidthDefaultValue; }
			set { this.Set(this.Memento.Int29, (int)value, newValue => this.Memento.Int29 = newValue, "BeamWidth"); }
        }

        internal const PowerMode powerModeDefaultValue = PowerMode.Optimized;

        [Option(Title = "Power Mode", DefaultValue = powerModeDefaultValue, Category = "Laser")]
        public PowerMode PowerMode
        {
            // Int30 is the highest numbered int slot referenced here. A null value yields
            // Optimized.
            get { return (PowerMode?)this.Memento.Int30 ?? powerModeDefaultValue; }
            set { this.Set(this.Memento.Int30, (int)value, newValue => this.Memento.Int30 = newValue, "PowerMode"); }
        }
    }
}
