/*
 * Message that carries the swipe direction after a browser manipulation completes, sent through
 * Calcium messaging.
 */
using Calcium.Messaging;
using Lanrabex.Browser.UI;

namespace Lanrabex.Browser.BrowserModel {
	class BrowserManipulationCompletedEvent : MessageBase<SwipeDirection> {
		public BrowserManipulationCompletedEvent(object sender, SwipeDirection payload)
			: base(sender, payload) {
		}
	}
}
