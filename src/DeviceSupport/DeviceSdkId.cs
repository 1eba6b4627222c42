/*
 * Lists the vendor scanner SDKs a device can be matched to, with explicit values. Unknown is zero,
 * so default(DeviceSdkId) is Unknown.
 */
using System.Reflection;
using Lanrabex.DeviceSupport.BarcodeModel;

namespace Lanrabex.DeviceSupport
{
	[Obfuscation(Exclude = true, ApplyToMembers = true, Feature = "renaming")]	// Maintain names with Guardsquare.
	public enum DeviceSdkId
	{
		Unknown   =  0,
		Bluebird  = 10,
		Datalogic = 20,
		Emdk      = 30,
		Gigabyte  = 40,
		Honeywell = 50,
		Toughpad  = 60,
		CipherLab = 70,
		Urovo     = 80
	}
}
