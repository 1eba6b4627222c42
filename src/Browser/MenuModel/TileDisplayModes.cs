/*
 * Flag set of tile display modes; for example, Reorder | Active gives 5, and Default is zero.
 */
using System;
using System.Reflection;

namespace Lanrabex.Browser.MenuModel {
    [Flags]
    [Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "renaming")]
    public enum TileDisplayModes {
        Default = 0x00000000,
        Reorder = 0x00000001,
        Inactive = 0x00000002,
		Active = 0x00000004
    }
}
