/*
 * Turns the program's own barcode decoder settings into CipherLab SDK symbology objects, one per
 * decoder. GenerateSymbologies uses each decoder's id to cast it to its concrete decoder type and
 * pick the matching Create overload. Every overload builds a fresh SDK object, passes it to
 * ReaderManager.Get_Symbology, then assigns fields from the decoder. Some fields are skipped for
 * listed reader types, and those keep whatever Get_Symbology left in the object. The class holds
 * no state, so the only thing shared between calls is the ReaderManager passed in.
 */
namespace Lanrabex.DeviceSupport.Sdks.CipherLab
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using Com.Cipherlab.Barcode;
	using Com.Cipherlab.Barcode.Decoder;
	using Com.Cipherlab.Barcode.Decoderparams;
	using Lanrabex.DeviceSupport.BarcodeModel;
	using Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders;

	internal class SdkSymbologyCreators
	{
		/// <summary>
		/// Converts the decoders in input order and returns a materialised list. Because ToList
		/// runs every Create before returning, every Get_Symbology call also happens here rather
		/// than later. Empty input gives an empty list. Duplicate decoders give separate objects. A
		/// null sequence throws ArgumentNullException from Select.
		/// </summary>
		public IEnumerable<ISymbologyInterface> GenerateSymbologies(IEnumerable<IBarcodeDecoder> decoders, ReaderManager readerManager)
		{
			// The table is rebuilt on every call. Each entry casts the decoder to the concrete
			// type tied to its id, so the compiler picks the right Create overload. A new decoder
			// type needs both an entry here and its own overload. The id and the concrete type
			// must agree, or the cast throws InvalidCastException. Some pairings differ in name,
			// such as Ean13 with EanJan13Decoder and Upce0 with Upce1Decoder's sibling
			// Upce0Decoder.
			Dictionary<CipherLabDecoderId, Func<IBarcodeDecoder, ReaderManager, ISymbologyInterface>> creators = new Dictionary<CipherLabDecoderId, Func<IBarcodeDecoder, ReaderManager, ISymbologyInterface>>
			{
				{ CipherLabDecoderId.AustralianPostal, (b, r) => Create((AustralianPostalDecoder)b, r) },
				{ CipherLabDecoderId.Aztec, (b, r) => Create((AztecDecoder)b, r) },
				{ CipherLabDecoderId.Chinese2Of5, (b, r) => Create((Chinese2Of5Decoder)b, r) },
				{ CipherLabDecoderId.Codabar, (b, r) => Create((CodabarDecoder)b, r) },
				{ CipherLabDecoderId.Code11, (b, r) => Create((Code11Decoder)b, r) },
				{ CipherLabDecoderId.Code128, (b, r) => Create((Code128Decoder)b, r) },
				{ CipherLabDecoderId.Code39, (b, r) => Create((Code39Decoder)b, r) },
				{ CipherLabDecoderId.Code93, (b, r) => Create((Code93Decoder)b, r) },
				{ CipherLabDecoderId.Composite, (b, r) => Create((CompositeDecoder)b, r) },
				{ CipherLabDecoderId.DataMatrix, (b, r) => Create((DataMatrixDecoder)b, r) },
				{ CipherLabDecoderId.DutchPostal, (b, r) => Create((DutchPostalDecoder)b, r) },
				{ CipherLabDecoderId.Ean13, (b, r) => Create((EanJan13Decoder)b, r) },
				{ CipherLabDecoderId.Ean8, (b, r) => Create((EanJan8Decoder)b, r) },
				{ CipherLabDecoderId.GS1128, (b, r) => Create((GS1128Decoder)b, r) },
				{ CipherLabDecoderId.GS1DataBar14, (b, r) => Create((GS1DataBar14Decoder)b, r) },
				{ CipherLabDecoderId.GS1DataBarExpanded, (b, r) => Create((GS1DataBarExpandedDecoder)b, r) },
				{ CipherLabDecoderId.GS1DataBarLimited, (b, r) => Create((GS1DataBarLimitedDecoder)b, r) },
				{ CipherLabDecoderId.Industrial2Of5, (b, r) => Create((Industrial2Of5Decoder)b, r) },
				{ CipherLabDecoderId.Interleaved2Of5, (b, r) => Create((Interleaved2Of5Decoder)b, r) },
				{ CipherLabDecoderId.Isbt128, (b, r) => Create((Isbt128Decoder)b, r) },
				{ CipherLabDecoderId.JapanPostal, (b, r) => Create((JapanPostalDecoder)b, r) },
				{ CipherLabDecoderId.Korean3Of5, (b, r) => Create((Korean3Of5Decoder)b, r) },
				{ CipherLabDecoderId.Matrix2Of5, (b, r) => Create((Matrix2Of5Decoder)b, r) },
				{ CipherLabDecoderId.MaxiCode, (b, r) => Create((MaxiCodeDecoder)b, r) },
				{ CipherLabDecoderId.MicroPdf417, (b, r) => Create((MicroPdf417Decoder)b, r) },
				{ CipherLabDecoderId.MicroQR, (b, r) => Create((MicroQRDecoder)b, r) },
				{ CipherLabDecoderId.Msi, (b, r) => Create((MsiDecoder)b, r) },
				{ CipherLabDecoderId.Pdf417, (b, r) => Create((Pdf417Decoder)b, r) },
				{ CipherLabDecoderId.Plessey, (b, r) => Create((PlesseyDecoder)b, r) },
				{ CipherLabDecoderId.QRCode, (b, r) => Create((QRCodeDecoder)b, r) },
				{ CipherLabDecoderId.Telepen, (b, r) => Create((TelepenDecoder)b, r) },
				{ CipherLabDecoderId.TriopticCode39, (b, r) => Create((TriopticCode39Decoder)b, r) },
				{ CipherLabDecoderId.UccCoupon, (b, r) => Create((UccCouponDecoder)b, r) },
				{ CipherLabDecoderId.UKPostal, (b, r) => Create((UKPostalDecoder)b, r) },
				{ CipherLabDecoderId.Upca, (b, r) => Create((UpcaDecoder)b, r) },
				{ CipherLabDecoderId.Upce0, (b, r) => Create((Upce0Decoder)b, r) },
				{ CipherLabDecoderId.Upce1, (b, r) => Create((Upce1Decoder)b, r) },
				{ CipherLabDecoderId.UpuFicsPostal, (b, r) => Create((UpuFicsPostalDecoder)b, r) },
				{ CipherLabDecoderId.USPostal, (b, r) => Create((USPostalDecoder)b, r) },
				{ CipherLabDecoderId.UspsPostal, (b, r) => Create((UspsPostalDecoder)b, r) },
			};

			// DecoderId is cast to CipherLabDecoderId and used as the lookup key. An id with no
			// entry throws KeyNotFoundException when ToList runs, and no partial list is returned.
			return decoders.Select(dec => creators[(CipherLabDecoderId)dec.DecoderId](dec, readerManager)).ToList();
		}

		/// <summary>
		/// Simplest form of the pattern: load the reader's current settings, then overwrite only
		/// Enable.
		/// </summary>
		internal ISymbologyInterface Create(AustralianPostalDecoder decoder, ReaderManager manager)
		{
			var symbology = new AustralianPostal();
			// Get_Symbology must run before any assignment. Run after, it would replace the
			// decoder's values with whatever it loads.
			manager.Get_Symbology(symbology);

			symbology.Enable = decoder.Enabled.ToEnableState();

			return symbology;
		}

		internal ISymbologyInterface Create(AztecDecoder decoder, ReaderManager manager)
		{
			var symbology = new Aztec();
			manager.Get_Symbology(symbology);

			symbology.Enable = decoder.Enabled.ToEnableState();

			return symbology;
		}

		internal ISymbologyInterface Create(Chinese2Of5Decoder decoder, ReaderManager manager)
		{
			var symbology = new Chinese2Of5();
			manager.Get_Symbology(symbology);

			BcReaderType readerType = manager.ReaderType;
			// On Cl1dSm1, Moto1DSE1524 and Intermec2DEX25, Enable is never assigned.
			// decoder.Enabled is ignored there, and the object returns with the state
			// Get_Symbology loaded.
			if (!(readerType == BcReaderType.Cl1dSm1 || readerType == BcReaderType.Moto1DSE1524 || readerType == BcReaderType.Intermec2DEX25))
			{
				symbology.Enable = decoder.Enabled.ToEnableState();
			}

			return symbology;
		}

		internal ISymbologyInterface Create(CodabarDecoder decoder, ReaderManager manager)
		{
			var symbology = new Codabar();
			manager.Get_Symbology(symbology);

			symbology.ClsiEditing = decoder.ClsiEditing.ToEnableState();
			symbology.Enable = decoder.Enabled.ToEnableState();
			symbology.Length1 = decoder.Length1;
			symbology.Length2 = decoder.Length2;
			symbology.NotisEditingType = decoder.NotisEditingType.ToSdkType();
			symbology.TransmitCheckDigit = decoder.TransmitCheckDigit.ToEnableState();

			return symbology;
		}

		/// <summary>
		/// ReaderType is read before Get_Symbology here, unlike most overloads. Nothing between the
		/// two uses it, so the order has no effect.
		/// </summary>
		internal ISymbologyInterface Create(Code11Decoder decoder, ReaderManager manager)
		{
			BcReaderType readerType = manager.ReaderType;

			var symbology = new Code11();
			manager.Get_Symbology(symbology);

			symbology.Enable = decoder.Enabled.ToEnableState();
			symbology.Length1 = decoder.Length1;
			symbology.Length2 = decoder.Length2;
			symbology.TransmitCheckDigit = decoder.TransmitCheckDigit.ToEnableState();

			// Only Intermec2DEX25 skips the check-digit count; all other fields are set for every
			// reader.
			if (readerType != BcReaderType.Intermec2DEX25)
			{
				symbology.NumberOfCheckDigits = decoder.NumberOfCheckDigits.ToSdkType();
			}

			return symbology;
		}

		internal ISymbologyInterface Create(Code128Decoder decoder, ReaderManager manager)
		{
			var symbology = new Code128();
			manager.Get_Symbology(symbology);

			symbology.Enable = decoder.Enabled.ToEnableState();
			symbology.Length1 = decoder.Length1;
			symbology.Length2 = decoder.Length2;

			BcReaderType readerType = manager.ReaderType;
			// Nine reader types skip the security level, and it keeps the loaded value on them. It
			// goes through ToSdkCode128Value rather than the ToSdkType used elsewhere.
			if (!(readerType == BcReaderType.Cl2dSm2
					|| readerType == BcReaderType.Moto1DSE955
					|| readerType == BcReaderType.Moto1DSE1524
					|| readerType == BcReaderType.Intermec2DEX25
					|| readerType == BcReaderType.Moto2D4500
					|| readerType == BcReaderType.Se4750mr2d
					|| readerType == BcReaderType.Se4750sr2d
					|| readerType == BcReaderType.Se47702d
					|| readerType == BcReaderType.Sm4Sdc2d))
			{
				symbology.Securitylevel = decoder.SecurityLevel.ToSdkCode128Value();
			}

			return symbology;
		}

		internal ISymbologyInterface Create(Code39Decoder decoder, ReaderManager manager)
		{
			var symbology = new Code39();
			manager.Get_Symbology(symbology);

			symbology.Enable = decoder.Enabled.ToEnableState();
			symbology.Length1 = decoder.Length1;
			symbology.Length2 = decoder.Length2;
			symbology.TransmitCheckDigit = decoder.TransmitCheckDigit.ToEnableState();
			symbology.CheckDigitVerification = decoder.CheckDigitVerification.ToEnableState();
			symbology.FullASCII = decoder.FullASCII.ToEnableState();

			// The two conditions nest. Intermec2DEX25 sets neither Code 32 field. Cl2dSm2 sets
			// ConvertToCode32 but not its prefix. Every other reader sets both.
			if (manager.ReaderType != BcReaderType.Intermec2DEX25)
			{
				symbology.ConvertToCode32 = decoder.ConvertToCode32.ToEnableState();
				if (manager.ReaderType != BcReaderType.Cl2dSm2)
				{
					symbology.ConvertToCode32Prefix = decoder.ConvertToCode32Prefix.ToEnableState();
				}
			}

			return symbology;
		}

		internal ISymbologyInterface Create(Code93Decoder decoder, ReaderManager manager)
		{
			var symbology = new Code93();
			manager.Get_Symbology(symbology);

			symbology.Enable = decoder.Enabled.ToEnableState();
			symbology.Length1 = decoder.Length1;
			symbology.Length2 = decoder.Length2;

			return symbology;
		}

		internal ISymbologyInterface Create(CompositeDecoder decoder, ReaderManager manager)
		{
			// Composite has no single Enable. It is switched through the CC-A/B and CC-C flags,
			// which are set for every reader.
			var symbology = new Composite();
			manager.Get_Symbology(symbology);

			symbology.EnableCcAB = decoder.EnableCc_AB.ToEnableState();
			symbology.EnableCcC = decoder.EnableCc_C.ToEnableState();
			BcReaderType readerType = manager.ReaderType;

			// On Intermec2DEX25 none of the three later fields are set. On Cl2dSm2 only
			// EnableUpcMode is set. Emulation mode and TLC-39 are set only on the remaining
			// readers.
			if (!(readerType == BcReaderType.Intermec2DEX25))
			{
				if (readerType != BcReaderType.Cl2dSm2)
				{
					symbology.EnableEmulationMode = decoder.EnableEmulationMode.ToEnableState();
					symbology.EnableTlc39 = decoder.EnableTlc39.ToEnableState();
				}
				symbology.EnableUpcMode = decoder.EnableUpcMode.ToSdkType();
			}

			return symbology;
		}

		internal ISymbologyInterface Create(DataMatrixDecoder decoder, ReaderManager manager)
		{
			var symbology = new DataMatrix();
			manager.Get_Symbology(symbology);

			symbology.Enable = decoder.Enabled.ToEnableState();
			// The field separator and both application identifier marks are copied as they are,
			// with no conversion, unlike the flags around them.
			symbology.FieldSeparator = decoder.FieldSeparator;
			symbology.ApplicationIdentifierMark1 = decoder.ApplicationIdentifierMark1;
			symbology.ApplicationIdentifierMark2 = decoder.ApplicationIdentifierMark2;
			symbology.EnableApplicationIdentifier = decoder.EnableApplicationIdentifier.ToEnableState();
			symbology.MirrorImage = decoder.MirrorImage.ToSdkType();

			return symbology;
		}

		internal ISymbologyInterface Create(DutchPostalDecoder decoder, ReaderManager manager)
		{
			var symbology = new DutchPostal();
			manager.Get_Symbology(symbology);

			symbology.Enable = decoder.Enabled.ToEnableState();

			return symbology;
		}

		internal ISymbologyInterface Create(EanJan13Decoder decoder, ReaderManager manager)
		{
			var symbology = new Ean13();
			manager.Get_Symbology(symbology);

			symbology.Enable = decoder.Enabled.ToEnableState();
			symbology.Addon2 = decoder.Addon2.ToSdkType();
			symbology.Addon5 = decoder.Addon5.ToSdkType();
			symbology.TransmitCheckDigit = decoder.TransmitCheckDigit.ToEnableState();

			BcReaderType readerType = manager.ReaderType;
			// Bookland ISBN format is skipped on Cl2dSm2 and Intermec2DEX25, yet ConvertToISBN on
			// the next step is set for every reader.
			if (!(readerType == BcReaderType.Cl2dSm2 || readerType == BcReaderType.Intermec2DEX25))
			{
				symbology.BooklandISBNFormat = decoder.BooklandISBNFormat.ToSdkType();
			}
			symbology.ConvertToISBN = decoder.ConvertToISBN.ToEnableState();

			// A different set of readers is excluded here: the three 1D models Cl1dSm1,
			// Moto1DSE955 and Moto1DSE1524.
			if (readerType != BcReaderType.Cl1dSm1 && readerType != BcReaderType.Moto1DSE955 && readerType != BcReaderType.Moto1DSE1524)
			{
				// Not on simple barcode scanner.
				symbology.ConvertToISSN = decoder.ConvertToISSN.ToEnableState();
			}

			return symbology;
		}

		internal ISymbologyInterface Create(EanJan8Decoder decoder, ReaderManager manager)
		{
			var symbology = new Ean8();
			manager.Get_Symbology(symbology);

			symbology.Enable = decoder.Enabled.ToEnableState();
			symbology.TransmitCheckDigit = decoder.TransmitCheckDigit.ToEnableState();
			symbology.Addon2 = decoder.Addon2.ToSdkType();
			symbology.Addon5 = decoder.Addon5.ToSdkType();

			// Only Moto1DSE1524 keeps its loaded ConvertToEan13 value.
			if (manager.ReaderType != BcReaderType.Moto1DSE1524)
			{
				symbology.ConvertToEan13 = decoder.ConvertToEan13.ToEnableState();
			}

			return symbology;
		}

		internal ISymbologyInterface Create(GS1128Decoder decoder, ReaderManager manager)
		{
			var symbology = new GS1128();
			manager.Get_Symbology(symbology);

			symbology.Enable = decoder.Enabled.ToEnableState();
			// Same separator and identifier-mark handling as DataMatrix, without the mirror-image
			// setting.
			symbology.FieldSeparator = decoder.FieldSeparator;
			symbology.ApplicationIdentifierMark1 = decoder.ApplicationIdentifierMark1;
			symbology.ApplicationIdentifierMark2 = decoder.ApplicationIdentifierMark2;
			symbology.EnableApplicationIdentifier = decoder.EnableApplicationIdentifier.ToEnableState();

			return symbology;
		}

		internal ISymbologyInterface Create(GS1DataBar14Decoder decoder, ReaderManager manager)
		{
			var symbology = new GS1DataBar14();
			manager.Get_Symbology(symbology);

			symbology.Enable = decoder.Enabled.ToEnableState();

			BcReaderType readerType = manager.ReaderType;
			// The second exclusion list contains this one plus Moto1DSE955 and Moto1DSE1524. On
			// Moto1DSE955, for example, ConvertToUpcEan is set but SecurityLevel keeps its loaded
			// value.
			if (!(readerType == BcReaderType.Cl1dSm1
					|| readerType == BcReaderType.Cl2dSm2
					|| readerType == BcReaderType.Intermec2DEX25))
			{
				symbology.ConvertToUpcEan = decoder.ConvertToUpcEan.ToEnableState();
			}

			if (!(readerType == BcReaderType.Cl1dSm1
					|| readerType == BcReaderType.Cl2dSm2
					|| readerType == BcReaderType.Moto1DSE955
					|| readerType == BcReaderType.Moto1DSE1524
					|| readerType == BcReaderType.Intermec2DEX25))
			{
				// SecurityLevel is copied unconverted here. Interleaved 2 of 5 instead maps its
				// value through ToSdkSecurityLevel.
				symbology.SecurityLevel = decoder.SecurityLevel;
			}

			return symbology;
		}

		internal ISymbologyInterface Create(GS1DataBarExpandedDecoder decoder, ReaderManager manager)
		{
			var symbology = new GS1DataBarExpanded();
			manager.Get_Symbology(symbology);

			symbology.Enable = decoder.Enabled.ToEnableState();
			symbology.FieldSeparator = decoder.FieldSeparator;

			BcReaderType readerType = manager.ReaderType;
			// The same five readers as the DataBar-14 security check skip SecurityLevel. Enable
			// and the field separator are always set.
			if (!(readerType == BcReaderType.Cl1dSm1
					|| readerType == BcReaderType.Cl2dSm2
					|| readerType == BcReaderType.Moto1DSE955
					|| readerType == BcReaderType.Moto1DSE1524
					|| readerType == BcReaderType.Intermec2DEX25))
			{
				symbology.SecurityLevel = decoder.SecurityLevel;
			}

			return symbology;
		}

		internal ISymbologyInterface Create(GS1DataBarLimitedDecoder decoder, ReaderManager manager)
		{
			var symbology = new GS1DataBarLimited();
			manager.Get_Symbology(symbology);

			symbology.Enable = decoder.Enabled.ToEnableState();

			BcReaderType readerType = manager.ReaderType;
			if (!(readerType == BcReaderType.Cl1dSm1
					|| readerType == BcReaderType.Cl2dSm2
					|| readerType == BcReaderType.Intermec2DEX25))
			{
				symbology.ConvertToUpcEan = decoder.ConvertToUpcEan.ToEnableState();
			}

			// This list does not include Cl2dSm2, unlike the one above. Cl2dSm2 therefore skips
			// ConvertToUpcEan but still gets SecurityLevel, while Moto1DSE955 gets ConvertToUpcEan
			// and skips SecurityLevel.
			if (!(readerType == BcReaderType.Cl1dSm1
					|| readerType == BcReaderType.Moto1DSE955
					|| readerType == BcReaderType.Moto1DSE1524
					|| readerType == BcReaderType.Intermec2DEX25))
			{
				symbology.SecurityLevel = decoder.SecurityLevel;
			}


			return symbology;
		}

		internal ISymbologyInterface Create(Industrial2Of5Decoder decoder, ReaderManager manager)
		{
			var symbology = new Industrial2Of5();
			manager.Get_Symbology(symbology);

			symbology.Enable = decoder.Enabled.ToEnableState();
			symbology.Length1 = decoder.Length1;
			symbology.Length2 = decoder.Length2;

			return symbology;
		}

		internal ISymbologyInterface Create(Interleaved2Of5Decoder decoder, ReaderManager manager)
		{
			var symbology = new Interleaved2Of5();
			manager.Get_Symbology(symbology);

			symbology.Enable = decoder.Enabled.ToEnableState();
			symbology.Length1 = decoder.Length1;
			symbology.Length2 = decoder.Length2;
			// Check-digit verification is converted with ToSdkType here, not ToEnableState as in
			// Code 39 and Matrix 2 of 5, so this SDK field is not a plain on/off state.
			symbology.CheckDigitVerification = decoder.CheckDigitVerification.ToSdkType();
			symbology.TransmitCheckDigit = decoder.TransmitCheckDigit.ToEnableState();

			BcReaderType readerType = manager.ReaderType;
			// Cl1dSm1, Cl2dSm2 and Intermec2DEX25 skip EAN-13 conversion. The security-level list
			// below adds the two Moto 1D readers.
			if (!(readerType == BcReaderType.Cl1dSm1
					|| readerType == BcReaderType.Cl2dSm2
					|| readerType == BcReaderType.Intermec2DEX25))
			{
				symbology.ConvertToEan13 = decoder.ConvertToEan13.ToEnableState();
			}

			if (!(readerType == BcReaderType.Cl1dSm1
					|| readerType == BcReaderType.Cl2dSm2
					|| readerType == BcReaderType.Moto1DSE955
					|| readerType == BcReaderType.Moto1DSE1524
					|| readerType == BcReaderType.Intermec2DEX25))
			{
				symbology.SecurityLevel = decoder.SecurityLevel.ToSdkSecurityLevel();
			}

			return symbology;
		}

		internal ISymbologyInterface Create(Isbt128Decoder decoder, ReaderManager manager)
		{
			var symbology = new ISBT128();
			manager.Get_Symbology(symbology);

			symbology.Enable = decoder.Enabled.ToEnableState();

			BcReaderType readerType = manager.ReaderType;
			// Concatenation mode is skipped on the three 1D readers. The redundancy check below
			// also skips Cl2dSm2 and Intermec2DEX25.
			if (!(readerType == BcReaderType.Cl1dSm1 || readerType == BcReaderType.Moto1DSE955 || readerType == BcReaderType.Moto1DSE1524))
			{
				symbology.Concatenation = decoder.Concatenation.ToSdkType();
			}

			if (!(readerType == BcReaderType.Cl1dSm1
					|| readerType == BcReaderType.Cl2dSm2
					|| readerType == BcReaderType.Moto1DSE955
					|| readerType == BcReaderType.Moto1DSE1524
					|| readerType == BcReaderType.Intermec2DEX25))
			{
				// The redundancy value is copied unconverted.
				symbology.ConcatenationRedundancy = decoder.ConcatenationRedundancy;
			}

			return symbology;
		}

		internal ISymbologyInterface Create(JapanPostalDecoder decoder, ReaderManager manager)
		{
			var symbology = new JapanPostal();
			manager.Get_Symbology(symbology);

			symbology.Enable = decoder.Enabled.ToEnableState();

			return symbology;
		}

		internal ISymbologyInterface Create(Korean3Of5Decoder decoder, ReaderManager manager)
		{
			var symbology = new Korean3Of5();
			manager.Get_Symbology(symbology);

			symbology.Enable = decoder.Enabled.ToEnableState();

			return symbology;
		}

		internal ISymbologyInterface Create(Matrix2Of5Decoder decoder, ReaderManager manager)
		{
			var symbology = new Matrix2Of5();
			manager.Get_Symbology(symbology);

			symbology.Enable = decoder.Enabled.ToEnableState();
			symbology.Length1 = decoder.Length1;
			symbology.Length2 = decoder.Length2;

			BcReaderType readerType = manager.ReaderType;
			// Intermec2DEX25 sets only Enable and the lengths. Cl2dSm2 also sets the check-digit
			// fields but not Redundancy. Other readers set everything.
			if (!(readerType == BcReaderType.Intermec2DEX25))
			{
				if (readerType != BcReaderType.Cl2dSm2)
				{
					symbology.Redundancy = decoder.Redundancy.ToEnableState();
				}
				symbology.CheckDigitVerification = decoder.CheckDigitVerification.ToEnableState();
				symbology.TransmitCheckDigit = decoder.TransmitCheckDigit.ToEnableState();
			}

			return symbology;
		}

		internal ISymbologyInterface Create(MaxiCodeDecoder decoder, ReaderManager manager)
		{
			var symbology = new MaxiCode();
			manager.Get_Symbology(symbology);

			symbology.Enable = decoder.Enabled.ToEnableState();

			return symbology;
		}

		internal ISymbologyInterface Create(MicroPdf417Decoder decoder, ReaderManager manager)
		{
			var symbology = new MicroPDF417();
			manager.Get_Symbology(symbology);

			symbology.Enable = decoder.Enabled.ToEnableState();
			// Only Cl2dSm2 keeps its loaded Code 128 emulation value.
			if (manager.ReaderType != BcReaderType.Cl2dSm2)
			{
				symbology.Code128Emulation = decoder.Code128Emulation.ToEnableState();
			}

			return symbology;
		}

		internal ISymbologyInterface Create(MicroQRDecoder decoder, ReaderManager manager)
		{
			var symbology = new MicroQR();
			manager.Get_Symbology(symbology);

			symbology.Enable = decoder.Enabled.ToEnableState();

			return symbology;
		}

		internal ISymbologyInterface Create(MsiDecoder decoder, ReaderManager manager)
		{
			var symbology = new Msi();
			manager.Get_Symbology(symbology);

			symbology.Enable = decoder.Enabled.ToEnableState();
			symbology.Length1 = decoder.Length1;
			symbology.Length2 = decoder.Length2;
			symbology.CheckDigitOption = decoder.CheckDigitOption.ToSdkType();
			// The check-digit option and TransmitCheckDigit are set for every reader. Only the
			// algorithm choice is skipped, on Intermec2DEX25.
			if (manager.ReaderType != BcReaderType.Intermec2DEX25)
			{
				symbology.CheckDigitAlgorithm = decoder.CheckDigitAlgorithm.ToSdkType();
			}
			symbology.TransmitCheckDigit = decoder.TransmitCheckDigit.ToEnableState();

			return symbology;
		}

		internal ISymbologyInterface Create(Pdf417Decoder decoder, ReaderManager manager)
		{
			var symbology = new PDF417();
			manager.Get_Symbology(symbology);

			symbology.Enable = decoder.Enabled.ToEnableState();

			BcReaderType readerType = manager.ReaderType;
			// All three transmit settings share one condition, so a reader either receives all of
			// them or keeps all three loaded values. The excluded list is the Code 128 list
			// without the two Moto 1D readers.
			if (!(readerType == BcReaderType.Cl2dSm2
					|| readerType == BcReaderType.Se4750mr2d
					|| readerType == BcReaderType.Se4750sr2d
					|| readerType == BcReaderType.Intermec2DEX25
					|| readerType == BcReaderType.Moto2D4500
					|| readerType == BcReaderType.Se47702d
					|| readerType == BcReaderType.Sm4Sdc2d))
			{
				symbology.TransmitMode = decoder.TransmitMode.ToSdkType();
				symbology.EscapeCharacter = decoder.EscapeCharacter.ToEnableState();
				symbology.TransmitControlHeader = decoder.TransmitControlHeader.ToEnableState();
			}

			return symbology;
		}

		internal ISymbologyInterface Create(PlesseyDecoder decoder, ReaderManager manager)
		{
			var symbology = new Plessey();
			manager.Get_Symbology(symbology);

			symbology.Enable = decoder.Enabled.ToEnableState();

			// On Cl2dSm2 the lengths and unconventional stop keep their loaded values.
			// TransmitCheckDigit after the block is set for every reader.
			if (manager.ReaderType != BcReaderType.Cl2dSm2)
			{
				symbology.Length1 = decoder.Length1;
				symbology.Length2 = decoder.Length2;
				symbology.UnconventionalStop = decoder.UnconventionalStop.ToEnableState();
			}

			symbology.TransmitCheckDigit = decoder.TransmitCheckDigit.ToEnableState();
			return symbology;
		}

		internal ISymbologyInterface Create(QRCodeDecoder decoder, ReaderManager manager)
		{
			var symbology = new QRCode();
			manager.Get_Symbology(symbology);

			symbology.Enable = decoder.Enabled.ToEnableState();

			return symbology;
		}

		internal ISymbologyInterface Create(TelepenDecoder decoder, ReaderManager manager)
		{
			var symbology = new Telepen();
			manager.Get_Symbology(symbology);

			symbology.Enable = decoder.Enabled.ToEnableState();

			// Cl2dSm2 sets only Enable. The lengths and output format keep their loaded values
			// there.
			if (manager.ReaderType != BcReaderType.Cl2dSm2)
			{
				symbology.Length1 = decoder.Length1;
				symbology.Length2 = decoder.Length2;
				symbology.Format = decoder.Format.ToSdkType();
			}

			return symbology;
		}

		internal ISymbologyInterface Create(TriopticCode39Decoder decoder, ReaderManager manager)
		{
			var symbology = new TriopticCode39();
			manager.Get_Symbology(symbology);

			symbology.Enable = decoder.Enabled.ToEnableState();

			return symbology;
		}

		internal ISymbologyInterface Create(UccCouponDecoder decoder, ReaderManager manager)
		{
			var symbology = new UccCoupon();
			manager.Get_Symbology(symbology);

			symbology.Enable = decoder.Enabled.ToEnableState();

			return symbology;
		}

		internal ISymbologyInterface Create(UKPostalDecoder decoder, ReaderManager manager)
		{
			var symbology = new UKPostal();
			manager.Get_Symbology(symbology);

			symbology.Enable = decoder.Enabled.ToEnableState();
			symbology.TransmitCheckDigit = decoder.TransmitCheckDigit.ToEnableState();

			return symbology;
		}

		internal ISymbologyInterface Create(UpcaDecoder decoder, ReaderManager manager)
		{
			BcReaderType readerType = manager.ReaderType;

			var symbology = new UpcA();
			manager.Get_Symbology(symbology);

			symbology.Enable = decoder.Enabled.ToEnableState();
			symbology.Addon2 = decoder.Addon2.ToSdkType();
			symbology.Addon5 = decoder.Addon5.ToSdkType();
			symbology.ConvertToEan13 = decoder.ConvertToEan13.ToEnableState();
			symbology.TransmitCheckDigit = decoder.TransmitCheckDigit.ToEnableState();

			// Only the system-number transmission is reader dependent, and only Intermec2DEX25
			// skips it.
			if (readerType != BcReaderType.Intermec2DEX25)
			{
				symbology.TransmitSystemNumber = decoder.TransmitSystemNumber.ToSdkType();
			}

			return symbology;
		}

		internal ISymbologyInterface Create(Upce0Decoder decoder, ReaderManager manager)
		{
			BcReaderType readerType = manager.ReaderType;

			// Upce0Decoder maps to the SDK's UpcE type, while Upce1Decoder maps to UpcE1.
			var symbology = new UpcE();
			manager.Get_Symbology(symbology);

			symbology.Enable = decoder.Enabled.ToEnableState();
			symbology.Addon2 = decoder.Addon2.ToSdkType();
			symbology.Addon5 = decoder.Addon5.ToSdkType();
			symbology.ConvertToUpcA = decoder.ConvertToUpcA.ToEnableState();
			symbology.TransmitCheckDigit = decoder.TransmitCheckDigit.ToEnableState();

			if (readerType != BcReaderType.Intermec2DEX25)
			{
				symbology.TransmitSystemNumber = decoder.TransmitSystemNumber.ToSdkType();
			}

			return symbology;
		}

		internal ISymbologyInterface Create(Upce1Decoder decoder, ReaderManager manager)
		{
			var symbology = new UpcE1();
			manager.Get_Symbology(symbology);

			symbology.Enable = decoder.Enabled.ToEnableState();
			symbology.Addon2 = decoder.Addon2.ToSdkType();
			symbology.Addon5 = decoder.Addon5.ToSdkType();

			// Intermec2DEX25 skips three fields here, not just the system number as in UPC-A and
			// UPC-E0.
			if (manager.ReaderType != BcReaderType.Intermec2DEX25)
			{
				symbology.ConvertToUpcA = decoder.ConvertToUpcA.ToEnableState();
				symbology.TransmitCheckDigit = decoder.TransmitCheckDigit.ToEnableState();
				symbology.TransmitSystemNumber = decoder.TransmitSystemNumber.ToSdkType();
			}

			return symbology;
		}

		internal ISymbologyInterface Create(UpuFicsPostalDecoder decoder, ReaderManager manager)
		{
			var symbology = new UPUFICSPostal();
			manager.Get_Symbology(symbology);

			symbology.Enable = decoder.Enabled.ToEnableState();

			return symbology;
		}

		internal ISymbologyInterface Create(USPostalDecoder decoder, ReaderManager manager)
		{
			var symbology = new USPostal();
			manager.Get_Symbology(symbology);

			// US postal has no single Enable. POSTNET and PLANET are switched separately, and
			// every field is set whatever the reader type.
			symbology.EnablePostnet = decoder.EnablePostnet.ToEnableState();
			symbology.EnablePlanet = decoder.EnablePlanet.ToEnableState();
			symbology.TransmitCheckDigit = decoder.TransmitCheckDigit.ToEnableState();

			return symbology;
		}

		internal ISymbologyInterface Create(UspsPostalDecoder decoder, ReaderManager manager)
		{
			var symbology = new USPSPostal();
			manager.Get_Symbology(symbology);

			symbology.Enable = decoder.Enabled.ToEnableState();

			return symbology;
		}
	}
}
