/*
 * Converts the app's barcode-decoder setting enums, plus one plain integer, into the values of the
 * CipherLab SDK's decoder enums, so that settings code can call ToSdkType on an app value and pass
 * the result to the SDK. There is one overload of ToSdkType per app enum, plus three
 * security-level helpers: one to the SDK enum, one to a plain int, and one from an int back to the
 * SDK enum. Every method is a stateless switch, so there is no shared state and no required call
 * order. Every method except the NOTIS editing mapping throws ArgumentOutOfRangeException for a
 * value it has no case for. The using aliases give many SDK types the same short name as an app
 * enum, so the app side is spelled with its full namespace and the bare name in each return refers
 * to the SDK type.
 */
using System;
using Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders;
using NotisEditingType = Com.Cipherlab.Barcode.Decoder.NOTISEditingType;
using NumberOfCheck = Com.Cipherlab.Barcode.Decoder.NumberOfCheck;
using UpcMode = Com.Cipherlab.Barcode.Decoder.UpcMode;
using MatrixMirrorImage = Com.Cipherlab.Barcode.Decoder.MatrixMirrorImage;
using AddonsType = Com.Cipherlab.Barcode.Decoder.AddonsType;
using IsbnFormat = Com.Cipherlab.Barcode.Decoder.ISBNFormat;
using I20F5CheckDigitVerification = Com.Cipherlab.Barcode.Decoder.I20f5CheckDigitVerification;
using ISBTConcatenationType = Com.Cipherlab.Barcode.Decoder.ISBTConcatenationType;
using MsiDigitOption = Com.Cipherlab.Barcode.Decoder.MsiDigitOption;
using DigitAlgorithm = Com.Cipherlab.Barcode.Decoder.DigitAlgorithm;
using TelepenFormat = Com.Cipherlab.Barcode.Decoder.TelepenFormat;
using Preamble = Com.Cipherlab.Barcode.Decoder.Preamble;
using AimerMode = Com.Cipherlab.Barcode.Decoder.AimerMode;
using InterCharacterGapSize = Com.Cipherlab.Barcode.Decoder.InterCharacterGapSize;
using InverseType = Com.Cipherlab.Barcode.Decoder.InverseType;
using RedundancyLevel = Com.Cipherlab.Barcode.Decoder.RedundancyLevel;
using TransmitCodeIDType = Com.Cipherlab.Barcode.Decoder.TransmitCodeIDType;
using TriggerType = Com.Cipherlab.Barcode.Decoder.TriggerType;
using SecurityLevel = Com.Cipherlab.Barcode.Decoder.SecurityLevel;
using ScanAngleType = Com.Cipherlab.Barcode.Decoder.ScanAngleType;
using BeepType = Com.Cipherlab.Barcode.Decoder.BeepType;
using Code128SecurityLevel = Com.Cipherlab.Barcode.Decoder.Code128SecurityLevel;
using TransmitMode = Com.Cipherlab.Barcode.Decoder.TransmitMode;

namespace Lanrabex.DeviceSupport.Sdks.CipherLab
{
    /// <summary>
    /// Maps the app's own decoder setting enums onto the CipherLab SDK enums. Each app enum is
    /// matched by name, so the app type is always written fully qualified where an SDK alias of the
    /// same name is in scope.
    /// </summary>
    static class CipherLabEnumExtensions
    {
        /// <summary>
        /// Unlike every other mapping here, this one never throws: any value other than the two
        /// casings falls back to None.
        /// </summary>
        public static NotisEditingType ToSdkType(this Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders.NotisEditingType type)
        {
            // Only two app values are matched by name here, so this switch stays valid however
            // many members the app enum gains; those members simply take the default branch.
            switch (type)
            {
                case Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders.NotisEditingType.ABCDUpper:
                    // The SDK member has the same casing-specific name, so each case returns its
                    // namesake and no translation table is needed.
                    return NotisEditingType.ABCDUpper;

                case Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders.NotisEditingType.AbcdLower:
                    return NotisEditingType.AbcdLower;

                // An unknown or newly added app value is silently sent as None instead of failing,
                // so a new casing must be added here to take effect.
                default:
                    return NotisEditingType.None;
            }
        }

        /// <summary>
        /// None, One and Two map one to one; any other value, including an integer cast into the
        /// enum, throws.
        /// </summary>
        public static NumberOfCheck ToSdkType(this Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders.NumberOfCheckDigits digits)
        {
            // Each app count returns the SDK member spelling the same number. For example, One
            // gives NumberOfCheck.One, and (NumberOfCheckDigits)3 has no case and goes to the
            // default branch.
            switch (digits)
            {
                case Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders.NumberOfCheckDigits.None:
                    return NumberOfCheck.None;

                case Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders.NumberOfCheckDigits.One:
                    return NumberOfCheck.One;

                case Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders.NumberOfCheckDigits.Two:
                    return NumberOfCheck.Two;

                default:
                    // The exception is created without a parameter name or message, so the stack
                    // trace shows which of the many overloads rejected the value.
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// The app names describe linking of UPC composites, while the SDK names differ
        /// (AlwaysLinksUPC, NeverLinksUPC, Auto); the pairing is by meaning, not by name.
        /// </summary>
        public static UpcMode ToSdkType(this Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders.UpcCompositeMode mode)
        {
            switch (mode)
            {
                // Both AlwaysLinksUPC and NeverLinksUPC are valid SDK members, so swapping these
                // two returns would still compile but reverse the linking behaviour. Check each
                // pair by meaning when editing.
                case Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders.UpcCompositeMode.UpcAlwaysLinked:
                    return UpcMode.AlwaysLinksUPC;

                case Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders.UpcCompositeMode.UpcNeverLinked:
                    return UpcMode.NeverLinksUPC;

                case Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders.UpcCompositeMode.AutoDiscriminate:
                    // The app's AutoDiscriminate corresponds to the SDK's plain Auto, not to a
                    // member with a matching name.
                    return UpcMode.Auto;

                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Converts the app's mirror-image choice into the SDK's MatrixMirrorImage. Always, Auto
        /// and Never map to members of the same name, and any other value throws.
        /// </summary>
        public static MatrixMirrorImage ToSdkType(this Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders.MirrorImage value)
        {
            switch (value)
            {
                case Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders.MirrorImage.Always: return MatrixMirrorImage.Always;
                case Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders.MirrorImage.Auto: return MatrixMirrorImage.Auto;
                case Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders.MirrorImage.Never: return MatrixMirrorImage.Never;
                default:
                    // An undefined value, such as an integer cast into MirrorImage, reaches this
                    // branch and stops here rather than being sent to the SDK.
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Only two addon choices are mapped. The app's singular IgnoresAddon becomes the SDK's
        /// plural IgnoresAddons, while AutoDiscriminate keeps its name. Any other app value throws,
        /// so adding an addon option to the app enum also needs a case here.
        /// </summary>
        public static AddonsType ToSdkType(this Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders.Addon addon)
        {
            switch (addon)
            {
                case Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders.Addon.IgnoresAddon: return AddonsType.IgnoresAddons;
                case Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders.Addon.AutoDiscriminate: return AddonsType.AutoDiscriminate;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Both enums are called IsbnFormat. The fully qualified parameter type is the app's, while
        /// the return type and the bare name in each return are the SDK alias.
        /// </summary>
        public static IsbnFormat ToSdkType(this Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders.IsbnFormat value)
        {
            switch (value)
            {
                case Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders.IsbnFormat.Isbn10: return IsbnFormat.Isbn10;
                case Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders.IsbnFormat.Isbn13: return IsbnFormat.Isbn13;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Returns the level as a plain integer for SDK settings taken as int, for example Level2
        /// gives 2. This must stay in step with ToSdkType for the same enum and with
        /// ToSdkSecurityLevel, which reverses it.
        /// </summary>
        public static int ToSdkValue(this Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders.SecurityLevel value)
        {
            // For example, Level3 returns 3, and ToSdkSecurityLevel(3) then gives the SDK's Three,
            // which is the same result that ToSdkType(Level3) produces directly.
            switch (value)
            {
                case Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders.SecurityLevel.Level0: return 0;
                case Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders.SecurityLevel.Level1: return 1;
                case Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders.SecurityLevel.Level2: return 2;
                case Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders.SecurityLevel.Level3: return 3;
                    
                // Throwing here keeps an out-of-range level from reaching the SDK as a number it
                // would not accept.
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Maps the app's check-digit verification choice onto the SDK type aliased as
        /// I20F5CheckDigitVerification. Disable, Opcc and Uss keep their names on both sides, and
        /// any other value throws.
        /// </summary>
        public static I20F5CheckDigitVerification ToSdkType(this Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders.CheckDigitVerification value)
        {
            switch (value)
            {
                case Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders.CheckDigitVerification.Disable: return I20F5CheckDigitVerification.Disable;
                case Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders.CheckDigitVerification.Opcc: return I20F5CheckDigitVerification.Opcc;
                case Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders.CheckDigitVerification.Uss: return I20F5CheckDigitVerification.Uss;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Auto, Disable and Enable map to ISBTConcatenationType members of the same name. Because
        /// every label here is a valid member, a wrong pairing would still compile, so each return
        /// must be checked against its case.
        /// </summary>
        public static ISBTConcatenationType ToSdkType(this Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders.Concatenation value)
        {
            switch (value)
            {
                case Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders.Concatenation.Auto: return ISBTConcatenationType.Auto;
                case Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders.Concatenation.Disable: return ISBTConcatenationType.Disable;
                case Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders.Concatenation.Enable: return ISBTConcatenationType.Enable;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Only one or two check digits are offered here, and there is no case for zero digits. Any
        /// value other than OneDigit and TwoDigits throws instead of turning checking off.
        /// </summary>
        public static MsiDigitOption ToSdkType(this Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders.CheckDigitOption value)
        {
            switch (value)
            {
                case Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders.CheckDigitOption.OneDigit: return MsiDigitOption.OneDigit;
                case Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders.CheckDigitOption.TwoDigits: return MsiDigitOption.TwoDigits;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Modulo1011 and DoubleModulo10 map to the SDK DigitAlgorithm members of identical name.
        /// Any other algorithm value throws rather than choosing one by default.
        /// </summary>
        public static DigitAlgorithm ToSdkType(this Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders.CheckDigitAlgorithm value)
        {
            switch (value)
            {
                case Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders.CheckDigitAlgorithm.Modulo1011: return DigitAlgorithm.Modulo1011;
                case Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders.CheckDigitAlgorithm.DoubleModulo10: return DigitAlgorithm.DoubleModulo10;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Both the parameter and the return type are named TelepenFormat. The qualified one is the
        /// app's, and the bare alias is the SDK's, for both Ascii and Numeric.
        /// </summary>
        public static TelepenFormat ToSdkType(this Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders.TelepenFormat value)
        {
            switch (value)
            {
                case Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders.TelepenFormat.Ascii: return TelepenFormat.Ascii;
                case Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders.TelepenFormat.Numeric: return TelepenFormat.Numeric;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    

        /// <summary>
        /// SystemCharacter becomes the SDK's SysNumOnly and SystemCharacterAndCtyCode becomes
        /// SysNumAndCtyCode; the names differ but the order of meaning is the same.
        /// </summary>
        public static Preamble ToSdkType(this Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders.Preamble value)
        {
            switch (value)
            {
                case Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders.Preamble.None: return Preamble.None;
                // The app's SystemCharacter becomes SysNumOnly, so a search for a matching name in
                // the SDK type finds nothing. The pairing is kept only by this line.
                case Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders.Preamble.SystemCharacter: return Preamble.SysNumOnly;
                case Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders.Preamble.SystemCharacterAndCtyCode: return Preamble.SysNumAndCtyCode;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// The app's Typical becomes the SDK's TypicalAimer, while the two one-pull modes keep
        /// their names. Any other aimer value throws.
        /// </summary>
        public static AimerMode ToSdkType(this Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders.AimerMode value)
        {
            switch (value)
            {
                case Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders.AimerMode.Typical: return AimerMode.TypicalAimer;
                case Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders.AimerMode.OnePullAimAndRead: return AimerMode.OnePullAimAndRead;
                case Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders.AimerMode.OnePullAimSecondPullRead: return AimerMode.OnePullAimSecondPullRead;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Normal and Large are the only gap sizes mapped, each to the SDK member of the same name.
        /// Any other size throws.
        /// </summary>
        public static InterCharacterGapSize ToSdkType(this Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders.InterCharacterGapSize value)
        {
            switch (value)
            {
                case Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders.InterCharacterGapSize.Normal: return InterCharacterGapSize.Normal;
                case Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders.InterCharacterGapSize.Large: return InterCharacterGapSize.Large;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// AutoDetect, InverseOnly and RegularOnly keep their names across the two InverseType
        /// enums. The qualified name marks the app side.
        /// </summary>
        public static InverseType ToSdkType(this Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders.InverseType value)
        {
            switch (value)
            {
                case Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders.InverseType.AutoDetect: return InverseType.AutoDetect;
                case Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders.InverseType.InverseOnly: return InverseType.InverseOnly;
                case Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders.InverseType.RegularOnly: return InverseType.RegularOnly;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// The app's levels start at Level1 with no level zero, so the SDK's One to Four are the
        /// only reachable results.
        /// </summary>
        public static RedundancyLevel ToSdkType(this Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders.RedundancyLevel value)
        {
            // Each app level returns the SDK member spelling the same number. For example, Level3
            // gives RedundancyLevel.Three and Level4 gives Four.
            switch (value)
            {
                case Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders.RedundancyLevel.Level1: return RedundancyLevel.One;
                case Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders.RedundancyLevel.Level2: return RedundancyLevel.Two;
                case Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders.RedundancyLevel.Level3: return RedundancyLevel.Three;
                case Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders.RedundancyLevel.Level4: return RedundancyLevel.Four;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Only None and AimCodeId are mapped. The SDK type is spelled TransmitCodeIDType with an
        /// upper-case ID, unlike the app's TransmitCodeIdType, so the two are easy to confuse in a
        /// search.
        /// </summary>
        public static TransmitCodeIDType ToSdkType(this Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders.TransmitCodeIdType value)
        {
            switch (value)
            {
                case Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders.TransmitCodeIdType.None: return TransmitCodeIDType.None;
                case Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders.TransmitCodeIdType.AimCodeId: return TransmitCodeIDType.AimCodeId;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// The app enum is TriggerMode, but the SDK type is TriggerType. The four mode names,
        /// AutoAimMode, ContinuousMode, LevelMode and PresentationMode, are identical on both
        /// sides.
        /// </summary>
        public static TriggerType ToSdkType(this Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders.TriggerMode value)
        {
            switch (value)
            {
                case Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders.TriggerMode.AutoAimMode: return TriggerType.AutoAimMode;
                case Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders.TriggerMode.ContinuousMode: return TriggerType.ContinuousMode;
                case Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders.TriggerMode.LevelMode: return TriggerType.LevelMode;
                case Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders.TriggerMode.PresentationMode: return TriggerType.PresentationMode;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Same four levels as ToSdkValue, but producing the SDK enum instead of its number.
        /// </summary>
        public static SecurityLevel ToSdkType(this Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders.SecurityLevel value)
        {
            // Level0 to Level3 become Zero to Three. For example, Level0 gives SecurityLevel.Zero
            // here and 0 from ToSdkValue, so the enum path and the int path agree for every mapped
            // level.
            switch (value)
            {
                case Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders.SecurityLevel.Level0: return SecurityLevel.Zero;
                case Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders.SecurityLevel.Level1: return SecurityLevel.One;
                case Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders.SecurityLevel.Level2: return SecurityLevel.Two;
                case Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders.SecurityLevel.Level3: return SecurityLevel.Three;
                    
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Not an extension method; it is the inverse of ToSdkValue and accepts only 0 to 3, so a
        /// stored integer outside that range throws instead of being clamped.
        /// </summary>
        public static SecurityLevel ToSdkSecurityLevel(this int value)
        {
            // The parameter is declared with this, so an int can call it as
            // value.ToSdkSecurityLevel(). For example, 2 gives Two, while -1 or 4 reach the
            // default branch and throw.
            switch (value)
            {
                case 0: return SecurityLevel.Zero;
                case 1: return SecurityLevel.One;
                case 2: return SecurityLevel.Two;
                case 3: return SecurityLevel.Three;
                    
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Wide and Narrow keep their names on both sides. Any other angle throws.
        /// </summary>
        public static ScanAngleType ToSdkType(this Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders.ScanAngleType value)
        {
            switch (value)
            {
                case Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders.ScanAngleType.Wide: return ScanAngleType.Wide;
                case Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders.ScanAngleType.Narrow: return ScanAngleType.Narrow;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Several SDK names are shortened (LowBatt, MenuPop, MsgBox, VoicBeep), so each pair must
        /// be matched by meaning when adding a sound.
        /// </summary>
        public static BeepType ToSdkType(this Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders.BeepSound value)
        {
            // Ten app sounds are mapped, and no two cases return the same BeepType, so every SDK
            // beep here comes from exactly one app value. Alarm2, Alarm3, Default, Hwandsw, Mute
            // and Notify keep their names.
            switch (value)
            {
                case Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders.BeepSound.Alarm2: return BeepType.Alarm2;
                case Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders.BeepSound.Alarm3: return BeepType.Alarm3;
                case Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders.BeepSound.Default: return BeepType.Default;
                case Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders.BeepSound.Hwandsw: return BeepType.Hwandsw;
                case Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders.BeepSound.LowBattery: return BeepType.LowBatt;
                case Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders.BeepSound.Mute: return BeepType.Mute;
                case Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders.BeepSound.MenuPopup: return BeepType.MenuPop;
                case Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders.BeepSound.MessageBox: return BeepType.MsgBox;
                case Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders.BeepSound.Notify: return BeepType.Notify;
                case Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders.BeepSound.VoiceBeep: return BeepType.VoicBeep;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Named apart from ToSdkType because the same app enum could map to other SDK security
        /// types; only Normal and High exist for Code 128.
        /// </summary>
        public static Code128SecurityLevel ToSdkCode128Value(this Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders.SecurityLevelLowHigh value)
        {
            // High and Normal each map to the Code128SecurityLevel member of the same name. Any
            // other value of SecurityLevelLowHigh has no case and throws.
            switch (value)
            {
                case Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders.SecurityLevelLowHigh.High: return Code128SecurityLevel.High;
                case Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders.SecurityLevelLowHigh.Normal: return Code128SecurityLevel.Normal;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// The SDK spells PassthroughAllSymbols with a lower-case t, unlike the app's
        /// PassThroughAllSymbols.
        /// </summary>
        public static TransmitMode ToSdkType(this Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders.TransmitModePdf417 value)
        {
            // Three PDF417 transmit modes are mapped. BufferAllSymbols and TransmitAnySymbolInSet
            // keep their names, and any other value throws.
            switch (value)
            {
                case Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders.TransmitModePdf417.BufferAllSymbols: return TransmitMode.BufferAllSymbols;
                case Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders.TransmitModePdf417.PassThroughAllSymbols: return TransmitMode.PassthroughAllSymbols;
                case Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders.TransmitModePdf417.TransmitAnySymbolInSet: return TransmitMode.TransmitAnySymbolInSet;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
