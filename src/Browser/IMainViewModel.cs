/*
 * Message types passed through the messenger about reading, tab closing and the address bar. The
 * reading messages carry no data, so their type alone is the signal. The tab messages carry the
 * tab as their payload, and the two request types also keep their arguments in named properties.
 */
using Calcium.Messaging;
using Lanrabex.Browser.BrowserModel;

namespace Lanrabex.Browser
{
    public class StopReadingMessage
    {


    }

    public class StoppedReadingMessage
    {
    }

    /// <summary>
    /// Unlike TabClosingMessage, this derives from the non-cancellable base, so receivers learn
    /// that the tab is closing but cannot stop it.
    /// </summary>
    public class TabClosingUncancellableMessage : MessageBase<ITabContent>
    {
        public TabClosingUncancellableMessage(object sender, ITabContent payload)
            : base(sender, payload)
        {

        }
    }

    public class TabClosedMessage : MessageBase<ITabContent>
    {
        public TabClosedMessage(object sender, ITabContent payload)
            : base(sender, payload)
        {
        }
    }

    public class TabClosingMessage : CancellableMessageBase<ITabContent>
    {
        public TabClosingMessage(object sender, ITabContent recipient)
            : base(sender, recipient)
        {
        }
    }

    class SetAddressBarContentRequest : CancellableMessageBase<string>
    {
        public SetAddressBarContentRequest(object sender, string text, bool openAddressBar)
            : base(sender, text)
        {
            Text = text;
            OpenAddressBar = openAddressBar;
        }

        public string Text { get; private set; }

        public bool OpenAddressBar { get; private set; }
    }

    class SetAddressBarStateRequest : CancellableMessageBase<bool>
    {
        public SetAddressBarStateRequest(object sender, bool open)
            : base(sender, open)
        {
            Open = open;
        }

        public bool Open { get; private set; }
    }
}
