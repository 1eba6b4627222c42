using Lanrabex.ServiceModel;

namespace Lanrabex.Browser.Services
{
	/// <summary>
	/// Registered and initialized with the other services at start; nothing calls into it.
	/// </summary>
	class BrowserDeactivationService : ServiceBase
	{
	}
}
