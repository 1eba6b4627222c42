/*
 * Opens a video URL externally, where format is optional and null by default.
 */
using Calcium.InversionOfControl;

namespace Lanrabex.Browser.Services
{
	public interface IExternalAppService
	{
        void OpenVideo(string url, string format = null);
	}
}
