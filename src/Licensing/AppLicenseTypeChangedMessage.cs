/*
 * A messenger message whose payload is an AppLicenseType, sent together with the object that
 * raised it.
 */
using Calcium.Messaging;
using Lanrabex.Licensing;

namespace Lanrabex.Licensing
{
    public class AppLicenseTypeChangedMessage : MessageBase<AppLicenseType>
    {
        public AppLicenseTypeChangedMessage(object sender, AppLicenseType payload)
            : base(sender, payload)
        {
        }
    }
}
