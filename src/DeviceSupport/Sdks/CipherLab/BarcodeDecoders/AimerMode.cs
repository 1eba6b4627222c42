using System.Reflection;

namespace Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders
{
	/// <summary>
	/// Defines the modes of operation of the green dot aimer. This applies to Datalogic handheld.
	/// </summary>
	[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public enum AimerMode
	{
		/// <summary>
		/// Datalogic aimer modes kept here with the CipherLab options; Typical is the zero default.
		/// </summary>
		Typical = 0,
		OnePullAimAndRead = 1,
		OnePullAimSecondPullRead = 2
	}
}
