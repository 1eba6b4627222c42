/*
 * Maps SDK BarcodeID values to DatalogicDecoderId values through a static lookup table, and
 * returns Unknown for any id that is not in the table.
 */
using System.Collections.Generic;
using Lanrabex.DeviceSupport.Sdks.Datalogic.Sdk01;
using Com.Datalogic.Decode;

namespace Lanrabex.DeviceSupport.BarcodeModel.BarcodeServices
{
	internal class DatalogicSymbologyTranslator
	{
		/// <summary>
		/// Built once when the type is first used and never mutated afterwards, so concurrent
		/// lookups are plain reads. Keys must be unique, because a duplicate would make the
		/// initializer throw on first use. Enum member names mostly match, though their spelling
		/// can differ: for example, BarcodeID.Gs1Exp maps to GS1Expanded and Datamatrix maps to
		/// DataMatrix.
		/// </summary>
		static readonly Dictionary<BarcodeID, DatalogicDecoderId> dictionary = new Dictionary<BarcodeID, DatalogicDecoderId>()
		{
			{ BarcodeID.Aztec, DatalogicDecoderId.Aztec },
			{ BarcodeID.Codabar, DatalogicDecoderId.Codabar },
			{ BarcodeID.Code128, DatalogicDecoderId.Code128 },
			{ BarcodeID.Code32, DatalogicDecoderId.Code32 },
			{ BarcodeID.Code39, DatalogicDecoderId.Code39 },
			{ BarcodeID.Code39Fullascii, DatalogicDecoderId.Code39Fullascii },
			{ BarcodeID.Code93, DatalogicDecoderId.Code93 },
			{ BarcodeID.Datamatrix, DatalogicDecoderId.DataMatrix },
			{ BarcodeID.Discrete25, DatalogicDecoderId.Discrete2Of5 },
			{ BarcodeID.Ean13, DatalogicDecoderId.Ean13 },
			{ BarcodeID.Ean13Addon2, DatalogicDecoderId.Ean13Addon2 },
			{ BarcodeID.Ean13Addon5, DatalogicDecoderId.Ean13Addon5 },
			{ BarcodeID.Ean13Isbn, DatalogicDecoderId.Ean13Isbn },
			{ BarcodeID.Ean13Issn, DatalogicDecoderId.Ean13Issn },
			{ BarcodeID.Ean8, DatalogicDecoderId.Ean8 },
			{ BarcodeID.Ean8Addon2, DatalogicDecoderId.Ean8Addon2 },
			{ BarcodeID.Ean8Addon5, DatalogicDecoderId.Ean8Addon5 },
			{ BarcodeID.Gs1128, DatalogicDecoderId.GS1128 },
			{ BarcodeID.Gs114, DatalogicDecoderId.GS114 },
			{ BarcodeID.Gs1Exp, DatalogicDecoderId.GS1Expanded },
			{ BarcodeID.Gs1Limit, DatalogicDecoderId.GS1Limited },
			{ BarcodeID.Interleaved25, DatalogicDecoderId.Interleaved25 },
			{ BarcodeID.Matrix25, DatalogicDecoderId.Matrix25 },
			{ BarcodeID.Maxicode, DatalogicDecoderId.MaxiCode },
			{ BarcodeID.Micropdf417, DatalogicDecoderId.MicroPdf417 },
			{ BarcodeID.MicroQr, DatalogicDecoderId.MicroQR },
			{ BarcodeID.Msi, DatalogicDecoderId.Msi },
			{ BarcodeID.Pdf417, DatalogicDecoderId.Pdf417 },
			{ BarcodeID.Postal4state, DatalogicDecoderId.Postal4State },
			{ BarcodeID.PostalAustralian, DatalogicDecoderId.PostalAustralian },
			{ BarcodeID.PostalJapan, DatalogicDecoderId.PostalJapan },
			{ BarcodeID.PostalKix, DatalogicDecoderId.PostalKix },
			{ BarcodeID.PostalPlanet, DatalogicDecoderId.PostalPlanet },
			{ BarcodeID.PostalPostnet, DatalogicDecoderId.PostalPostnet },
			{ BarcodeID.PostalRoyalmail, DatalogicDecoderId.PostalRoyalmail },
			{ BarcodeID.Qrcode, DatalogicDecoderId.QRCode },
			{ BarcodeID.Trioptic, DatalogicDecoderId.Trioptic },
			{ BarcodeID.Upca, DatalogicDecoderId.Upca },
			{ BarcodeID.UpcaAddon2, DatalogicDecoderId.UpcaAddon2 },
			{ BarcodeID.UpcaAddon5, DatalogicDecoderId.UpcaAddon5 },
			{ BarcodeID.Upce, DatalogicDecoderId.Upce },
			{ BarcodeID.UpceAddon2, DatalogicDecoderId.UpceAddon2 },
			{ BarcodeID.UpceAddon5, DatalogicDecoderId.UpceAddon5 },
		};

		/// <summary>
		/// TryGetValue avoids the KeyNotFoundException that the indexer would throw. For example,
		/// BarcodeID.Code128 yields DatalogicDecoderId.Code128, while any BarcodeID that is not
		/// listed falls through to Unknown.
		/// </summary>
		public static DatalogicDecoderId GetSymbology(BarcodeID datalogicBarcodeId)
		{
			if (dictionary.TryGetValue(datalogicBarcodeId, out DatalogicDecoderId symbologyIdentifier))
				return symbologyIdentifier;

			// Callers must test for Unknown, because an unmapped id never raises an exception.
			return DatalogicDecoderId.Unknown;
		}
	}
}
