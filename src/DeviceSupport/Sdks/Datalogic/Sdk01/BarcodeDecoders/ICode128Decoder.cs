/*
 * Code 128 settings with length limits: a nullable GS1-128 switch and a string GS1128UserId.
 */
using System.Reflection;

namespace Lanrabex.DeviceSupport.Sdks.Datalogic.Sdk01.BarcodeDecoders
{
	[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public interface ICode128Decoder : IBarcodeDecoderWithLength
	{
		bool? GS1128 { get; set; }
		string GS1128UserId { get; set; }
	}
}
