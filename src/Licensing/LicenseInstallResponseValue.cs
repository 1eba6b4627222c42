/*
 * Replies to a license install attempt. Confirmed is zero, so it is the default value.
 */
using System.Reflection;

namespace Lanrabex.Licensing
{
    [Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
    public enum LicenseInstallResponseValue
    {
        Confirmed,
        UnknownSerial,
        ErrorOccurred
    }
}
