using System.Reflection;

namespace Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders
{
	/// <summary>
	/// Defines characters for identification of symbologies; these are prefixed to data when it is transmitted to host. Has 2 options: AIM Char i.e. ISO/IEC 15424 code and ASCII SOH character.
	/// </summary>
	[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public enum TransmitCodeIdType
	{
		/// <summary>
		/// None is 0, so no identifier prefix is sent by default.
		/// </summary>
		None = 0,
		AimCodeId = 1,
	}
}
