using Lanrabex.ServiceModel;

namespace Lanrabex.Browser.Services
{
	interface IAppIconService : IService
	{
	}

	/// <summary>
	/// Registered and initialized at start; nothing calls into it.
	/// </summary>
	class AppIconService : ServiceBase, IAppIconService
	{
	}
}
