/*
 * Translates symbology name strings into ToughpadDecoderId values. A static constructor fills one
 * name-to-id table before the class is first used, and GetSymbology only reads from it afterwards,
 * so callers need no setup call. Names not in the table come back as ToughpadDecoderId.Unknown
 * instead of raising an error.
 */
using System.Collections.Generic;
using Lanrabex.DeviceSupport.Sdks.Panasonic.Toughpad;

namespace Lanrabex.DeviceSupport.BarcodeModel.BarcodeServices
{
	/// <summary>
	/// Only static members are declared here, so instances of this class carry no data of their
	/// own.
	/// </summary>
	class ToughpadSymbologyTranslations
	{
		#region Properties


		#endregion

		#region Methods

		/// <summary>
		/// The lookup uses the dictionary's default string comparer, which is ordinal and
		/// case-sensitive. So "code128" returns ToughpadDecoderId.Code128, while "Code128" or "
		/// code128" return Unknown. A null name makes TryGetValue throw ArgumentNullException
		/// instead of falling back to Unknown.
		/// </summary>
		public static ToughpadDecoderId GetSymbology(string panasonicName)
		{
			ToughpadDecoderId symbology;

			// TryGetValue does a single hash lookup. On a miss it sets symbology to the enum's
			// default, and the conditional discards that value in favour of Unknown.
			return dictionary.TryGetValue(panasonicName, out symbology) 
				? symbology 
				: ToughpadDecoderId.Unknown;

		}
		#endregion

		#region Private Fields

		/// <summary>
		/// Assigned once, in the static constructor, and not written anywhere afterwards. Readers
		/// going through GetSymbology therefore only ever see the finished table.
		/// </summary>
		private static readonly Dictionary<string, ToughpadDecoderId> dictionary; 

		#endregion

		/// <summary>
		/// The runtime runs this once, before the class is first used. Add throws ArgumentException
		/// on a duplicate key, and an exception here leaves the type unusable: every later access
		/// throws TypeInitializationException. Any new entry therefore needs a key that is not
		/// already in the list.
		/// </summary>
		static ToughpadSymbologyTranslations()
		{
			// The table is filled in a local and only then stored in the readonly field, so the
			// field never refers to a half-filled dictionary.
			Dictionary<string, ToughpadDecoderId> aDict = new Dictionary<string, ToughpadDecoderId>();
			// Keys are written in lowercase to match the case-sensitive lookup in GetSymbology. A
			// key added with capitals would only be found by a caller passing exactly the same
			// capitals.
			aDict.Add("ankercode", ToughpadDecoderId.Ankercode);
			aDict.Add("australiapost", ToughpadDecoderId.AustraliaPost);
			aDict.Add("aztec", ToughpadDecoderId.Aztec);
			aDict.Add("booklandean", ToughpadDecoderId.Booklandean);
			aDict.Add("bpo", ToughpadDecoderId.Bpo);
			aDict.Add("canadapost", ToughpadDecoderId.CanadaPost);
			aDict.Add("ccaean128", ToughpadDecoderId.CcaEan128);
			aDict.Add("ccaean13", ToughpadDecoderId.Ean13);
			aDict.Add("ccaean8", ToughpadDecoderId.CcaEan8);
			aDict.Add("ccarss14", ToughpadDecoderId.CcaRss14);
			aDict.Add("ccarssexpanded", ToughpadDecoderId.CcaRssexpanded);
			aDict.Add("ccarsslimited", ToughpadDecoderId.CcaRsslimited);
			aDict.Add("ccaupca", ToughpadDecoderId.CcaUpca);
			aDict.Add("ccaupce", ToughpadDecoderId.CcaUpce);
			aDict.Add("ccbean128", ToughpadDecoderId.CcbEan128);
			aDict.Add("ccbean13", ToughpadDecoderId.CcbEan13);
			aDict.Add("ccbean8", ToughpadDecoderId.CcbEan8);
			aDict.Add("ccbrss14", ToughpadDecoderId.CcbRss14);
			aDict.Add("ccbrssexpanded", ToughpadDecoderId.CcbRssexpanded);
			aDict.Add("ccbrsslimited", ToughpadDecoderId.CcbRsslimited);
			aDict.Add("ccbupca", ToughpadDecoderId.CcbUpca);
			aDict.Add("ccbupce", ToughpadDecoderId.CcbUpce);
			aDict.Add("chinese2of5", ToughpadDecoderId.Chinese2of5);
			aDict.Add("codabar", ToughpadDecoderId.Codabar);
			aDict.Add("codablock", ToughpadDecoderId.Codablock);
			aDict.Add("code1", ToughpadDecoderId.Code1);
			aDict.Add("code11", ToughpadDecoderId.Code11);
			aDict.Add("code128", ToughpadDecoderId.Code128);
			aDict.Add("code16k", ToughpadDecoderId.Code16k);
			aDict.Add("code32", ToughpadDecoderId.Code32);
			aDict.Add("code39", ToughpadDecoderId.Code39);
			aDict.Add("code49", ToughpadDecoderId.Code49);
			aDict.Add("code93", ToughpadDecoderId.Code93);
			aDict.Add("couponcode", ToughpadDecoderId.Couponcode);
			aDict.Add("datamatrix", ToughpadDecoderId.Datamatrix);
			aDict.Add("discrete2of5", ToughpadDecoderId.Discrete2of5);
			aDict.Add("dutchpost", ToughpadDecoderId.DutchPost);
			aDict.Add("ean128", ToughpadDecoderId.Ean128);
			aDict.Add("ean13", ToughpadDecoderId.Ean13);
			aDict.Add("ean13supplemental2", ToughpadDecoderId.Ean13Supplemental2);
			aDict.Add("ean13supplemental5", ToughpadDecoderId.Ean13Supplemental5);
			aDict.Add("ean8", ToughpadDecoderId.Ean8);
			aDict.Add("ean8supplemental2", ToughpadDecoderId.Ean8Supplemental2);
			aDict.Add("ean8supplemental5", ToughpadDecoderId.Ean8Supplemental5);
			// This key contains an underscore, so callers must pass "ean_upc" exactly; "eanupc"
			// would return Unknown.
			aDict.Add("ean_upc", ToughpadDecoderId.EanUpc);
			aDict.Add("gs1composite", ToughpadDecoderId.Gs1composite);
			aDict.Add("hanxin", ToughpadDecoderId.Hanxin);
			aDict.Add("iata2of5", ToughpadDecoderId.Iata2of5);
			aDict.Add("infomail", ToughpadDecoderId.Infomail);
			aDict.Add("intellegentmail", ToughpadDecoderId.IntellegentMail);
			aDict.Add("interleaved2of5", ToughpadDecoderId.Interleaved2of5);
			aDict.Add("isbt128", ToughpadDecoderId.Isbt128);
			aDict.Add("isbt123con", ToughpadDecoderId.Isbt128Con);
			aDict.Add("issnean", ToughpadDecoderId.IssnEan);
			aDict.Add("japanpost", ToughpadDecoderId.JapanPost);
			aDict.Add("koreanpost", ToughpadDecoderId.KoreanPost);
			aDict.Add("macromicropdf", ToughpadDecoderId.MacroMicroPdf);
			aDict.Add("macropdf", ToughpadDecoderId.MacroPdf);
			aDict.Add("matrix2of5", ToughpadDecoderId.Matrix2of5);
			aDict.Add("maxicode", ToughpadDecoderId.Maxicode);
			aDict.Add("micropdf", ToughpadDecoderId.MicroPdf);
			aDict.Add("micropdfcca", ToughpadDecoderId.MicroPdfCca);
			aDict.Add("microqrcode", ToughpadDecoderId.MicroQrcode);
			aDict.Add("msi", ToughpadDecoderId.Msi);
			aDict.Add("nw7", ToughpadDecoderId.Nw7);
			aDict.Add("pdf417", ToughpadDecoderId.Pdf417);
			aDict.Add("planet", ToughpadDecoderId.Planet);
			aDict.Add("plesseycode", ToughpadDecoderId.Plesseycode);
			aDict.Add("postnet", ToughpadDecoderId.Postnet);
			aDict.Add("qrcode", ToughpadDecoderId.Qrcode);
			aDict.Add("rss14", ToughpadDecoderId.Rss14);
			aDict.Add("rssexpanded", ToughpadDecoderId.Rssexpanded);
			aDict.Add("rsslimited", ToughpadDecoderId.Rsslimited);
			aDict.Add("scanlet", ToughpadDecoderId.Scanlet);
			aDict.Add("signaturecapture", ToughpadDecoderId.SignatureCapture);
			aDict.Add("swedenpost", ToughpadDecoderId.SwedenPost);
			aDict.Add("telepen", ToughpadDecoderId.Telepen);
			aDict.Add("tlc39", ToughpadDecoderId.Tlc39);
			aDict.Add("triopticcode39", ToughpadDecoderId.Triopticcode39);
			aDict.Add("ucccoupon", ToughpadDecoderId.UccCoupon);
			aDict.Add("ukpost", ToughpadDecoderId.UkPost);
			aDict.Add("upca", ToughpadDecoderId.Upca);
			aDict.Add("upcasupplemental2", ToughpadDecoderId.UpcaSupplemental2);
			aDict.Add("upcasupplemental5", ToughpadDecoderId.UpcaSupplemental5);
			aDict.Add("upcd", ToughpadDecoderId.Upcd);
			aDict.Add("upce0", ToughpadDecoderId.Upce0);
			aDict.Add("upce0supplemental2", ToughpadDecoderId.Upce0Supplemental2);
			aDict.Add("upceosupplemental5", ToughpadDecoderId.Upce0Supplemental5);
			aDict.Add("upce1", ToughpadDecoderId.Upce1);
			aDict.Add("upce1supplemental2", ToughpadDecoderId.Upce1Supplemental2);
			aDict.Add("upce1supplemental5", ToughpadDecoderId.Upce1Supplemental5);
			aDict.Add("usps4cb", ToughpadDecoderId.Usps4cb);
			// The table stored here holds 92 entries, one for each Add call above.
			dictionary = aDict;
		}

	}



}
