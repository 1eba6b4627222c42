using Calcium.Messaging;

namespace Lanrabex.ApplicationModel
{
	/// <summary>
	/// The running application: how it was launched, and exiting or restarting it.
	/// </summary>
	public interface IApp
	{
		LaunchMode LaunchMode { get; }
		LaunchReason LaunchReason { get; }
		void Exit();
		void Restart();
	}

	/// <summary>
	/// Whether the app started afresh or came back after being ended in the background.
	/// </summary>
	public enum LaunchMode
	{
		Launching,
		Tombstoned
	}

	/// <summary>
	/// Why the app was started.
	/// </summary>
	public enum LaunchReason
	{
		Normal
	}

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
