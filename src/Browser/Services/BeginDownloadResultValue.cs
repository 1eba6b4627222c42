/*
 * Outcome of starting a download: Success at zero, ToManyDownloadsInProgress when too many are
 * running, or UserCancelled. Each value carries a DescriptionAttribute message.
 */
using System.ComponentModel;
using System.Reflection;

namespace Lanrabex.Browser.Services
{
	[Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "renaming")]
	public enum BeginDownloadResultValue
	{
		[Description("The download was successful")]
		Success = 0,
		[Description("The download was not started because too many downloads were already in progress.")]
		ToManyDownloadsInProgress = 1,
		[Description("The download was cancelled by the user")]
		UserCancelled = 2
	}
}
