/*
 * Immutable message carrying which hardware button was pressed, its state and an optional
 * suggested action, which stays null when the caller omits it.
 */
namespace Lanrabex.Browser.Enterprise.HardwareButtonModel
{
	using Lanrabex.Browser.Analytics;

	internal class HardwareButtonPressedMessage
	{
		public HardwareButtonPressedMessage(string buttonId, ButtonState keyState, SuggestedAction? suggestedAction = null)
		{
			this.ButtonId = buttonId;
			this.State = keyState;
			this.SuggestedAction = suggestedAction;
		}

		public string ButtonId { get; }

		public ButtonState State { get; }

		public SuggestedAction? SuggestedAction { get; }
	}
}
