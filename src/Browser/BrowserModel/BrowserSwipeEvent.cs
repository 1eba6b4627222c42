/*
 * Calcium message that carries a SwipeDirection payload for a swipe over the browser.
 */
using Calcium.Messaging;
using Lanrabex.Browser.UI;

namespace Lanrabex.Browser.BrowserModel {

	class BrowserSwipeEvent : MessageBase<SwipeDirection> {

		public BrowserSwipeEvent(object sender, SwipeDirection payload)
			: base(sender, payload) {
		}
	}
}
