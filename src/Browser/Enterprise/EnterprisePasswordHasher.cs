/*
 * Provides GenerateConfig, which always returns null.
 */
namespace Lanrabex.Browser.Enterprise
{
    internal class EnterprisePasswordHasher
    {
        internal string GenerateConfig()
        {
            return null;
        }
    }
}
