// Stands in for the Calcium UI services' focus message: a view got the input focus.
using Android.Views;
using Calcium.Messaging;

namespace Calcium.UI.Services
{
	public class GotFocusMessage : MessageBase<View>
	{
		public GotFocusMessage(object sender, View focussedView) : base(sender, focussedView) { }
	}
}
