/*
 * Message whose payload is the navigating browser view model; it also carries the target Uri,
 * which is set once in the constructor and read-only afterwards.
 */
using System;

namespace Lanrabex.Browser.BrowserModel {
    public class BrowserNavigatingMessage : Calcium.Messaging.MessageBase<BrowserViewModel> {

        public Uri Uri {
            get;
            private set;
        }

        public BrowserNavigatingMessage(object sender, BrowserViewModel payload, Uri uri) : base(sender, payload) {
            this.Uri = uri;
        }

    }
}
