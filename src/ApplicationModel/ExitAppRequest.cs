using Calcium.Messaging;

namespace Lanrabex.ApplicationModel
{
	/// <summary>
	/// Asks the app to exit, first telling the user unless ShowNotification is false, and first
	/// launching StartAppPackage when one is named.
	/// </summary>
	public class ExitAppRequest : MessageBase<bool?>
	{
		public bool? ShowNotification => Payload;

		public string StartAppPackage { get; set; }

		public ExitAppRequest(bool? showNotification = null) : base(null, showNotification)
		{
		}
	}
}
