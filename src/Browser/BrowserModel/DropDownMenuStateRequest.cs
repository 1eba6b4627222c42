/*
 * Cancellable message whose payload is a MenuState value, built on CancellableMessageBase.
 */
using Calcium.Messaging;

namespace Lanrabex.Browser.BrowserModel {
	public class DropDownMenuStateRequest : CancellableMessageBase<MenuState> {

		public DropDownMenuStateRequest(object sender, MenuState payload)
			: base(sender, payload) {
		}
	}
}
