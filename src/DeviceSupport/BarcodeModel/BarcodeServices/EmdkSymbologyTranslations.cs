/*
 * Translates the label types reported by the EMDK barcode scanner into the program's own
 * BarcodeSymbologyId values through one fixed lookup table. The table is built once, when the
 * class is first used, and GetSymbology only reads it, so the result depends on nothing but the
 * incoming value. Any label type without an entry comes back as Unknown, and so does Undefined.
 */
using System.Collections.Generic;
using Lanrabex.Browser.Enterprise;
using Symbol.XamarinEMDK.Barcode;

namespace Lanrabex.DeviceSupport.BarcodeModel.BarcodeServices
{
    /// <summary>
    /// All members are static, so the lookup is reached through the class name.
    /// </summary>
    internal class EmdkSymbologyTranslations
    {
		/// <summary>
		/// Keyed by the EMDK label type, with one entry per matching program symbology. The names
		/// on the two sides sometimes differ: Chinese2of5 becomes Ci2of5, Matrix2of5 becomes M2of5,
		/// Mailmark becomes UkMailmark and Ocr becomes OcrA. The collection initializer calls Add
		/// for each pair, so listing a key twice throws when the static field is initialized, and
		/// the whole type then fails to load. Check for an existing key before adding a row.
		/// </summary>
		private static readonly Dictionary<ScanDataCollection.LabelType, BarcodeSymbologyId> dictionary = new()
		{
			{ ScanDataCollection.LabelType.Auspostal,        BarcodeSymbologyId.AusPostal       },
			{ ScanDataCollection.LabelType.Aztec,            BarcodeSymbologyId.Aztec           },
			{ ScanDataCollection.LabelType.Bookland,         BarcodeSymbologyId.Bookland        },
			{ ScanDataCollection.LabelType.Canpostal,        BarcodeSymbologyId.CanadaPostal    },
			{ ScanDataCollection.LabelType.Chinese2of5,      BarcodeSymbologyId.Ci2of5          },
			{ ScanDataCollection.LabelType.Codabar,          BarcodeSymbologyId.Codabar         },
			{ ScanDataCollection.LabelType.Code11,           BarcodeSymbologyId.Code11          },
			{ ScanDataCollection.LabelType.Code128,          BarcodeSymbologyId.Code128         },
			{ ScanDataCollection.LabelType.Code32,           BarcodeSymbologyId.Code32          },
			{ ScanDataCollection.LabelType.Code39,           BarcodeSymbologyId.Code39          },
			{ ScanDataCollection.LabelType.Code93,           BarcodeSymbologyId.Code93          },
			{ ScanDataCollection.LabelType.CompositeAb,      BarcodeSymbologyId.CcAb            },
			{ ScanDataCollection.LabelType.CompositeC,       BarcodeSymbologyId.CcC             },
			{ ScanDataCollection.LabelType.Coupon,           BarcodeSymbologyId.Coupon          },
			{ ScanDataCollection.LabelType.D2of5,            BarcodeSymbologyId.D2of5           },
			{ ScanDataCollection.LabelType.DatabarCoupon,    BarcodeSymbologyId.DatabarCoupon   },
			{ ScanDataCollection.LabelType.Datamatrix,       BarcodeSymbologyId.DataMatrix      },
			{ ScanDataCollection.LabelType.Dutchpostal,      BarcodeSymbologyId.DutchPostal     },
			{ ScanDataCollection.LabelType.Ean128,           BarcodeSymbologyId.Ean128          },
			{ ScanDataCollection.LabelType.Ean13,            BarcodeSymbologyId.Ean13           },
			{ ScanDataCollection.LabelType.Ean8,             BarcodeSymbologyId.Ean8            },
			{ ScanDataCollection.LabelType.Gs1Databar,       BarcodeSymbologyId.Databar         },
			{ ScanDataCollection.LabelType.Gs1DatabarExp,    BarcodeSymbologyId.DatabarExpanded },
			{ ScanDataCollection.LabelType.Gs1DatabarLim,    BarcodeSymbologyId.DatabarLimited  },
			{ ScanDataCollection.LabelType.Hanxin,           BarcodeSymbologyId.HanXin          },
			{ ScanDataCollection.LabelType.I2of5,            BarcodeSymbologyId.I2of5           },
			{ ScanDataCollection.LabelType.Iata2of5,         BarcodeSymbologyId.Iata2of5        },
			{ ScanDataCollection.LabelType.Isbt128,          BarcodeSymbologyId.Isb128          },
			{ ScanDataCollection.LabelType.Jappostal,        BarcodeSymbologyId.JapanPostal     },
			{ ScanDataCollection.LabelType.Korean3of5,       BarcodeSymbologyId.Korean3of5      },
			{ ScanDataCollection.LabelType.Msi,              BarcodeSymbologyId.Msi             },
			{ ScanDataCollection.LabelType.Mailmark,         BarcodeSymbologyId.UkMailmark      },
			{ ScanDataCollection.LabelType.Matrix2of5,       BarcodeSymbologyId.M2of5           },
			{ ScanDataCollection.LabelType.Maxicode,         BarcodeSymbologyId.MaxiCode        },
			{ ScanDataCollection.LabelType.Micropdf,         BarcodeSymbologyId.MicroPdf417     },
			{ ScanDataCollection.LabelType.Microqr,          BarcodeSymbologyId.MicroQr         },
			{ ScanDataCollection.LabelType.Ocr,              BarcodeSymbologyId.OcrA            },
			{ ScanDataCollection.LabelType.Pdf417,           BarcodeSymbologyId.Pdf417          },
			{ ScanDataCollection.LabelType.Qrcode,           BarcodeSymbologyId.QrCode          },
			{ ScanDataCollection.LabelType.Signature,        BarcodeSymbologyId.Signature       },
			{ ScanDataCollection.LabelType.Trioptic39,       BarcodeSymbologyId.TriOptic39      },
			{ ScanDataCollection.LabelType.Tlc39,            BarcodeSymbologyId.Tlc39           },
			{ ScanDataCollection.LabelType.Upca,             BarcodeSymbologyId.Upca            },
			{ ScanDataCollection.LabelType.Ukpostal,         BarcodeSymbologyId.UkPostal        },
			{ ScanDataCollection.LabelType.Undefined,        BarcodeSymbologyId.Unknown         },
			{ ScanDataCollection.LabelType.Upce0,            BarcodeSymbologyId.Upce0           },
			{ ScanDataCollection.LabelType.Upce1,            BarcodeSymbologyId.Upce1           },
			{ ScanDataCollection.LabelType.Us4state,         BarcodeSymbologyId.Us4state        },
			{ ScanDataCollection.LabelType.Us4stateFics,     BarcodeSymbologyId.Fics4State      },
			{ ScanDataCollection.LabelType.Usplanet,         BarcodeSymbologyId.UsPlanet        },
			{ ScanDataCollection.LabelType.Uspostnet,        BarcodeSymbologyId.UsPostnet       },
		};

        /// <summary>
        /// Returns the program symbology for one EMDK label type and never throws on unmapped
        /// values. For example, Gs1DatabarExp yields DatabarExpanded and Upce1 yields Upce1, while
        /// a label type with no row in the table yields Unknown.
        /// </summary>
        public static BarcodeSymbologyId GetSymbology(ScanDataCollection.LabelType datalogicBarcodeId)
        {
			// TryGetValue avoids the KeyNotFoundException that an indexer lookup would raise.
			// Undefined is itself mapped to Unknown, so the result cannot tell a caller whether a
			// type was undefined or simply has no row.
			return dictionary.TryGetValue(datalogicBarcodeId, out var result) ? result : BarcodeSymbologyId.Unknown;
        }
    }
}
