/*
 * Reports the operating system's memory status as Normal, Low or Critical, with each level
 * explained in its DescriptionAttribute.
 */
using System.ComponentModel;
using System.Reflection;

namespace Lanrabex.Browser.MemoryModel
{
	[Obfuscation(Feature = "renaming", Exclude = true)]
	enum MemoryStatus
    {
        /// <summary>
        /// Implicit values make Normal zero, so an unset status reads as Normal, while Low is 1 and
        /// Critical is 2.
        /// </summary>
        [Description("The operating system has enough free memory to support normal operation")]
        Normal,
        [Description("The operating system is running low on memory. Consider releasing references to objects")]
        Low,
        [Description("The operating system is running critically low on memory and you risk having the operating system terminate the process. You should release references to objects to avoid termination of the process.")]
        Critical
    }

	/// <summary>
	/// Only a getter is declared, so callers read the status but cannot set it.
	/// </summary>
	interface IMemoryUsageService
	{
		MemoryStatus MemoryStatus { get; }
	}
}
