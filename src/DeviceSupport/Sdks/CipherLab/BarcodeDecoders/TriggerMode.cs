using System.Reflection;

namespace Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders
{
	/// <summary>
	/// The trigger mode specifies the interface between the trigger switch and the scan function.
	/// </summary>
	[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public enum TriggerMode
	{
		/// <summary>
		/// LevelMode is 0 and is therefore the default trigger mode.
		/// </summary>
		LevelMode = 0,
		ContinuousMode = 1,
		PresentationMode = 2,
		AutoAimMode = 3
	}
}
