/*
 * Decides whether a CipherLab decoder can read a given barcode symbology on a given scanner engine
 * type, using one static deny-list keyed by symbology. Each entry names the reader types that
 * cannot decode that symbology. Callers ask through a single static lookup: a symbology with no
 * entry counts as available on every reader, and one with an entry counts as available on every
 * reader except those listed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Lanrabex.DeviceSupport.Sdks.CipherLab {
	using cipher = Com.Cipherlab.Barcode.Decoder;

	/// <summary>
	/// Stateless helper with nothing to construct or initialise; all data is built once when the
	/// type is first used, so any thread can call the lookup without setup.
	/// </summary>
	internal class FeatureAvailability {

		/// <summary>
		/// Map from symbology to the readers that cannot decode it. It is a deny-list: leaving a
		/// symbology out makes it available on all readers. An empty set would do the same. The
		/// collection initializer calls Add, so a repeated symbology key throws during type
		/// initialization and the class becomes unusable. A repeated reader inside one set is
		/// silently ignored by HashSet. Nothing in this class changes the map after it is built.
		/// </summary>
		static readonly Dictionary<cipher.SymbologyType, HashSet<cipher.BcReaderType>> unsupportedDevices = new Dictionary<cipher.SymbologyType, HashSet<cipher.BcReaderType>> {
			{ cipher.SymbologyType.AustralianPostal,  new HashSet<cipher.BcReaderType> { cipher.BcReaderType.Cl1dSm1, cipher.BcReaderType.Cl2dSm2, cipher.BcReaderType.Moto1DSE955, cipher.BcReaderType.Moto1DSE1524, cipher.BcReaderType.Moto1DSE965E } },
			{ cipher.SymbologyType.Aztec,  new HashSet<cipher.BcReaderType> { cipher.BcReaderType.Cl1dSm1, cipher.BcReaderType.Moto1DSE955, cipher.BcReaderType.Moto1DSE1524, cipher.BcReaderType.Moto1DSE965E } },
			{ cipher.SymbologyType.Code11,  new HashSet<cipher.BcReaderType> { cipher.BcReaderType.Cl1dSm1, cipher.BcReaderType.Moto1DSE1524 } },
			{ cipher.SymbologyType.Composite,  new HashSet<cipher.BcReaderType> { cipher.BcReaderType.Cl1dSm1, cipher.BcReaderType.Moto1DSE955, cipher.BcReaderType.Moto1DSE1524, cipher.BcReaderType.Moto1DSE965E} },
			{ cipher.SymbologyType.Chinese2Of5,  new HashSet<cipher.BcReaderType> { cipher.BcReaderType.Cl1dSm1, cipher.BcReaderType.Cl2dSm2, cipher.BcReaderType.Moto1DSE1524, cipher.BcReaderType.Intermec2DEX25 } },
			{ cipher.SymbologyType.DataMatrix,  new HashSet<cipher.BcReaderType> { cipher.BcReaderType.Cl1dSm1, cipher.BcReaderType.Moto1DSE955, cipher.BcReaderType.Moto1DSE1524, cipher.BcReaderType.Moto1DSE965E } },
			{ cipher.SymbologyType.DutchPostal,  new HashSet<cipher.BcReaderType> { cipher.BcReaderType.Cl1dSm1, cipher.BcReaderType.Cl2dSm2, cipher.BcReaderType.Moto1DSE955, cipher.BcReaderType.Moto1DSE1524, cipher.BcReaderType.Moto1DSE965E } },
			{ cipher.SymbologyType.JapanPostal,  new HashSet<cipher.BcReaderType> { cipher.BcReaderType.Cl1dSm1, cipher.BcReaderType.Cl2dSm2, cipher.BcReaderType.Moto1DSE955, cipher.BcReaderType.Moto1DSE1524, cipher.BcReaderType.Moto1DSE965E } },
			{ cipher.SymbologyType.Korean3Of5,  new HashSet<cipher.BcReaderType> { cipher.BcReaderType.Cl1dSm1, cipher.BcReaderType.Cl2dSm2, cipher.BcReaderType.Moto1DSE955, cipher.BcReaderType.Moto1DSE1524, cipher.BcReaderType.Intermec2DEX25, cipher.BcReaderType.Moto1DSE965E } },
			{ cipher.SymbologyType.Matrix2Of5,  new HashSet<cipher.BcReaderType> { cipher.BcReaderType.Moto1DSE955, cipher.BcReaderType.Moto1DSE1524, cipher.BcReaderType.Moto1DSE965E } },
			{ cipher.SymbologyType.MaxiCode,  new HashSet<cipher.BcReaderType> { cipher.BcReaderType.Cl1dSm1, cipher.BcReaderType.Moto1DSE955, cipher.BcReaderType.Moto1DSE1524, cipher.BcReaderType.Moto1DSE965E } },
			{ cipher.SymbologyType.MicroPDF417,  new HashSet<cipher.BcReaderType> { cipher.BcReaderType.Cl1dSm1, cipher.BcReaderType.Moto1DSE955, cipher.BcReaderType.Moto1DSE1524, cipher.BcReaderType.Moto1DSE965E } },
			{ cipher.SymbologyType.MicroQR,  new HashSet<cipher.BcReaderType> { cipher.BcReaderType.Cl1dSm1, cipher.BcReaderType.Moto1DSE955, cipher.BcReaderType.Moto1DSE1524, cipher.BcReaderType.Intermec2DEX25, cipher.BcReaderType.Moto1DSE965E } },
			{ cipher.SymbologyType.Pdf417,  new HashSet<cipher.BcReaderType> { cipher.BcReaderType.Cl1dSm1, cipher.BcReaderType.Moto1DSE955, cipher.BcReaderType.Moto1DSE1524, cipher.BcReaderType.Moto1DSE965E } },
			{ cipher.SymbologyType.Plessey,  new HashSet<cipher.BcReaderType> { cipher.BcReaderType.Cl1dSm1, cipher.BcReaderType.Moto1DSE955, cipher.BcReaderType.Moto1DSE1524, cipher.BcReaderType.Moto2D4500, cipher.BcReaderType.Pl3307Se4750, cipher.BcReaderType.Se4750mr2d, cipher.BcReaderType.Se4750sr2d, cipher.BcReaderType.Se4850er2d, cipher.BcReaderType.Moto1DSE965E, cipher.BcReaderType.Se47702d, cipher.BcReaderType.Sm4Sdc2d } },
			{ cipher.SymbologyType.QRCode,  new HashSet<cipher.BcReaderType> { cipher.BcReaderType.Cl1dSm1, cipher.BcReaderType.Moto1DSE955, cipher.BcReaderType.Moto1DSE1524, cipher.BcReaderType.Moto1DSE965E } },
			{ cipher.SymbologyType.Telepen,  new HashSet<cipher.BcReaderType> { cipher.BcReaderType.Cl1dSm1, cipher.BcReaderType.Moto1DSE955, cipher.BcReaderType.Moto1DSE1524, cipher.BcReaderType.Moto2D4500, cipher.BcReaderType.Pl3307Se4750, cipher.BcReaderType.Se4750mr2d, cipher.BcReaderType.Se4750sr2d, cipher.BcReaderType.Se4850er2d, cipher.BcReaderType.Moto1DSE965E, cipher.BcReaderType.Se47702d, cipher.BcReaderType.Sm4Sdc2d } },
			{ cipher.SymbologyType.TriopticCode39,  new HashSet<cipher.BcReaderType> { cipher.BcReaderType.Cl1dSm1, cipher.BcReaderType.Cl2dSm2 } },
			{ cipher.SymbologyType.UccCoupon,  new HashSet<cipher.BcReaderType> { cipher.BcReaderType.Cl1dSm1, cipher.BcReaderType.Cl2dSm2, cipher.BcReaderType.Intermec2DEX25 } },
			{ cipher.SymbologyType.UKPostal,  new HashSet<cipher.BcReaderType> { cipher.BcReaderType.Cl1dSm1, cipher.BcReaderType.Cl2dSm2, cipher.BcReaderType.Moto1DSE955, cipher.BcReaderType.Moto1DSE1524, cipher.BcReaderType.Intermec2DEX25, cipher.BcReaderType.Moto1DSE965E } },
			{ cipher.SymbologyType.UpcE1,  new HashSet<cipher.BcReaderType> { cipher.BcReaderType.Cl2dSm2 } },
			{ cipher.SymbologyType.USPostal,  new HashSet<cipher.BcReaderType> { cipher.BcReaderType.Cl1dSm1, cipher.BcReaderType.Cl2dSm2, cipher.BcReaderType.Moto1DSE955, cipher.BcReaderType.Moto1DSE1524, cipher.BcReaderType.Moto1DSE965E } },
			{ cipher.SymbologyType.USPSPostal,  new HashSet<cipher.BcReaderType> { cipher.BcReaderType.Cl1dSm1, cipher.BcReaderType.Cl2dSm2, cipher.BcReaderType.Moto1DSE955, cipher.BcReaderType.Moto1DSE1524, cipher.BcReaderType.Intermec2DEX25, cipher.BcReaderType.Moto1DSE965E } },
			{ cipher.SymbologyType.UPUFICSPostal, new HashSet<cipher.BcReaderType> { cipher.BcReaderType.Cl1dSm1, cipher.BcReaderType.Cl2dSm2, cipher.BcReaderType.Moto1DSE955, cipher.BcReaderType.Moto1DSE1524, cipher.BcReaderType.Intermec2DEX25, cipher.BcReaderType.Moto1DSE965E } }
		};

		/// <summary>
		/// Answers with at most one dictionary lookup and one set lookup, both hash-based, so the
		/// cost does not grow with the size of the table.
		/// </summary>
		internal static bool IsDecoderAvailable(cipher.SymbologyType id, cipher.BcReaderType readerType) {
			
			// A hit means this symbology has restrictions. Only then does the reader type need
			// checking.
			if (unsupportedDevices.TryGetValue(id, out HashSet<cipher.BcReaderType> devList)) {
				// The result is the inverse of membership. For example, Code11 on Cl1dSm1 finds
				// Cl1dSm1 in the set and returns false. Code11 on Cl2dSm2 misses and returns true.
				// Matrix2Of5 on Cl1dSm1 also returns true, because its set lists only the three
				// Moto readers.
				return !devList.Contains(readerType);
			}

			// Reached for any symbology absent from the map, whatever the reader type, so new
			// symbologies default to available until an entry is added.
			return true;
		}
	}
}
