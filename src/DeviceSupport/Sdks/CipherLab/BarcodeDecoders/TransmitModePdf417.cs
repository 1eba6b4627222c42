/*
 * Three PDF417 transmit modes, stored as 0 to 2: pass all symbols through, buffer all symbols, or
 * transmit any symbol in the set.
 */
using System.Reflection;

namespace Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders
{
	[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public enum TransmitModePdf417
	{
		PassThroughAllSymbols = 0,
		BufferAllSymbols = 1,
		TransmitAnySymbolInSet = 2
	}
}
