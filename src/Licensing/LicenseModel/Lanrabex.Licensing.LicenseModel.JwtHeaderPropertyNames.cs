/*
 * Names the JWT header keys. ParseToken reads deserializeToType to choose the payload class.
 */
namespace Lanrabex.Licensing.LicenseModel
{
    public class JwtHeaderPropertyNames
    {

        public static readonly string FormatVersion = "formatVersion";

        public static readonly string DeserializeToType = "deserializeToType";
    }
}
