/*
 * Exposes three static string values through read-only internal properties, each returning its own
 * backing field; callers can't assign them through these properties.
 */
namespace Lanrabex.Browser.BrowserModel
{
    partial class JSScripts
    {
        public static partial class Enterprise
        {
            internal static string Airlock { get { return airlock; } }
            internal static string CipherLab { get { return cipherlab; } }
            internal static string PageHost { get { return pagehost; } }
        }
    }
}
