using Calcium.Messaging;

namespace Lanrabex.Browser.ApplicationModel.ButtonSimulation
{
	/// <summary>
	/// Asks the app to act as if the button were pressed.
	/// </summary>
	public class ButtonSimulationMessage : MessageBase<KnownButton>
	{
		public KnownButton Button => Payload;

		public ButtonSimulationMessage(KnownButton button) : base(null, button)
		{
		}
	}
}
