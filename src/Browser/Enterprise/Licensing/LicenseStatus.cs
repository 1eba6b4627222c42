/*
 * Two license states, where Unlicensed is zero and so is the default value.
 */
namespace Lanrabex.Browser.Enterprise.Licensing
{
	public enum LicenseStatus
	{
		Unlicensed = 0,
		Licensed = 1,
	}
}
