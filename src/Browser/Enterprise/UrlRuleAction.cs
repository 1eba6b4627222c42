/*
 * URL rule outcomes in a file-scoped namespace, where Allow is zero and the default.
 */
using System.Reflection;

namespace Lanrabex.Browser.Enterprise;

[Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "renaming")]
public enum UrlRuleAction
{
    Allow = 0,
    Deny = 1
}
