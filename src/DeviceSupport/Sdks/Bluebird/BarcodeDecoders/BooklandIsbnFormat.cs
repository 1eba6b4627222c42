/*
 * Chooses whether Bookland barcodes are reported in ISBN-10 or ISBN-13 form.
 */
using System.Reflection;

namespace Lanrabex.DeviceSupport.Sdks.Bluebird.BarcodeDecoders
{
    [Obfuscation(Exclude = true, ApplyToMembers = true, Feature = "renaming")]	// Maintain names with Guardsquare.
    public enum BooklandIsbnFormat
	{
		BooklandIsbn10,
		BooklandIsbn13
	}
}
