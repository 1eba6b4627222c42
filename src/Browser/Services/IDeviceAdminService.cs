/*
 * Checks for device admin status and asks for it through MakeDeviceAdmin.
 */
namespace Lanrabex.Browser.Services
{
	internal interface IDeviceAdminService
	{
		bool IsAdmin();
		void MakeDeviceAdmin();
	}
}
