/*
 * Special keys for a post-scan action, numbered 0 to 8 with DescriptionAttribute labels: Shift,
 * Control and Alt first, then Enter, Tab and the four arrows. The values form a sequence, not
 * bits, so combining them with OR gives another member; for example, Shift | Control yields 1,
 * which is Control.
 */
using System;
using System.ComponentModel;
using System.Reflection;

namespace Lanrabex.Browser.Views {
	[Serializable]
	[Obfuscation(ApplyToMembers=true, Exclude=true, Feature="renaming")]
	public enum PostScanActionSpecialKey {
		[Description("Shift key")]
		Shift = 0x00000000,
		[Description("Control key")]
		Control = 0x00000001,
		[Description("Alternate key")]
		Alt = 0x00000002,
		[Description("Enter key")]
		Enter = 0x00000003,
		[Description("Tab key")]
		Tab = 0x00000004,
		[Description("Up arrow key")]
		ArrowUp = 0x00000005,
		[Description("Left arrow key")]
		ArrowLeft = 0x00000006,
		[Description("Right arrow key")]
		ArrowRight = 0x00000007,
		[Description("Down arrow key")]
		ArrowDown = 0x00000008
	}
}
