namespace Lanrabex.Browser.WebsiteSpecificCapabilities
{
	/// <summary>
	/// The service for the feedback site's pages.
	/// </summary>
	interface IUserVoiceService
	{
	}
}
