namespace Lanrabex.Cloud
{
	/// <summary>
	/// The cloud's reply to a device update notification.
	/// </summary>
	public class DeviceUpdateResponse
	{
	}
}
