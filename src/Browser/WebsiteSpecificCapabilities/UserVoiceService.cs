/*
 * Provides IUserVoiceService through an empty class whose constructor does nothing.
 */
namespace Lanrabex.Browser.WebsiteSpecificCapabilities
{
    internal class UserVoiceService : IUserVoiceService
    {
        public UserVoiceService()
        {

        }
    }
}
