/*
 * Bookmark sort fields, where Date is zero and so is the default, and None is 3.
 */
using System;
using System.Reflection;

namespace Lanrabex.Browser.Views {
    [Serializable]
    [Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "renaming")]
    public enum SortableBookmarkField {
        Date = 0x00000000,
        Title = 0x00000001,
        Url = 0x00000002,
        None = 0x00000003
    }
}
