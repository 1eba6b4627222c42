/*
 * Wraps a SwipeDirection payload and its sender as a message for the Calcium messenger.
 */
using Calcium.Messaging;
using Lanrabex.Browser.UI;

namespace Lanrabex.Browser.BrowserModel
{
    internal class BrowserDragEvent : MessageBase<SwipeDirection>
    {
        public BrowserDragEvent(object sender, SwipeDirection payload) : base(sender, payload)
        {
        }
    }
}
