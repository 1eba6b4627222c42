/*
 * Search data sources as the single bits 1, 2, 4 and 8, with Unknown at zero.
 */
using System.Reflection;

namespace Lanrabex.Browser.Search {
    [Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "renaming")]
    public enum DataSourceType {
        Unknown = 0x00000000,
        History = 0x00000001,
        Favourite = 0x00000002,
        PopularPage = 0x00000004,
        SearchEngine = 0x00000008
    }
}
