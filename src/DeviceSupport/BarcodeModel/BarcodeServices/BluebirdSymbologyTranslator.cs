/*
 * Maps Bluebird SDK integer symbology ids to the app's BarcodeSymbologyId values. The table is
 * built once in the static constructor and only read afterwards, and ids it does not contain map
 * to Unknown instead of throwing.
 */
using System.Collections.Generic;
using Lanrabex.Browser.Enterprise;
using Lanrabex.DeviceSupport.Sdks.Bluebird;

namespace Lanrabex.DeviceSupport.BarcodeModel.BarcodeServices
{
	internal class BluebirdSymbologyTranslator
	{
		/// <summary>
		/// Written only by the static constructor, which assigns it after the table is fully
		/// filled.
		/// </summary>
		static readonly Dictionary<int,BarcodeSymbologyId> dictionary;

		static BluebirdSymbologyTranslator()
		{
			// The local dictionary shadows the static field; Add throws ArgumentException if two
			// SDK constants share a value, which would make the static constructor fail and every
			// later use of the type throw TypeInitializationException.
			var dictionary = new Dictionary<int, BarcodeSymbologyId>();
			dictionary.Add(BluebirdApi.SYMBOLOGY_UPC_A,	BarcodeSymbologyId.UPC_A);
			dictionary.Add(BluebirdApi.SYMBOLOGY_UPC_E,	BarcodeSymbologyId.UPC_E);
			dictionary.Add(BluebirdApi.SYMBOLOGY_UPC_E1,BarcodeSymbologyId.UPC_E1);
			dictionary.Add(BluebirdApi.SYMBOLOGY_EAN8_EXTEND,BarcodeSymbologyId.EAN_8);
			dictionary.Add(BluebirdApi.SYMBOLOGY_EAN13,	BarcodeSymbologyId.EAN_13);
			dictionary.Add(BluebirdApi.SYMBOLOGY_CODE39,BarcodeSymbologyId.Code_39);
			dictionary.Add(BluebirdApi.SYMBOLOGY_TRIOPTIC_CODE,	BarcodeSymbologyId.Trioptic);
			dictionary.Add(BluebirdApi.SYMBOLOGY_CODE93,BarcodeSymbologyId.Code_93);
			dictionary.Add(BluebirdApi.SYMBOLOGY_CODE128,BarcodeSymbologyId.Code_128);
			dictionary.Add(BluebirdApi.SYMBOLOGY_INTERLEAVED2OF5, BarcodeSymbologyId.IL2_5);
			dictionary.Add(BluebirdApi.SYMBOLOGY_CODABAR,BarcodeSymbologyId.Codabar);
			dictionary.Add(BluebirdApi.SYMBOLOGY_CODE11,BarcodeSymbologyId.Code_11);
			dictionary.Add(BluebirdApi.SYMBOLOGY_MSI, BarcodeSymbologyId.MSI);
			dictionary.Add(BluebirdApi.SYMBOLOGY_GS1,BarcodeSymbologyId.GSl);
			dictionary.Add(BluebirdApi.SYMBOLOGY_PDF417,BarcodeSymbologyId.Pdf);
			dictionary.Add(BluebirdApi.SYMBOLOGY_MATRIX2OF5,BarcodeSymbologyId.M_2_of_5);
			dictionary.Add(BluebirdApi.SYMBOLOGY_COMPOSITE_CC_C, BarcodeSymbologyId.Composite_CC_C);
			dictionary.Add(BluebirdApi.SYMBOLOGY_DATAMATRIX, BarcodeSymbologyId.Datamatrix);
			dictionary.Add(BluebirdApi.SYMBOLOGY_MAXICODE,BarcodeSymbologyId.Maxicode);
			dictionary.Add(BluebirdApi.SYMBOLOGY_AZTECCODE, BarcodeSymbologyId.Aztec);
			dictionary.Add(BluebirdApi.SYMBOLOGY_MICROPDF,BarcodeSymbologyId.MicroPDF);
			dictionary.Add(BluebirdApi.SYMBOLOGY_DISCRETE2OF5,	BarcodeSymbologyId.Discrete2of5);
			dictionary.Add(BluebirdApi.SYMBOLOGY_UK_POST, BarcodeSymbologyId.UK_Post);
			dictionary.Add(BluebirdApi.SYMBOLOGY_USPS4CB, BarcodeSymbologyId.USPS);
			dictionary.Add(BluebirdApi.SYMBOLOGY_UPU_FICS_POSTAL,BarcodeSymbologyId.UPU_FICS_Postal);
			dictionary.Add(BluebirdApi.SYMBOLOGY_AUSTRALIA_POST, BarcodeSymbologyId.Australia_Post);
			dictionary.Add(BluebirdApi.SYMBOLOGY_CHINESE_POST, BarcodeSymbologyId.Chinese_Post);
			dictionary.Add(BluebirdApi.SYMBOLOGY_JAPANESE_POST, BarcodeSymbologyId.Japanese_Post);
			dictionary.Add(BluebirdApi.SYMBOLOGY_NETHERLANDS_POST, BarcodeSymbologyId.Netherlands_Post);
			dictionary.Add(BluebirdApi.SYMBOLOGY_KOREAN_POST, BarcodeSymbologyId.Korean_Post);
			dictionary.Add(BluebirdApi.SYMBOLOGY_US_POSTNET, BarcodeSymbologyId.US_Postnet);
			dictionary.Add(BluebirdApi.SYMBOLOGY_US_PLANET, BarcodeSymbologyId.US_Planet);
			dictionary.Add(BluebirdApi.SYMBOLOGY_QRCODE,BarcodeSymbologyId.QR);
			dictionary.Add(BluebirdApi.SYMBOLOGY_MICROQR, BarcodeSymbologyId.MicroQR);
			dictionary.Add(BluebirdApi.SYMBOLOGY_HANXIN,BarcodeSymbologyId.Hanxin);
			dictionary.Add(BluebirdApi.SYMBOLOGY_EAN128, BarcodeSymbologyId.Ean128);

			// Assigned last, so the field never refers to a partly filled table.
			BluebirdSymbologyTranslator.dictionary = dictionary;
		}

		public static BarcodeSymbologyId GetSymbology(int bluebirdName)
		{
			// For example, BluebirdApi.SYMBOLOGY_QRCODE returns QR, while an id absent from the
			// table falls through to Unknown.
			if(dictionary.TryGetValue(bluebirdName, out var val))
				return val;
			return BarcodeSymbologyId.Unknown;
		}
	}
}
