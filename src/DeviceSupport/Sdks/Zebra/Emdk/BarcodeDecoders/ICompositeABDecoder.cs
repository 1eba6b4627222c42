/*
 * Composite AB settings on the base IBarcodeDecoder: a single nullable UCC link mode, stored as 0
 * to 2.
 */
using Lanrabex.DeviceSupport.BarcodeModel;
using System.Reflection;

namespace Lanrabex.DeviceSupport.Sdks.Zebra.Emdk.BarcodeDecoders
{
	[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public interface ICompositeABDecoder : IBarcodeDecoder
	{
		UccLinkMode? UccLinkMode { get; set; }
	}
}
