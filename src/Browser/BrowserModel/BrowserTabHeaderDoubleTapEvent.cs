/*
 * Plain event object, not derived from a message base, that holds the tab content whose header was
 * double-tapped.
 */
namespace Lanrabex.Browser.BrowserModel {
    public class BrowserTabHeaderDoubleTapEvent {

        public ITabContent TabContext {
            get;
            private set;
        }
        public BrowserTabHeaderDoubleTapEvent(ITabContent tabContext) {
            this.TabContext = tabContext;
        }
    }
}
