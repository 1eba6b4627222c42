/*
 * Declares part of the browser view model: its base class, the tab content and XML conversion
 * contracts, and the many message types it subscribes to. It also adds two private helpers. One is
 * an enum that names where a URL preference is kept, and the other is a set of string constants
 * for XML names.
 */
#region using
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Webkit;
using Calcium;
using Calcium.Messaging;
using Calcium.Networking;
using Calcium.UI.Data;
using Lanrabex.Browser.ApplicationModel;
using Lanrabex.Browser.Resources;
using Lanrabex.Browser.Services;
using Lanrabex.Browser.Theming;
using Calcium.IO;
using Android.Runtime;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using Java.Lang;
#endregion

namespace Lanrabex.Browser.BrowserModel
{
    public partial class BrowserViewModel : CustomViewModel, ITabContent, IMessageSubscriber<ViewVisibilityChangedMessage>, IMessageSubscriber<ReadPageMessage>, IMessageSubscriber<StopReadingMessage>, IMessageSubscriber<TabClosingMessage>, IMessageSubscriber<TabClosedMessage>, IMessageSubscriber<NetworkAvailabilityChangedMessage>, IMessageSubscriber<ChangeMobilizationModeMessage>, IMessageSubscriber<HistoryDeletedMessage>, IMessageSubscriber<MainViewFullScreenMessage>, IMessageSubscriber<ClearHistoryEvent>, IMessageSubscriber<ThemePropertyChangedMessage>, IXmlConvertible
    {
        /// <summary>
        /// Names the three places a URL preference can be kept.
        /// </summary>
        private enum UrlPreferenceLocation
        {
            Local,
            Transient,
            Roaming
        }

        /// <summary>
        /// Holding each name as a constant means every use refers to one spelling. Changing a value
        /// changes the XML name that is expected.
        /// </summary>
        private static class XmlNames
        {
            internal const string Extensions = "Extensions";
            internal const string ResolverType = "ResolverType";
        }
    }
}
