/*
 * Choices when tabs are exceeded, each with a DescriptionAttribute label; None is zero and so is
 * the default.
 */
using System;
using System.ComponentModel;
using System.Reflection;

namespace Lanrabex.Browser.Enterprise
{
	[Serializable]
	[Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "renaming")]
	public enum TabsExceededAction
	{
		[Description("Do nothing")]
		None,
		[Description("Open in the current tab")]
		OpenInCurrentTab
	}
}
