/*
 * Declares an internal class that has no members, so it carries no state or behavior.
 */
namespace Lanrabex.Browser.BrowserModel
{
    class LanguageIdentifierTool
    {
    }
}
