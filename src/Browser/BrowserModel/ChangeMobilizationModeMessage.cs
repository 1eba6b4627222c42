/*
 * Message addressed to one known BrowserViewModel recipient, carrying a MobilizerMode that is set
 * in the constructor and cannot be changed afterwards.
 */
using Lanrabex.Browser.ApplicationModel;

namespace Lanrabex.Browser.BrowserModel {
    public class ChangeMobilizationModeMessage : KnownRecipientMessage<BrowserViewModel> {

        public MobilizerMode MobilizerMode {
            get;
            private set;
        }

        public ChangeMobilizationModeMessage(BrowserViewModel recipient, MobilizerMode mobilizerMode) : base(recipient) {
            this.MobilizerMode = mobilizerMode;
        }
    }
}
