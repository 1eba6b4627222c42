/*
 * Declares the Trioptic 39 decoder settings on the shared decoder and XML-convertible contracts,
 * adding one nullable redundancy flag.
 */
using System;

namespace Lanrabex.DeviceSupport.Sdks.Zebra.Emdk.BarcodeDecoders
{
	[System.Reflection.Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public interface ITrioptic39Decoder : Lanrabex.DeviceSupport.BarcodeModel.IBarcodeDecoder, Calcium.IO.IXmlConvertible
	{
		Nullable<bool> Redundancy { get; set; }
	}
}
