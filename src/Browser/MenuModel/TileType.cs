/*
 * Kinds of tile numbered 0 to 3, where Page is zero, so default(TileType) is Page.
 */
using System;
using System.Reflection;

namespace Lanrabex.Browser.MenuModel {
    [Serializable]
    [Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "renaming")]
    public enum TileType {
        Page = 0x00000000,
        LocalApplication = 0x00000001,
        RemoteApplication = 0x00000002,
		Folder = 0x00000003
    }
}
