/*
 * Numbers the Datalogic decoders, with Unknown as 0. Every later member takes an implicit value
 * one above the member before it, so inserting or reordering a member renumbers every member after
 * it.
 */
using System;
using System.Reflection;
namespace Lanrabex.DeviceSupport.Sdks.Datalogic.Sdk01
{
	/// <summary>
	/// Identifies all Datalogic decoders as defined in the Datalogic SDK 1 documentation.
	/// </summary>
	[Serializable]
	[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public enum DatalogicDecoderId
	{
		Unknown = 0,
		/// <summary>
		/// Aztec is 1 and the count rises by one per member: Ean13 is 10, Msi is 27 and UpceAddon5
		/// is 43.
		/// </summary>
		Aztec,
		Codabar,
		Code128,
		Code32,
		Code39,
		Code39Fullascii,
		Code93,
		DataMatrix,
		Discrete2Of5,
		Ean13,
		Ean13Addon2,
		Ean13Addon5,
		Ean13Isbn,
		Ean13Issn,
		Ean8,
		Ean8Addon2,
		Ean8Addon5,
		GS1128,
		GS114,
		GS1Expanded,
		GS1Limited,
		Interleaved25,
		Matrix25,
		MaxiCode,
		MicroPdf417,
		MicroQR,
		Msi,
		Pdf417,
		Postal4State,
		PostalAustralian,
		PostalJapan,
		PostalKix,
		PostalPlanet,
		PostalPostnet,
		PostalRoyalmail,
		QRCode,
		Trioptic,
		Upca,
		UpcaAddon2,
		UpcaAddon5,
		Upce,
		UpceAddon2,
		UpceAddon5,
	}
}
