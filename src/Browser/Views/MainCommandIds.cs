/*
 * Holds the string identifiers of the main view's commands as internal members. Each value is the
 * identifier's text, mostly a readable phrase. Changing a value changes the identifier; renaming a
 * member does not, except for the two built with nameof.
 */
namespace Lanrabex.Browser.Views;

	static class MainCommandIds
	{
		internal const string FindOnPage = "Find on Page";
		internal const string ShowHub = "Show Hub";
		/// <summary>
		/// Starting and stopping page listening use two separate ids with distinct texts.
		/// </summary>
		internal const string ListenToPage_Start = "Listen to Page";
		internal const string ListenToPage_Stop = "Listen to Page (Stop)";
		internal const string ShowLaunchpad = "Show Launchpad";
		internal const string DownloadVideo = "Download Video";
		internal const string NewTab = "New Tab";
		internal const string ShowAboutView = "Show About View";
		internal const string ShowHelpForCurrentContext = "Show Help";
        internal const string BrowserNavigateBack = "Browser Navigate Back";
        internal const string BrowserNavigateForward = "Browser Navigate Forward";
		internal const string BrowserRefresh = "Browser Refresh";
		internal const string CloseTab = "Close Tab";
		internal const string FullScreenEnter = "Full Screen On";
		internal const string FullScreenLeave = "Full Screen Off";
		internal const string SharePage  = "Share Page";
		internal const string ToggleOrientationLock = "Toggle Orientation Lock";
		internal const string OpenInExternalBrowser = "Open in External Browser";
		internal const string AddToBookmarks = "Add to Bookmarks";
		internal const string PinToStartExperience = "Pin to Start Experience";
		internal const string PrivateBrowsingToggle = "Toggle Private Browsing";
		internal const string SetAddressBarState = "Set Address Bar State";
		internal const string ToggleSpeedMode = "Toggle Speed Mode";
		internal const string ToggleDimmer = "Toggle Dimmer";
		internal const string ExitApp = "Exit App";
        internal const string ToggleDesktopMode = "Toggle Desktop Mode";
        internal const string GetFullVersionForFree = "Get Full Version for Free";
        /// <summary>
        /// Its text is Launchpad rather than ShowLaunchpad's text, so the two are separate ids.
        /// </summary>
        internal const string ToggleLaunchpad = "Launchpad";
        internal const string CloseAllButSelectedTab = "Close All but Selected";
        internal const string DuplicateTab = "Duplicate Tab";
        internal const string ToggleShowImages = "Show Images";
        internal const string DownloadYTVideo = "Download Video";
        internal const string NavigateHome = "Home";
        internal const string SubmitUrl = "Submit URL";
        internal const string UndoCloseTab = "Undo Close Tab";
        internal const string StopLoading = "Stop Page Loading";
        /// <summary>
        /// A single id covers the combined refresh, stop and go text.
        /// </summary>
        internal const string AddressBarRefreshStopGo = "Page Refresh/Stop/Go";
        internal const string TtsRewind = "Text to Speech Rewind";
        internal const string TtsForward = "Text to Speech Forward";
        internal const string TtsPlay = "Text to Speech Play";
        internal const string TtsStop = "Text to Speech Stop";
        internal const string TtsPause = "Text to Speech Pause";
        internal const string TtsResume = "Text to Speech Resume";
        /// <summary>
        /// A single toggle id, in addition to the separate pause and resume ids above.
        /// </summary>
        internal const string TtsPauseResume = "Text to Speech Toggle Pause";
        internal const string ClearBrowsingHistory = "Clear Browsing History";
        internal const string ShowHistory = "Show History";
        /// <summary>
        /// Member names and texts differ here: ShowFavourites reads Show Bookmarks, and ShowOptions
        /// reads Show Settings.
        /// </summary>
        internal const string ShowFavourites = "Show Bookmarks";
        internal const string ShowOptions = "Show Settings";
        /// <summary>
        /// From here on the members are static fields rather than constants. Callers therefore read
        /// their values at run time instead of having the text compiled into them.
        /// </summary>
        internal static string ToggleApplicationBarOpen= "Open/Close Application Bar";
        internal static string ShowEnterpriseAdministration = "Show Enterprise Administration";
        internal static string PrintPage = "Print Page";
        internal static string SavePage = "Save Page";
        internal static string ShowSharingHistory = "Sharing History";
        /// <summary>
        /// nameof yields the member name itself: ClearSharingHistory here, and Purchase on the next
        /// line.
        /// </summary>
        internal static string ClearSharingHistory = nameof(ClearSharingHistory);
        internal static string Purchase = nameof(Purchase);
    }
