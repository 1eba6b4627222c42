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
}
