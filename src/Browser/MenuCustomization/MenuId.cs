/*
 * Menu surfaces with values 0, 1, 2 and 4, where the non-zero values are single bits although the
 * enum carries no Flags attribute.
 */
using System;
using System.Reflection;

namespace Lanrabex.Browser.MenuCustomization {
    [Serializable]
    [Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "renaming")]
    public enum MenuId {
        Unknown = 0x00000000,
        MainApplicationBarToolbar = 0x00000001,
        MainApplicationBarMenu = 0x00000002,
        TabDropDownMenu = 0x00000004
    }
}
