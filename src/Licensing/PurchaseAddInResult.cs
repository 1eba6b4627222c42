/*
 * Outcomes of an add-in purchase. Success is zero, so an unassigned value reads as Success.
 */
using System.Reflection;

namespace Lanrabex.Licensing
{
    [Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
    public enum PurchaseAddInResult
	{
		Success = 0x00,
		Cancelled = 0x01,
		Failed = 0x02,
		UnableToRetrieveListing = 0x03,
		NoSuchProduct = 0x04,
		ListingInvalid = 0x05,
		AlreadyOwned = 0x06,
	}
}
