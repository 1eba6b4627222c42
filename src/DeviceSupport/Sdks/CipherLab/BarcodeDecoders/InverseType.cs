using System.Reflection;

namespace Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders
{
	/// <summary>
	/// The Inverse1D option specifies the inverse decoding for 1D barcodes, QR and DataMatrix respectively.
	/// </summary>
	[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public enum InverseType
	{
		/// <summary>
		/// RegularOnly is 0, so an unset value decodes normal contrast barcodes only.
		/// </summary>
		RegularOnly = 0,
		InverseOnly = 1,
		AutoDetect = 2
	}
}
