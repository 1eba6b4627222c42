/*
 * Moments at which a script can run, numbered 0 to 3; PageLoad is zero and so is the default
 * value.
 */
using System;
using System.Reflection;

namespace Lanrabex.Browser.Enterprise
{
	[Serializable]
	[Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "renaming")]
	public enum ScriptExecutionEvent
	{
		PageLoad = 0x00000000,
		BeforeBarcodeWedgeInsert = 0x00000001,
		BarcodePostScan = 0x00000002,
        AppendToBody = 0x00000003
	}
}
