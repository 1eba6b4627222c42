/*
 * Maps each named text entry of AppResources onto a read-only instance property of the same name,
 * and offers GetString for a key that is only known as a string at run time. Every getter is a
 * single member access on AppResources with no branching, formatting, caching or fallback, so a
 * screen shows exactly the stored entry under the current lookup. Because those accesses are
 * compiled, deleting or renaming an entry in AppResources stops this class from building, which is
 * what keeps the two lists aligned. Adding a new text takes two steps: the resource entry first,
 * then a property here with the identical name.
 */
namespace Lanrabex.Browser 
{

    /// <summary>
    /// Each property reads its text from AppResources on every call and keeps nothing, so a value
    /// always follows the resource lookup in effect at the moment it is read. Screens bind to these
    /// properties by name, so renaming or removing one breaks those bindings at run time rather
    /// than at compile time. The class holds no state of its own, so one instance can serve every
    /// screen.
    /// </summary>
    public class Strings
	{
        /// <summary>
        /// No constructor is declared, so C# supplies a public parameterless one, and new Strings()
        /// is enough to get a working instance. No instance field exists, so every instance returns
        /// the same values as every other. Every property from here to the end has a getter and no
        /// setter, so a binding that tries to write a value back finds nothing to call.
        /// </summary>
        public string A_MainView_NewInThisVersion_Caption { get { return AppResources.A_MainView_NewInThisVersion_Caption; } }
        /// <summary>
        /// The caption and the body are two independent entries read by two separate getters. A
        /// dialog that shows both does two lookups, and nothing here ties them together, so editing
        /// or translating one text leaves its partner exactly as it was.
        /// </summary>
        public string A_MainView_NewInThisVersion_Body { get { return AppResources.A_MainView_NewInThisVersion_Body; } }
        public string About_AppSubtitle { get { return AppResources.About_AppSubtitle; } }
        public string About_ReportABugOrRequestAFeatureAt { get { return AppResources.About_ReportABugOrRequestAFeatureAt; } }
        public string About_Support { get { return AppResources.About_Support; } }
        public string About_Title { get { return AppResources.About_Title; } }
        /// <summary>
        /// The text comes back exactly as stored: this getter passes no arguments and calls no
        /// formatting method. If the entry holds a placeholder such as {0}, the caller must fill
        /// it, for example with string.Format(text, value). Calling string.Format on it with no
        /// argument throws FormatException, and showing the text directly shows the braces
        /// literally.
        /// </summary>
        public string About_Version_Format1 { get { return AppResources.About_Version_Format1; } }
        /// <summary>
        /// AppBar_Buttons_Cancel and AppBar_Buttons_Ok use a plural prefix, while the block that
        /// follows uses AppBar_Button_ in the singular. A member name has to match character for
        /// character, so the plural and singular forms are not interchangeable, even where two
        /// entries happen to hold the same word.
        /// </summary>
        public string AppBar_Buttons_Cancel { get { return AppResources.AppBar_Buttons_Cancel; } }
        /// <summary>
        /// Dialog_Ok, declared further down, is a different entry from this one. The two may hold
        /// the same word in one language and different words in another, and this class does
        /// nothing to keep them equal.
        /// </summary>
        public string AppBar_Buttons_Ok { get { return AppResources.AppBar_Buttons_Ok; } }
        public string AppBar_Button_CloseTab { get { return AppResources.AppBar_Button_CloseTab; } }
        /// <summary>
        /// This is a separate resource key from AppBar_Button_CloseTab and
        /// AppBar_MenuItem_CloseTab. Editing the text of one of them leaves the other two
        /// unchanged.
        /// </summary>
        public string MainView_TabContextMenuItem_CloseTab { get { return AppResources.MainView_TabContextMenuItem_CloseTab; } }
        /// <summary>
        /// The AppBar_Button_ group continues here. Declaration order inside the class has no
        /// effect on lookup, binding or the build. A related key declared far away, such as
        /// AppBar_Button_Home or AppBar_Button_SignOut, behaves exactly like one placed in this
        /// block, so new entries can go anywhere.
        /// </summary>
        public string AppBar_Button_GoFullScreen { get { return AppResources.AppBar_Button_GoFullScreen; } }
        public string AppBar_Button_NavigateBack { get { return AppResources.AppBar_Button_NavigateBack; } }
        /// <summary>
        /// AppBar_MenuItem_NewTab, declared much later, is a separate entry, and changing this text
        /// does not change that one.
        /// </summary>
        public string AppBar_Button_NewTab { get { return AppResources.AppBar_Button_NewTab; } }
        public string AppBar_Button_OpenNextLinkInNewTab { get { return AppResources.AppBar_Button_OpenNextLinkInNewTab; } }
        public string AppBar_Button_OpenNextLinkInSameTab { get { return AppResources.AppBar_Button_OpenNextLinkInSameTab; } }
        public string AppBar_Button_ShowAbout { get { return AppResources.AppBar_Button_ShowAbout; } }
        public string AppBar_Button_ShowSettings { get { return AppResources.AppBar_Button_ShowSettings; } }
        public string AppBar_Button_ShowThumbView { get { return AppResources.AppBar_Button_ShowThumbView; } }
        /// <summary>
        /// The AppBar_MenuItem_ group starts here and continues in blocks throughout the class.
        /// Favourites in this name is spelled as in its AppResources key, while
        /// Favorites_Site_AppFeedback_Title uses the other spelling. There is no alias between the
        /// two spellings, so each property name must be written exactly as it stands.
        /// </summary>
        public string AppBar_MenuItem_AddToFavourites { get { return AppResources.AppBar_MenuItem_AddToFavourites; } }
        public string AppBar_MenuItem_MarketplaceReview { get { return AppResources.AppBar_MenuItem_MarketplaceReview; } }
        public string AppBar_MenuItem_NavigateForward { get { return AppResources.AppBar_MenuItem_NavigateForward; } }
        public string AppBar_MenuItem_OpenInIE { get { return AppResources.AppBar_MenuItem_OpenInIE; } }
        public string AppBar_MenuItem_Refresh { get { return AppResources.AppBar_MenuItem_Refresh; } }
        public string AppBar_MenuItem_SharePage { get { return AppResources.AppBar_MenuItem_SharePage; } }
        public string AppBar_MenuItem_ShowDashboard { get { return AppResources.AppBar_MenuItem_ShowDashboard; } }
        public string AppBar_MenuItem_ShowHelp { get { return AppResources.AppBar_MenuItem_ShowHelp; } }
        /// <summary>
        /// AppBar_MenuItem_LockOrientation, declared later, is the paired entry for this one. This
        /// class keeps no orientation state, so choosing which of the two to show is left entirely
        /// to the caller. Reading both costs two lookups and returns two unrelated strings.
        /// </summary>
        public string AppBar_MenuItem_UnlockOrientation { get { return AppResources.AppBar_MenuItem_UnlockOrientation; } }
        /// <summary>
        /// The Commands_ entries are plain texts like all the others, and nothing here attaches a
        /// command or an action to them. Commands_Share and Global_Share are two different keys, so
        /// a screen bound to one does not change when the other is edited.
        /// </summary>
        public string Commands_Register { get { return AppResources.Commands_Register; } }
        public string Commands_Share { get { return AppResources.Commands_Share; } }
        public string Commands_ViewDashboard { get { return AppResources.Commands_ViewDashboard; } }
        /// <summary>
        /// Dialog_ in the singular and Dialogs_ in the plural are two distinct prefixes used across
        /// the class. Dialog_Cancel, Dialog_Close, Dialog_Ok, and later Dialog_Never, Dialog_No,
        /// Dialog_Yes, Dialog_Open and Dialog_SaveAs all use the singular form. A wrong prefix
        /// gives a name that does not exist: a compiled reference rejects it, while a binding by
        /// name only fails when the screen runs.
        /// </summary>
        public string Dialog_Cancel { get { return AppResources.Dialog_Cancel; } }
        public string Dialog_Close { get { return AppResources.Dialog_Close; } }
        public string Dialog_Ok { get { return AppResources.Dialog_Ok; } }
        /// <summary>
        /// Favourites_AddDialogTitle and Favourites_EditDialogTitle, declared much further down,
        /// are independent entries. No property here chooses between them, so the caller reads
        /// whichever one it needs.
        /// </summary>
        public string Favourites_AddDialogTitle { get { return AppResources.Favourites_AddDialogTitle; } }
        public string Favourites_PressAndHoldToDeleteAFavourite { get { return AppResources.Favourites_PressAndHoldToDeleteAFavourite; } }
        public string Favourites_Title { get { return AppResources.Favourites_Title; } }
        public string Favourites_WhatIsTitle { get { return AppResources.Favourites_WhatIsTitle; } }
        public string Help_Title { get { return AppResources.Help_Title; } }
        /// <summary>
        /// There are four default-caption entries, one for each suffix: Error, Message, Question
        /// and Warning. None of them falls back to another. Each getter returns only what
        /// AppResources holds for its own key and never borrows a sibling's text.
        /// </summary>
        public string MessageService_DefaultErrorCaption { get { return AppResources.MessageService_DefaultErrorCaption; } }
        public string MessageService_DefaultMessageCaption { get { return AppResources.MessageService_DefaultMessageCaption; } }
        public string MessageService_DefaultQuestionCaption { get { return AppResources.MessageService_DefaultQuestionCaption; } }
        public string MessageService_DefaultWarningCaption { get { return AppResources.MessageService_DefaultWarningCaption; } }
        /// <summary>
        /// Several properties share the RunUnderLockScreen part of their names: this one and its
        /// _Title, Options_RunUnderLockScreen_Title, and Setting_RunUnderLockScreen. Each reads its
        /// own entry, so a wording change has to be made in every one that a screen actually shows.
        /// Editing one does not carry over to the others.
        /// </summary>
        public string MessageService_RunUnderLockScreen { get { return AppResources.MessageService_RunUnderLockScreen; } }
        public string MessageService_RunUnderLockScreen_Title { get { return AppResources.MessageService_RunUnderLockScreen_Title; } }
        /// <summary>
        /// OptionCategories_General is the first of seven OptionCategories_ properties. The others,
        /// Advanced, Network, Privacy, Appearance, Device and Security, are declared in later
        /// blocks. The class exposes no list or index over them, so their declaration order sets no
        /// display order, and a screen that groups options decides its own order.
        /// </summary>
        public string OptionCategories_General { get { return AppResources.OptionCategories_General; } }
        /// <summary>
        /// From here the Options_ prefix carries most setting titles, but Option_ in the singular
        /// also appears, as in Option_DownloadImages_Title, Option_AdBlockerEnabled_Title and
        /// Option_SavePasswords. The prefix is part of the name, so code that builds a key string
        /// for GetString must pick the right form. Otherwise it asks for a key that no property
        /// here declares.
        /// </summary>
        public string Options_ConfirmAppClose_Title { get { return AppResources.Options_ConfirmAppClose_Title; } }
        public string Options_HomePageUrl_Title { get { return AppResources.Options_HomePageUrl_Title; } }
        public string Options_RunUnderLockScreen_Title { get { return AppResources.Options_RunUnderLockScreen_Title; } }
        /// <summary>
        /// The _Description and _Title entries for the system tray setting are fetched separately.
        /// Options_SystemTrayAlwaysVisible_Title and its _ExceptFullScreen_ variant, declared
        /// later, are further independent keys, not values built from this one.
        /// </summary>
        public string Options_SystemTrayVisible_Description { get { return AppResources.Options_SystemTrayVisible_Description; } }
        public string Options_SystemTrayVisible_Title { get { return AppResources.Options_SystemTrayVisible_Title; } }
        /// <summary>
        /// Options_Title, Page_Options_Title and Settings_Title are three separate entries. A page
        /// header shows whichever one it binds to, and changing one leaves the other two unchanged.
        /// </summary>
        public string Options_Title { get { return AppResources.Options_Title; } }
        public string Page_Options_Title { get { return AppResources.Page_Options_Title; } }
        public string Question_AreYouSure { get { return AppResources.Question_AreYouSure; } }
        public string Question_LeavingAppConfirmation_Caption { get { return AppResources.Question_LeavingAppConfirmation_Caption; } }
        public string Question_LeavingAppConfirmation_Message { get { return AppResources.Question_LeavingAppConfirmation_Message; } }
        /// <summary>
        /// Settings_DesktopVersion and Settings_MobileVersion do not depend on
        /// Options_WebsitePreference_Desktop and Options_WebsitePreference_Mobile, declared later.
        /// The same holds for Settings_WebsitePreference and Options_WebsitePreference_Title. Any
        /// alignment in wording between these pairs is kept only in the resource entries.
        /// </summary>
        public string Settings_DesktopVersion { get { return AppResources.Settings_DesktopVersion; } }
        public string Settings_MobileVersion { get { return AppResources.Settings_MobileVersion; } }
        public string Settings_Title { get { return AppResources.Settings_Title; } }
        public string Settings_WebsitePreference { get { return AppResources.Settings_WebsitePreference; } }
        /// <summary>
        /// Setting_DownloadImages uses the singular Setting_ prefix, which differs from both the
        /// Settings_ block above and Option_DownloadImages_Title below. All three prefixes are in
        /// use, and each name points to an entry of its own.
        /// </summary>
        public string Setting_DownloadImages { get { return AppResources.Setting_DownloadImages; } }
        /// <summary>
        /// Setting_LockOrientation, Options_LockOrientation_Title and
        /// AppBar_MenuItem_LockOrientation are three keys with no link in code. A change to one has
        /// to be repeated in the others that are on screen.
        /// </summary>
        public string Setting_LockOrientation { get { return AppResources.Setting_LockOrientation; } }
        public string Setting_RunUnderLockScreen { get { return AppResources.Setting_RunUnderLockScreen; } }
        /// <summary>
        /// Share_Body_Format1 returns its stored pattern untouched. A caller fills it with
        /// string.Format(pattern, arg): for a pattern of "{0}" and an argument "x", the result is
        /// "x". string.Format ignores extra arguments beyond the highest placeholder, but throws
        /// FormatException when a placeholder has no matching argument.
        /// </summary>
        public string Share_Body_Format1 { get { return AppResources.Share_Body_Format1; } }
        public string Share_ViaEmail { get { return AppResources.Share_ViaEmail; } }
        /// <summary>
        /// Like the body, the subject pattern is returned raw. The subject and the body are
        /// separate keys, so a share action that fills both calls the formatter twice, once for
        /// each pattern.
        /// </summary>
        public string Share_EmailSubject_Format1 { get { return AppResources.Share_EmailSubject_Format1; } }
        /// <summary>
        /// Share_Title, Share_Link_Title and Share_Link_Title_Format1 are three separate keys. Only
        /// the last one carries the _Format1 suffix, and none of the three is formatted by this
        /// class.
        /// </summary>
        public string Share_Title { get { return AppResources.Share_Title; } }
        public string Options_LockOrientation_Title { get { return AppResources.Options_LockOrientation_Title; } }
        public string Options_WebsitePreference_Title { get { return AppResources.Options_WebsitePreference_Title; } }
        /// <summary>
        /// The background-tab and foreground-tab entries are independent. This class only returns
        /// text, so which kind of tab the chosen item leads to is decided wherever the menu action
        /// is handled.
        /// </summary>
        public string WebBrowser_ContextMenu_OpenLinkInNewBackgroundTab { get { return AppResources.WebBrowser_ContextMenu_OpenLinkInNewBackgroundTab; } }
        public string WebBrowser_ContextMenu_OpenLinkInNewForegroundTab { get { return AppResources.WebBrowser_ContextMenu_OpenLinkInNewForegroundTab; } }
        /// <summary>
        /// CompanyName is a resource entry like any other. AppTitleWithCompanyName is its own entry
        /// rather than being built from this one, so editing this text does not change that
        /// combined title.
        /// </summary>
        public string CompanyName { get { return AppResources.CompanyName; } }
        /// <summary>
        /// The value is returned as text only. Nothing here parses it into a Uri, so a malformed
        /// entry only shows up where a caller converts or opens it.
        /// </summary>
        public string CompanyUrl { get { return AppResources.CompanyUrl; } }
        public string TabSelector_Title { get { return AppResources.TabSelector_Title; } }
        public string AppBar_MenuItem_LockOrientation { get { return AppResources.AppBar_MenuItem_LockOrientation; } }
        public string AppBar_MenuItem_PinToStart { get { return AppResources.AppBar_MenuItem_PinToStart; } }
        public string WebBrowser_ContextMenu_SaveImage { get { return AppResources.WebBrowser_ContextMenu_SaveImage; } }
        /// <summary>
        /// ImageNotSaved and ImageSaved each have a caption and a message entry. Of these four,
        /// only WebBrowser_ImageNotSavedMessage_Format1 carries the format suffix, and since none
        /// of the getters formats anything, whoever shows that message has to supply the value.
        /// </summary>
        public string WebBrowser_ImageNotSavedCaption { get { return AppResources.WebBrowser_ImageNotSavedCaption; } }
        public string WebBrowser_ImageNotSavedMessage_Format1 { get { return AppResources.WebBrowser_ImageNotSavedMessage_Format1; } }
        public string WebBrowser_ImageSavedCaption { get { return AppResources.WebBrowser_ImageSavedCaption; } }
        public string WebBrowser_ImageSavedMessage { get { return AppResources.WebBrowser_ImageSavedMessage; } }
        /// <summary>
        /// Disable and Enable are two entries for the same menu slot. This class holds no flag to
        /// choose between them, so the caller picks one according to state it keeps itself.
        /// </summary>
        public string AppBar_MenuItem_PrivateBrowsingDisable { get { return AppResources.AppBar_MenuItem_PrivateBrowsingDisable; } }
        public string AppBar_MenuItem_PrivateBrowsingEnable { get { return AppResources.AppBar_MenuItem_PrivateBrowsingEnable; } }
        /// <summary>
        /// No unit conversion happens here, and the getter only returns the pattern. A caller
        /// holding a byte count has to convert it before formatting. For example, 52,428,800 bytes
        /// divided by 1,048,576 gives 50, and 50 is the number that goes into the placeholder.
        /// </summary>
        public string About_MemoryUsageMB_Format1 { get { return AppResources.About_MemoryUsageMB_Format1; } }
        /// <summary>
        /// ReadPage and StopReadingPage are separate entries, and nothing here tracks whether
        /// reading is in progress. Several speech-related keys elsewhere in the class are
        /// independent of these two, for example the BrowserViewModel_SpeechLanguage and
        /// Dialogs_TextToSpeech ones.
        /// </summary>
        public string AppBar_MenuItem_ReadPage { get { return AppResources.AppBar_MenuItem_ReadPage; } }
        public string AppBar_MenuItem_StopReadingPage { get { return AppResources.AppBar_MenuItem_StopReadingPage; } }
        /// <summary>
        /// Being a plain getter, it looks up the entry only when it is read. This class loads
        /// nothing ahead of time, so the text is fetched at the moment the caller asks for it.
        /// </summary>
        public string App_OutOfMemoryMessage { get { return AppResources.App_OutOfMemoryMessage; } }
        /// <summary>
        /// The entry is only a piece of text. Deciding when to use it as a page title is up to the
        /// caller, because this getter never looks at any page.
        /// </summary>
        public string BrowserViewModel_PageTitleIfHtmlHasNoTitleElement { get { return AppResources.BrowserViewModel_PageTitleIfHtmlHasNoTitleElement; } }
        /// <summary>
        /// The SpeechLanguageNotInstalled pair has no underscore before Caption and Message, while
        /// the SpeechLanguageNotSupported pair declared later does. Each name must be copied in its
        /// own form, and the two pairs are unrelated entries.
        /// </summary>
        public string BrowserViewModel_SpeechLanguageNotInstalledCaption { get { return AppResources.BrowserViewModel_SpeechLanguageNotInstalledCaption; } }
        public string BrowserViewModel_SpeechLanguageNotInstalledMessage { get { return AppResources.BrowserViewModel_SpeechLanguageNotInstalledMessage; } }
        public string Commands_RemoveAds { get { return AppResources.Commands_RemoveAds; } }
        /// <summary>
        /// Among the MainViewModel_PrivateBrowsing entries, only Enabled has both a _Caption and a
        /// _Message. Disabled, Disabling and Enabling have a caption only. Code that builds a
        /// matching message name for those three and passes it to GetString would ask for keys that
        /// no property here declares.
        /// </summary>
        public string MainViewModel_PrivateBrowsingEnabled_Caption { get { return AppResources.MainViewModel_PrivateBrowsingEnabled_Caption; } }
        public string MainViewModel_PrivateBrowsingEnabled_Message { get { return AppResources.MainViewModel_PrivateBrowsingEnabled_Message; } }
        /// <summary>
        /// The LogView_ entries and About_ViewLog only supply labels. The class has no access to
        /// any log content, so viewing, sharing and clearing are all handled elsewhere.
        /// </summary>
        public string About_ViewLog { get { return AppResources.About_ViewLog; } }
        public string LogView_Title { get { return AppResources.LogView_Title; } }
        public string LogView_ShareMenuItem { get { return AppResources.LogView_ShareMenuItem; } }
        public string LogView_ClearLogMenuItem { get { return AppResources.LogView_ClearLogMenuItem; } }
        /// <summary>
        /// Changing the language does not refresh text already on screen through this class. The
        /// getters read on demand, but the class raises no change notification, so a bound screen
        /// only shows the new language once it reads the property again.
        /// </summary>
        public string Options_UsePhoneSettingsLanguage { get { return AppResources.Options_UsePhoneSettingsLanguage; } }
        /// <summary>
        /// Options_Language_Title sits next to Options_UsePhoneSettingsLanguage, but the two are
        /// unrelated keys. App_PleaseRestart, declared much later, is also a separate entry that
        /// this class never returns on its own.
        /// </summary>
        public string Options_Language_Title { get { return AppResources.Options_Language_Title; } }
        public string Options_WebsitePreference_Desktop { get { return AppResources.Options_WebsitePreference_Desktop; } }
        public string Options_WebsitePreference_Mobile { get { return AppResources.Options_WebsitePreference_Mobile; } }
        /// <summary>
        /// The property name and the AppResources key are spelled identically, as written here. Any
        /// binding or GetString call has to use this exact spelling to reach the entry.
        /// </summary>
        public string FacbookLoginView_Title { get { return AppResources.FacbookLoginView_Title; } }
        /// <summary>
        /// The Share_Via entries are spread across the class: ViaEmail, ViaStatusUpdate, ViaSms,
        /// and later ViaNfc, along with Share_UsingOtherMeans. The class offers no collection of
        /// them, so a list of share targets has to name each property itself.
        /// </summary>
        public string Share_ViaStatusUpdate { get { return AppResources.Share_ViaStatusUpdate; } }
        public string Share_ViaSms { get { return AppResources.Share_ViaSms; } }
        /// <summary>
        /// The AddComment message and caption are two separate keys for the same prompt. Because
        /// the caller reads them one at a time, it can show either without the other.
        /// </summary>
        public string Share_ViaStatusUpdate_AddComment_Message { get { return AppResources.Share_ViaStatusUpdate_AddComment_Message; } }
        public string Share_ViaStatusUpdate_AddComment_Caption { get { return AppResources.Share_ViaStatusUpdate_AddComment_Caption; } }
        /// <summary>
        /// The NewTabNotEnoughMemory caption and message are plain text. No memory check happens in
        /// this class; the figures and the decision come from the caller.
        /// </summary>
        public string MainView_NewTabNotEnoughMemory_Caption { get { return AppResources.MainView_NewTabNotEnoughMemory_Caption; } }
        public string MainView_NewTabNotEnoughMemory_Message { get { return AppResources.MainView_NewTabNotEnoughMemory_Message; } }
        /// <summary>
        /// Four RestoreSessionAfterBadExit entries make up one prompt: the caption, the message and
        /// two choice labels declared a few lines down. They are independent keys, so the choice
        /// labels can be reworded without touching the message.
        /// </summary>
        public string MainView_RestoreSessionAfterBadExit_Caption { get { return AppResources.MainView_RestoreSessionAfterBadExit_Caption; } }
        public string MainView_RestoreSessionAfterBadExit_Message { get { return AppResources.MainView_RestoreSessionAfterBadExit_Message; } }
        /// <summary>
        /// The upgrade entries are split between FromFreeToFullVersion_Body,
        /// UpgradeToIncreaseTabCount_Caption and, declared later, FromTrialToFullVersion_Body. No
        /// caption is declared for the first or the third, so a dialog built around either body
        /// takes its caption from another key.
        /// </summary>
        public string MainViewModel_UpgradeFromFreeToFullVersion_Body { get { return AppResources.MainViewModel_UpgradeFromFreeToFullVersion_Body; } }
        public string MainViewModel_UpgradeToIncreaseTabCount_Caption { get { return AppResources.MainViewModel_UpgradeToIncreaseTabCount_Caption; } }
        /// <summary>
        /// RestoreSession and StartFresh are just button labels. Which action each one triggers is
        /// wired up outside this class.
        /// </summary>
        public string MainView_RestoreSessionAfterBadExit_RestoreSession { get { return AppResources.MainView_RestoreSessionAfterBadExit_RestoreSession; } }
        public string MainView_RestoreSessionAfterBadExit_StartFresh { get { return AppResources.MainView_RestoreSessionAfterBadExit_StartFresh; } }
        /// <summary>
        /// The two AdControl_ entries are independent. Nothing here decides whether ads are shown,
        /// so whether either text appears depends only on the caller.
        /// </summary>
        public string AdControl_DontLikeAds { get { return AppResources.AdControl_DontLikeAds; } }
        public string AdControl_ThisSpaceIsReservedForAds { get { return AppResources.AdControl_ThisSpaceIsReservedForAds; } }
        /// <summary>
        /// The A_Submission_ entries are Description and SubName here, IndustrialDescription
        /// further down, and Keywords later still. Each is an ordinary getter, and the class treats
        /// them no differently from the on-screen texts.
        /// </summary>
        public string A_Submission_Description { get { return AppResources.A_Submission_Description; } }
        public string A_Submission_SubName { get { return AppResources.A_Submission_SubName; } }
        /// <summary>
        /// The message is declared before its caption. Because declaration order has no meaning
        /// here, the pair works the same as the caption-first pairs elsewhere.
        /// </summary>
        public string Bootstrapper_AppPirated_Message { get { return AppResources.Bootstrapper_AppPirated_Message; } }
        public string Bootstrapper_AppPirated_Caption { get { return AppResources.Bootstrapper_AppPirated_Caption; } }
        /// <summary>
        /// The geolocation title is text only. Permissions_Rationale_Location, declared later, is a
        /// separate entry, and neither one touches location permissions.
        /// </summary>
        public string Options_AllowPagesToKnowGeolocation_Title { get { return AppResources.Options_AllowPagesToKnowGeolocation_Title; } }
        /// <summary>
        /// The AddIns_ entries cover titles, descriptions and purchase prompts for several
        /// features. They carry no prices or purchase state, so whatever is shown next to them has
        /// to come from the caller.
        /// </summary>
        public string AddIns_Title { get { return AppResources.AddIns_Title; } }
        public string AddIns_FeaturesCanBePurchasedUpgradeNowQuestion_Body { get { return AppResources.AddIns_FeaturesCanBePurchasedUpgradeNowQuestion_Body; } }
        public string AddIns_GetFullVersion { get { return AppResources.AddIns_GetFullVersion; } }
        public string AddIns_PurchaseFeature { get { return AppResources.AddIns_PurchaseFeature; } }
        /// <summary>
        /// AddIns_AdditionalTabsPurchased is only text. No tab count is read or changed here, and
        /// the tab limit shown in Options_TabCountMaximum_Title is also just a label.
        /// </summary>
        public string AddIns_AdditionalTabsPurchased { get { return AppResources.AddIns_AdditionalTabsPurchased; } }
        public string AddIns_TtsControl_Description { get { return AppResources.AddIns_TtsControl_Description; } }
        public string AddIns_TtsControl_Title { get { return AppResources.AddIns_TtsControl_Title; } }
        /// <summary>
        /// The word Two in this name is part of the key only. No count is computed here, so if the
        /// number of extra tabs offered ever differs, only the resource text would show it.
        /// </summary>
        public string AddIns_TwoExtraTabs_Description { get { return AppResources.AddIns_TwoExtraTabs_Description; } }
        public string AddIns_TwoExtraTabs_Title { get { return AppResources.AddIns_TwoExtraTabs_Title; } }
        /// <summary>
        /// The Global_ prefix in this class gathers texts used from more than one place, but that
        /// is a naming habit only. A Global_ entry is fetched exactly like any other, with no
        /// sharing or caching.
        /// </summary>
        public string Global_ThisFeatureCanBePurchasedUpgradeNow_Body { get { return AppResources.Global_ThisFeatureCanBePurchasedUpgradeNow_Body; } }
        public string Global_BuyFeatureQuestion_Body { get { return AppResources.Global_BuyFeatureQuestion_Body; } }
        /// <summary>
        /// Global_ThisFeatureIsNotYetEnabled_Caption has no matching _Body property. A dialog that
        /// uses it gets its body text from some other key.
        /// </summary>
        public string Global_ThisFeatureIsNotYetEnabled_Caption { get { return AppResources.Global_ThisFeatureIsNotYetEnabled_Caption; } }
        /// <summary>
        /// Donate and SupportDevelopment are two menu entries with separate keys. The DonateView_
        /// entries further down are a separate set again.
        /// </summary>
        public string AppBar_MenuItem_Donate { get { return AppResources.AppBar_MenuItem_Donate; } }
        public string AppBar_MenuItem_SupportDevelopment { get { return AppResources.AppBar_MenuItem_SupportDevelopment; } }
        /// <summary>
        /// This body sits far from the FromFreeToFullVersion body declared earlier. It is a
        /// different key, so editing one leaves the other as it was.
        /// </summary>
        public string MainViewModel_UpgradeFromTrialToFullVersion_Body { get { return AppResources.MainViewModel_UpgradeFromTrialToFullVersion_Body; } }
        public string AddIns_FeaturesCanBePurchased { get { return AppResources.AddIns_FeaturesCanBePurchased; } }
        /// <summary>
        /// The Mobilizer entries appear under three prefixes: AddIns_Mobilizer_,
        /// AddIns_Mobilizer_PurchaseDialog_ declared later, and Options_MobilizerMode_. Each is its
        /// own key.
        /// </summary>
        public string AddIns_Mobilizer_Description { get { return AppResources.AddIns_Mobilizer_Description; } }
        public string AddIns_Mobilizer_Title { get { return AppResources.AddIns_Mobilizer_Title; } }
        /// <summary>
        /// The three mode entries, Disabled, EnabledWithImages and EnabledWithoutImages, come with
        /// a title, and Options_MobilizerMode_ShowImages a few lines below is a fifth, separate
        /// key. Nothing here maps a mode value to its text, so that mapping has to be done by the
        /// caller.
        /// </summary>
        public string Options_MobilizerMode_Disabled { get { return AppResources.Options_MobilizerMode_Disabled; } }
        public string Options_MobilizerMode_EnabledWithImages { get { return AppResources.Options_MobilizerMode_EnabledWithImages; } }
        public string Options_MobilizerMode_EnabledWithoutImages { get { return AppResources.Options_MobilizerMode_EnabledWithoutImages; } }
        public string Options_MobilizerMode_Title { get { return AppResources.Options_MobilizerMode_Title; } }
        /// <summary>
        /// MobileFormat and MobileUnformat are a pair of menu entries. As with the other pairs,
        /// this class keeps no state to pick one, so the caller chooses.
        /// </summary>
        public string AppBar_MenuItem_MobileFormat { get { return AppResources.AppBar_MenuItem_MobileFormat; } }
        public string AppBar_MenuItem_MobileUnformat { get { return AppResources.AppBar_MenuItem_MobileUnformat; } }
        /// <summary>
        /// TabMenu_SpeedMode, TabMenu_DesktopMode and TabMenu_ShowImages are the TabMenu_ entries.
        /// They are declared in different blocks, but all of them are read the same way.
        /// </summary>
        public string TabMenu_SpeedMode { get { return AppResources.TabMenu_SpeedMode; } }
        /// <summary>
        /// This caption pairs with Global_BuyFeatureQuestion_Body, declared above. Declaring them
        /// far apart has no effect, since each getter reads only its own key.
        /// </summary>
        public string Global_BuyFeatureQuestion_Caption { get { return AppResources.Global_BuyFeatureQuestion_Caption; } }
        public string Options_MobilizerMode_ShowImages { get { return AppResources.Options_MobilizerMode_ShowImages; } }
        /// <summary>
        /// The NotSupported pair is separate from the NotInstalled pair declared earlier. A caller
        /// that handles both conditions reads two different sets of keys.
        /// </summary>
        public string BrowserViewModel_SpeechLanguageNotSupported_Caption { get { return AppResources.BrowserViewModel_SpeechLanguageNotSupported_Caption; } }
        public string BrowserViewModel_SpeechLanguageNotSupported_Message { get { return AppResources.BrowserViewModel_SpeechLanguageNotSupported_Message; } }
        /// <summary>
        /// The privacy policy body is returned as one stored text. Any line breaks or links inside
        /// it pass through unchanged, because this getter neither splits nor changes the text.
        /// </summary>
        public string AboutViewModel_PrivacyPolicy_Body { get { return AppResources.AboutViewModel_PrivacyPolicy_Body; } }
        public string AboutViewModel_PrivacyPolicy_Caption { get { return AppResources.AboutViewModel_PrivacyPolicy_Caption; } }
        /// <summary>
        /// AboutView_HireUsLink and AboutView_PrivacyPolicyLink are texts, not addresses. Where a
        /// link is opened, the target comes from somewhere other than these getters.
        /// </summary>
        public string AboutView_HireUsLink { get { return AppResources.AboutView_HireUsLink; } }
        public string AboutView_PrivacyPolicyLink { get { return AppResources.AboutView_PrivacyPolicyLink; } }
        /// <summary>
        /// AboutView_SpecialThanks, AboutView_Translators and AboutView_Testers are three
        /// independent entries. Their text is maintained only in the resources.
        /// </summary>
        public string AboutView_SpecialThanks { get { return AppResources.AboutView_SpecialThanks; } }
        public string About_FollowOnFacebook_LinkText { get { return AppResources.About_FollowOnFacebook_LinkText; } }
        public string AddIns_LockScreen_Description { get { return AppResources.AddIns_LockScreen_Description; } }
        public string AddIns_LockScreen_Title { get { return AppResources.AddIns_LockScreen_Title; } }
        /// <summary>
        /// DimmerDisable and DimmerEnable are the two menu entries. Option_DimmerLevel_Title,
        /// declared later, is the setting label. No dimmer level is stored or computed here.
        /// </summary>
        public string AppBar_MenuItem_DimmerDisable { get { return AppResources.AppBar_MenuItem_DimmerDisable; } }
        public string AppBar_MenuItem_DimmerEnable { get { return AppResources.AppBar_MenuItem_DimmerEnable; }}
        /// <summary>
        /// The FirstRunTip caption is declared here and its three paragraphs much later. Each
        /// paragraph is read on its own, so a caller that shows the tip puts the parts together in
        /// the order it chooses.
        /// </summary>
        public string MainView_FirstRunTip_Caption { get { return AppResources.MainView_FirstRunTip_Caption; } }
        /// <summary>
        /// The PromptToReview set is NotNow, Rate and Caption here, with BuyFullVersion and
        /// MessagePart01 to 04 further down. All seven are separate keys, and this class never
        /// combines them into a single dialog text.
        /// </summary>
        public string Dialogs_PromptToReview_NotNow { get { return AppResources.Dialogs_PromptToReview_NotNow; } }
        public string Dialogs_PromptToReview_Rate { get { return AppResources.Dialogs_PromptToReview_Rate; } }
        public string Dialogs_PromptToReview_Caption { get { return AppResources.Dialogs_PromptToReview_Caption; } }

        /// <summary>
        /// Written over several lines, this getter behaves exactly like the one-line form. Both
        /// layouts appear throughout the class, and either works for new entries.
        /// </summary>
        public string A_Submission_IndustrialDescription
        {
            get { return AppResources.A_Submission_IndustrialDescription; }
        }

        /// <summary>
        /// AppBar_Button_ToggleSpeedDial sits apart from the main AppBar_Button_ block. Its place
        /// in the file has no effect on how it is found.
        /// </summary>
        public string AppBar_Button_ToggleSpeedDial { get { return AppResources.AppBar_Button_ToggleSpeedDial; } }

        /// <summary>
        /// The toast text is returned as it is stored. Showing it, and the back-press logic behind
        /// it, happen outside this class.
        /// </summary>
        public string MainView_TapBackToExit_Toast { get { return AppResources.MainView_TapBackToExit_Toast; } }

        /// <summary>
        /// Option_DataConnectionSettings_Title, Option_WifiSettings_Title and, declared later,
        /// Option_AirplaneMode_Title use the singular Option_ prefix. A key string built with
        /// Options_ for any of them would not match a property.
        /// </summary>
        public string Option_DataConnectionSettings_Title { get { return AppResources.Option_DataConnectionSettings_Title; } }

        public string Option_WifiSettings_Title { get { return AppResources.Option_WifiSettings_Title; } }

        /// <summary>
        /// Options_RestoreTabsAtStartup has no _Title suffix, unlike many other Options_ entries.
        /// The suffix is simply part of each name, so new keys need no suffix to work.
        /// </summary>
        public string Options_RestoreTabsAtStartup { get { return AppResources.Options_RestoreTabsAtStartup; } }
        /// <summary>
        /// BuyFullVersion belongs to the PromptToReview set even though it is declared apart from
        /// the first three entries. It is a label only and starts no purchase.
        /// </summary>
        public string Dialogs_PromptToReview_BuyFullVersion { get { return AppResources.Dialogs_PromptToReview_BuyFullVersion; } }
        /// <summary>
        /// The name is used as it stands here and in AppResources. The version check that would
        /// lead to this dialog is not in this class.
        /// </summary>
        public string Dialogs_YourRunningAnOldWPVersion_Body { get { return AppResources.Dialogs_YourRunningAnOldWPVersion_Body; } }
        public string Dialogs_YourRunningAnOldWPVersion_Caption { get { return AppResources.Dialogs_YourRunningAnOldWPVersion_Caption; } }
        /// <summary>
        /// The History_ delete-related entries are the toast title, the button text, the app bar
        /// label and, further down, a dialog caption and content. All five are separate keys, so
        /// each can be reworded on its own.
        /// </summary>
        public string History_BrowsingHistoryDeleted_Toast_Title { get { return AppResources.History_BrowsingHistoryDeleted_Toast_Title; } }
        public string History_DeleteBrowsingHistory_ButtonText { get { return AppResources.History_DeleteBrowsingHistory_ButtonText; } }
        public string History_AppBar_Clear { get { return AppResources.History_AppBar_Clear; } }
        /// <summary>
        /// MessagePart01, 02, 03_IfNotPurchased and 04 are four separate keys, and no property here
        /// joins them. If a caller puts them into one message, it decides the order and the
        /// spacing; the numbers in the names control nothing.
        /// </summary>
        public string Dialogs_PromptToReview_MessagePart01 { get { return AppResources.Dialogs_PromptToReview_MessagePart01; } }
        public string Dialogs_PromptToReview_MessagePart02 { get { return AppResources.Dialogs_PromptToReview_MessagePart02; } }
        /// <summary>
        /// Only the third part has a condition in its name, but this getter has none: it returns
        /// the entry every time. Whether the part is included is decided by the caller.
        /// </summary>
        public string Dialogs_PromptToReview_MessagePart03_IfNotPurchased { get { return AppResources.Dialogs_PromptToReview_MessagePart03_IfNotPurchased; } }
        public string Dialogs_PromptToReview_MessagePart04 { get { return AppResources.Dialogs_PromptToReview_MessagePart04; } }
        /// <summary>
        /// ProvideFeedback_CommandText differs from Commands_RequestFeature_Text and
        /// Commands_ReportIssue_Text, declared later. The three are independent keys.
        /// </summary>
        public string ProvideFeedback_CommandText { get { return AppResources.ProvideFeedback_CommandText; } }

        /// <summary>
        /// Options_SystemTrayAlwaysVisible_Title and the ExceptFullScreen variant below are two
        /// independent entries, and both differ from Options_SystemTrayVisible_Title. Nothing here
        /// links the choice of label to a stored setting.
        /// </summary>
        public string Options_SystemTrayAlwaysVisible_Title
        {
            get { return AppResources.Options_SystemTrayAlwaysVisible_Title; }
        }

        /// <summary>
        /// The ExceptFullScreen variant is another full entry, not a suffix added at run time to
        /// the AlwaysVisible title. Editing one of them does not change the other.
        /// </summary>
        public string Options_SystemTrayAlwaysVisible_ExceptFullScreen_Title
        {
            get { return AppResources.Options_SystemTrayAlwaysVisible_ExceptFullScreen_Title; }
        }

        /// <summary>
        /// Share_Link_Message and Share_Link_Title return fixed texts. Share_Link_Title_Format1,
        /// declared later, is the pattern form, and the caller picks whichever one fits the data it
        /// has.
        /// </summary>
        public string Share_Link_Message { get { return AppResources.Share_Link_Message; } }
        public string Share_Link_Title { get { return AppResources.Share_Link_Title; } }
        /// <summary>
        /// VoiceCommands_Example, SearchExample and SearchFeedback are plain texts.
        /// VoiceCommands_FeedBack, declared a few lines below, differs from SearchFeedback in more
        /// than the prefix: a capital B. C# names are case-sensitive, so the two cannot be swapped.
        /// </summary>
        public string VoiceCommands_Example { get { return AppResources.VoiceCommands_Example; } }
        public string VoiceCommands_SearchExample { get { return AppResources.VoiceCommands_SearchExample; } }
        public string VoiceCommands_SearchFeedback { get { return AppResources.VoiceCommands_SearchFeedback; } }
        /// <summary>
        /// The purchase-dialog description for the mobilizer is a separate key from
        /// AddIns_Mobilizer_Description. A change made for the add-ins list does not reach the
        /// purchase dialog.
        /// </summary>
        public string AddIns_Mobilizer_PurchaseDialog_Description { get { return AppResources.AddIns_Mobilizer_PurchaseDialog_Description; } }

        /// <summary>
        /// AppTitle is one of several app-name entries. Global_IndustrialAppName,
        /// Global_ConsumerAppName and Global_ConsumerAppShortName are declared much later, and all
        /// of them are independent.
        /// </summary>
        public string AppTitle { get { return AppResources.AppTitle; } }

        /// <summary>
        /// The combined title is a single stored entry, not AppTitle joined with CompanyName here.
        /// Changing CompanyName alone leaves this text as it was.
        /// </summary>
        public string AppTitleWithCompanyName { get { return AppResources.AppTitleWithCompanyName; } }

        public string VoiceCommands_FeedBack { get { return AppResources.VoiceCommands_FeedBack; } }

        /// <summary>
        /// Favourites_Delete and Global_Phrase_Delete are two different keys. A screen shows
        /// whichever one it binds to.
        /// </summary>
        public string Favourites_Delete { get { return AppResources.Favourites_Delete; } }
        public string History_Title { get { return AppResources.History_Title; } }
        public string Option_AirplaneMode_Title { get { return AppResources.Option_AirplaneMode_Title; } }
        /// <summary>
        /// Today, Yesterday and Older are three grouping labels. The date arithmetic that places a
        /// history item under one of them is not in this class, so changing these texts does not
        /// move any item.
        /// </summary>
        public string History_Groupings_Older { get { return AppResources.History_Groupings_Older; } }
        public string History_Groupings_Today { get { return AppResources.History_Groupings_Today; } }
        public string History_Groupings_Yesterday { get { return AppResources.History_Groupings_Yesterday; } }
        /// <summary>
        /// The History_Dialog_DeleteHistory pair is independent of the
        /// SharingHistory_Dialog_DeleteHistory pair declared later. The two dialogs can be worded
        /// differently without any code change here.
        /// </summary>
        public string History_Dialog_DeleteHistory_Caption { get { return AppResources.History_Dialog_DeleteHistory_Caption; } }
        public string History_Dialog_DeleteHistory_Content { get { return AppResources.History_Dialog_DeleteHistory_Content; } }
        public string History_Search_Watermark { get { return AppResources.History_Search_Watermark; } }

        /// <summary>
        /// AppBar_MenuItem_Exit is only a label. Global_AppWillNowExit and
        /// Options_PreventAppExit_Title, elsewhere in the class, are separate keys.
        /// </summary>
        public string AppBar_MenuItem_Exit { get { return AppResources.AppBar_MenuItem_Exit; } }

        /// <summary>
        /// The title pattern is returned raw. For a pattern of "{0}" and a page title "News",
        /// string.Format(pattern, "News") gives "News". Calling it with no argument throws
        /// FormatException.
        /// </summary>
        public string Share_Link_Title_Format1 { get { return AppResources.Share_Link_Title_Format1; } }

        /// <summary>
        /// The Bing caption and body for the homepage case are two keys. Enum_SearchProvider_Bing,
        /// declared later, is a third entry that happens to share the word.
        /// </summary>
        public string Options_UnableToHomepage_Bing_Body { get { return AppResources.Options_UnableToHomepage_Bing_Body; } }
        public string Options_UnableToHomepage_Bing_Caption { get { return AppResources.Options_UnableToHomepage_Bing_Caption; } }
        /// <summary>
        /// This entry is text only. Whether the app really starts in private mode is decided
        /// outside this class.
        /// </summary>
        public string Options_StartAppInPrivateBrowsingMode { get { return AppResources.Options_StartAppInPrivateBrowsingMode; } }
        /// <summary>
        /// The toast text holds no number of its own making. The tab limit lives elsewhere, and if
        /// the stored text names a count, that count is fixed in the resource and not computed
        /// here.
        /// </summary>
        public string Toasts_MaximumTabsReached_Message { get { return AppResources.Toasts_MaximumTabsReached_Message; } }

        /// <summary>
        /// DesktopModeDisabled, DesktopModeEnabled and TabMenu_DesktopMode are three separate keys.
        /// A menu that toggles the mode reads one of the first two according to state this class
        /// does not hold.
        /// </summary>
        public string AppBar_MenuItem_DesktopModeDisabled { get { return AppResources.AppBar_MenuItem_DesktopModeDisabled; } }

        public string AppBar_MenuItem_DesktopModeEnabled { get { return AppResources.AppBar_MenuItem_DesktopModeEnabled; } }

        public string TabMenu_DesktopMode { get { return AppResources.TabMenu_DesktopMode; } }

        /// <summary>
        /// AppBar_MenuItem_Stop sits apart from AppBar_MenuItem_Refresh but follows the same
        /// pattern. Each one is a single lookup.
        /// </summary>
        public string AppBar_MenuItem_Stop { get { return AppResources.AppBar_MenuItem_Stop; } }

        /// <summary>
        /// Options_ShakeToRefresh is the setting label, and Dialog_ShakeToRefresh_Body together
        /// with Dialog_Caption_Tip make up a tip dialog. The three are read separately.
        /// </summary>
        public string Options_ShakeToRefresh { get { return AppResources.Options_ShakeToRefresh; } }
        public string Dialog_Caption_Tip { get { return AppResources.Dialog_Caption_Tip; } }
        public string Dialog_ShakeToRefresh_Body { get { return AppResources.Dialog_ShakeToRefresh_Body; } }
        /// <summary>
        /// The download prompt uses a caption, download and open button texts, and FileName and
        /// Size labels. The file name and size values come from the caller, since the getters
        /// return only the labels.
        /// </summary>
        public string Dialogs_DownloadPrompt_Caption { get { return AppResources.Dialogs_DownloadPrompt_Caption; } }
        public string Dialogs_DownloadPrompt_DownloadButtonText { get { return AppResources.Dialogs_DownloadPrompt_DownloadButtonText; } }
        public string Dialogs_DownloadPrompt_FileName { get { return AppResources.Dialogs_DownloadPrompt_FileName; } }
        public string Dialogs_DownloadPrompt_Size { get { return AppResources.Dialogs_DownloadPrompt_Size; } }
        /// <summary>
        /// Downloads_SizeInKB_Format01 and Downloads_SizeInMB_Format011 return patterns only, so
        /// converting bytes is the caller's job. With a divisor of 1024, 2,048 bytes is 2 KB and
        /// 3,145,728 bytes is 3 MB. Those numbers come from that division and not from anything
        /// here. The digits at the end of the two names are part of the keys.
        /// </summary>
        public string Downloads_DownloadSizeUnknown { get { return AppResources.Downloads_DownloadSizeUnknown; } }
        public string Downloads_SizeInKB_Format01 { get { return AppResources.Downloads_SizeInKB_Format01; } }
        public string Downloads_SizeInMB_Format011 { get { return AppResources.Downloads_SizeInMB_Format011; } }
        /// <summary>
        /// The DownloadsView_ entries and Downloads_AppBar_LaunchFileServer are labels. No download
        /// list or file server is started or read by this class.
        /// </summary>
        public string DownloadsView_Title { get { return AppResources.DownloadsView_Title; } }
        public string Downloads_AppBar_LaunchFileServer { get { return AppResources.Downloads_AppBar_LaunchFileServer; } }

        /// <summary>
        /// The cellular-network label is text only. Any cost check that uses it is done by the
        /// caller, and the DownloadService_ConnectionCostWarning_ entries are separate keys again.
        /// </summary>
        public string Options_AllowDownloadingOverCellularNetwork
        {
            get { return AppResources.Options_AllowDownloadingOverCellularNetwork; }
        }
        /// <summary>
        /// The name is used as it stands in both places. The caption and the body are separate keys
        /// that any too-many-downloads check outside this class would read.
        /// </summary>
        public string BrowserViewModel_DownloadFailedToManyDownloadsInProgress_Body { get { return AppResources.BrowserViewModel_DownloadFailedToManyDownloadsInProgress_Body; } }
        public string BrowserViewModel_DownloadFailedToManyDownloadsInProgress_Caption { get { return AppResources.BrowserViewModel_DownloadFailedToManyDownloadsInProgress_Caption; } }
        public string BrowserViewModel_DownloadStarted_Caption { get { return AppResources.BrowserViewModel_DownloadStarted_Caption; } }
        public string Dialogs_FileServer_Caption { get { return AppResources.Dialogs_FileServer_Caption; } }
        /// <summary>
        /// DownloadComplete_Body_Format1 is returned as the raw pattern. Whoever announces a
        /// finished download fills in its own value, and the caption next to it needs no argument.
        /// </summary>
        public string DownloadService_DownloadComplete_Body_Format1 { get { return AppResources.DownloadService_DownloadComplete_Body_Format1; } }
        public string DownloadService_DownloadComplete_Caption { get { return AppResources.DownloadService_DownloadComplete_Caption; } }
        /// <summary>
        /// Cancel, DeleteFile and OpenFile are three context-menu labels. More
        /// DownloadsView_ContextMenu_ entries, such as ExportToMediaLibrary, SaveFileTo, ShareFile
        /// and RenameFile, are declared later, and none of them runs an action here.
        /// </summary>
        public string DownloadsView_ContextMenu_CancelDownload { get { return AppResources.DownloadsView_ContextMenu_CancelDownload; } }
        public string DownloadsView_ContextMenu_DeleteFile { get { return AppResources.DownloadsView_ContextMenu_DeleteFile; } }
        public string DownloadsView_ContextMenu_OpenFile { get { return AppResources.DownloadsView_ContextMenu_OpenFile; } }

        /// <summary>
        /// The FileServerConnectionView entries are an introduction and two numbered steps, each
        /// step with a title and a body. The numbers appear only in the names, and no ordering is
        /// enforced by this class.
        /// </summary>
        public string FileServerConnectionView_Introduction
        {
            get { return AppResources.FileServerConnectionView_Introduction; }
        }

        public string FileServerConnectionView_Step1_Body
        {
            get { return AppResources.FileServerConnectionView_Step1_Body; }
        }

        public string FileServerConnectionView_Step1_Title
        {
            get { return AppResources.FileServerConnectionView_Step1_Title; }
        }

        public string FileServerConnectionView_Step2_Body
        {
            get { return AppResources.FileServerConnectionView_Step2_Body; }
        }

        public string FileServerConnectionView_Step2_Title
        {
            get { return AppResources.FileServerConnectionView_Step2_Title; }
        }
        /// <summary>
        /// The plural Enums_ prefix on these nine keys is different from the Enum_ prefix used
        /// elsewhere, including the nine Enum_BackgroundTransferStatus_ entries further down.
        /// Enums_TransferStatus_Completed and Enum_BackgroundTransferStatus_Completed are therefore
        /// two different keys, and nothing here maps a status value to either one.
        /// </summary>
        public string Enums_TransferStatus_Completed { get { return AppResources.Enums_TransferStatus_Completed; } }
        public string Enums_TransferStatus_None { get { return AppResources.Enums_TransferStatus_None; } }
        public string Enums_TransferStatus_Paused { get { return AppResources.Enums_TransferStatus_Paused; } }
        public string Enums_TransferStatus_Transferring { get { return AppResources.Enums_TransferStatus_Transferring; } }
        public string Enums_TransferStatus_Unknown { get { return AppResources.Enums_TransferStatus_Unknown; } }
        public string Enums_TransferStatus_Waiting { get { return AppResources.Enums_TransferStatus_Waiting; } }
        public string Enums_TransferStatus_WaitingForExternalPower { get { return AppResources.Enums_TransferStatus_WaitingForExternalPower; } }
        /// <summary>
        /// The longest status name is used exactly as written. A key built at run time from a
        /// status name for GetString must match it character for character to find the entry.
        /// </summary>
        public string Enums_TransferStatus_WaitingForExternalPowerDueToBatterySaverMode { get { return AppResources.Enums_TransferStatus_WaitingForExternalPowerDueToBatterySaverMode; } }
        public string Enums_TransferStatus_WaitingForWiFi { get { return AppResources.Enums_TransferStatus_WaitingForWiFi; } }
        /// <summary>
        /// The three paragraphs pair with MainView_FirstRunTip_Caption declared earlier. Because
        /// each is a separate lookup, one paragraph can be dropped from a screen without affecting
        /// the others.
        /// </summary>
        public string MainView_FirstRunTip_Paragraph1 { get { return AppResources.MainView_FirstRunTip_Paragraph1; } }
        public string MainView_FirstRunTip_Paragraph2 { get { return AppResources.MainView_FirstRunTip_Paragraph2; } }
        public string MainView_FirstRunTip_Paragraph3 { get { return AppResources.MainView_FirstRunTip_Paragraph3; } }
        public string Dialogs_DownloadPrompt_OpenButtonText { get { return AppResources.Dialogs_DownloadPrompt_OpenButtonText; } }
        public string DownloadsView_NoFilesImage_Caption { get { return AppResources.DownloadsView_NoFilesImage_Caption; } }
        /// <summary>
        /// DownloadYTAudio and DownloadYTVideo are two menu labels. The name part YT is used as it
        /// stands, and no download logic is attached here.
        /// </summary>
        public string AppBar_MenuItem_DownloadYTAudio { get { return AppResources.AppBar_MenuItem_DownloadYTAudio; } }
        public string AppBar_MenuItem_DownloadYTVideo { get { return AppResources.AppBar_MenuItem_DownloadYTVideo; } }
        /// <summary>
        /// The ExportToMediaLibraryNotSupported pair is text only, so no check of media library
        /// support happens in this class. The ExportToMediaLibrary_Success pair, declared later, is
        /// separate.
        /// </summary>
        public string DownloadsViewModel_ExportToMediaLibraryNotSupported_Body { get { return AppResources.DownloadsViewModel_ExportToMediaLibraryNotSupported_Body; } }
        public string DownloadsViewModel_ExportToMediaLibraryNotSupported_Caption { get { return AppResources.DownloadsViewModel_ExportToMediaLibraryNotSupported_Caption; } }

        public string DownloadsView_ContextMenu_ExportToMediaLibrary { get { return AppResources.DownloadsView_ContextMenu_ExportToMediaLibrary; } }

        /// <summary>
        /// The toast text is fixed in the resource and takes no file name, since it has no format
        /// suffix and no arguments are passed here.
        /// </summary>
        public string DownloadViewModel_FileMovedToMediaLibraryToast { get { return AppResources.DownloadViewModel_FileMovedToMediaLibraryToast; } }

        /// <summary>
        /// A_Submission_Keywords completes the A_Submission_ entries. Like the rest, it is a single
        /// string, and any splitting into separate keywords would be up to the reader.
        /// </summary>
        public string A_Submission_Keywords { get { return AppResources.A_Submission_Keywords; } }
        /// <summary>
        /// HistoryViewModel_ClearCookies_Body is separate from
        /// Options_DeleteCookiesAreYouSure_Body, declared later. Two places can ask about cookie
        /// deletion with different wording.
        /// </summary>
        public string HistoryViewModel_ClearCookies_Body { get { return AppResources.HistoryViewModel_ClearCookies_Body; } }
        /// <summary>
        /// The UnableToDownloadErrorOccurred pair carries no error detail. The
        /// ErrorOccurredDownloadingFile pair declared later has a Format01 body, which is returned
        /// unformatted for the caller to fill.
        /// </summary>
        public string DownloadService_UnableToDownloadErrorOccurred_Body { get { return AppResources.DownloadService_UnableToDownloadErrorOccurred_Body; } }
        public string DownloadService_UnableToDownloadErrorOccurred_Caption { get { return AppResources.DownloadService_UnableToDownloadErrorOccurred_Caption; } }
        /// <summary>
        /// The nine Enum_SearchProvider_ entries are None, Bing, DuckDuckGo, Google, Yahoo, Yandex,
        /// Baidu, ThreeSixtySearch and Sogou. This class does not tie them to any enum. If a caller
        /// builds the key from a value name and passes it to GetString, that path is not checked by
        /// the compiler.
        /// </summary>
        public string Enum_SearchProvider_None { get { return AppResources.Enum_SearchProvider_None; } }
        public string Enum_SearchProvider_Bing { get { return AppResources.Enum_SearchProvider_Bing; } }
        public string Enum_SearchProvider_DuckDuckGo { get { return AppResources.Enum_SearchProvider_DuckDuckGo; } }
        public string Enum_SearchProvider_Google { get { return AppResources.Enum_SearchProvider_Google; } }
        public string Enum_SearchProvider_Yahoo { get { return AppResources.Enum_SearchProvider_Yahoo; } }
        public string Enum_SearchProvider_Yandex { get { return AppResources.Enum_SearchProvider_Yandex; } }
        public string Enum_SearchProvider_Baidu { get { return AppResources.Enum_SearchProvider_Baidu; } }
        public string Enum_SearchProvider_ThreeSixtySearch { get { return AppResources.Enum_SearchProvider_ThreeSixtySearch; } }
        public string Enum_SearchProvider_Sogou { get { return AppResources.Enum_SearchProvider_Sogou; } }
        /// <summary>
        /// Options_SearchProvider_Title is the label only. The provider list shown under it has no
        /// link to this class beyond the nine entries above.
        /// </summary>
        public string Options_SearchProvider_Title { get { return AppResources.Options_SearchProvider_Title; } }
        /// <summary>
        /// Options_DeleteCachedFiles_Title and Options_DeleteCookies_Title are setting labels. The
        /// later Enum_DataDeletionTarget_ entries cover similar ground with keys of their own.
        /// </summary>
        public string Options_DeleteCachedFiles_Title { get { return AppResources.Options_DeleteCachedFiles_Title; } }
        public string Options_DeleteCookies_Title { get { return AppResources.Options_DeleteCookies_Title; } }
        /// <summary>
        /// DeviceRoamingQuestion, OverDataLimitQuestion and PerformingForegroundTransfer each have
        /// two entries. Note that OverDataLimitQuestion pairs its body with a _Title, while the
        /// others use a _Caption. The suffix has to be copied exactly, since _Caption and _Title
        /// are not interchangeable.
        /// </summary>
        public string DownloadService_DeviceRoamingQuestion_Body { get { return AppResources.DownloadService_DeviceRoamingQuestion_Body; } }
        public string DownloadService_DeviceRoamingQuestion_Caption { get { return AppResources.DownloadService_DeviceRoamingQuestion_Caption; } }
        public string DownloadService_OverDataLimitQuestion_Body { get { return AppResources.DownloadService_OverDataLimitQuestion_Body; } }
        public string DownloadService_OverDataLimitQuestion_Title { get { return AppResources.DownloadService_OverDataLimitQuestion_Title; } }
        public string DownloadService_PerformingForegroundTransfer_Body { get { return AppResources.DownloadService_PerformingForegroundTransfer_Body; } }
        public string DownloadService_PerformingForegroundTransfer_Caption { get { return AppResources.DownloadService_PerformingForegroundTransfer_Caption; } }
        /// <summary>
        /// The Format01 body is returned raw. If the caller passes one value,
        /// string.Format(pattern, value) fills {0}. If the stored text uses {1}, one argument is
        /// not enough and the call throws FormatException.
        /// </summary>
        public string DownloadService_ErrorOccurredDownloadingFile_Body_Format01 { get { return AppResources.DownloadService_ErrorOccurredDownloadingFile_Body_Format01; } }
        public string DownloadService_ErrorOccurredDownloadingFile_Caption { get { return AppResources.DownloadService_ErrorOccurredDownloadingFile_Caption; } }

        /// <summary>
        /// Lock and Unlock are two overlay labels. The overlay state is kept outside this class,
        /// which only supplies the text for whichever one is needed.
        /// </summary>
        public string MainView_OrientationOverlay_Lock { get { return AppResources.MainView_OrientationOverlay_Lock; } }
        public string MainView_OrientationOverlay_Unlock { get { return AppResources.MainView_OrientationOverlay_Unlock; } }

        /// <summary>
        /// Cancel, Continue and Postpone are three choice labels for one warning. Each is an
        /// independent key, so the order in which they appear is set by the dialog and not here.
        /// </summary>
        public string DownloadService_ConnectionCostWarning_Cancel { get { return AppResources.DownloadService_ConnectionCostWarning_Cancel; } }

        public string DownloadService_ConnectionCostWarning_Continue { get { return AppResources.DownloadService_ConnectionCostWarning_Continue; } }

        public string DownloadService_ConnectionCostWarning_Postpone { get { return AppResources.DownloadService_ConnectionCostWarning_Postpone; } }

        /// <summary>
        /// Dialog_Never and Dialog_No are separate from Dialog_Yes, which is declared much later. A
        /// yes/no/never prompt reads three keys.
        /// </summary>
        public string Dialog_Never { get { return AppResources.Dialog_Never; } }
        public string Dialog_No { get { return AppResources.Dialog_No; } }
        
        /// <summary>
        /// The SavePasswordForPage caption and body are plain text. No password or page address
        /// passes through these getters, and the body has no format suffix.
        /// </summary>
        public string BrowserViewModel_SavePasswordForPage_Body { get { return AppResources.BrowserViewModel_SavePasswordForPage_Body; } }
        public string BrowserViewModel_SavePasswordForPage_Caption { get { return AppResources.BrowserViewModel_SavePasswordForPage_Caption; } }
        /// <summary>
        /// Dialogs_DeleteSavedPasswords_Caption uses the plural Dialogs_ prefix, and
        /// Option_DeleteSavedPasswords_Title is a separate label. The toast below is a third key.
        /// </summary>
        public string Dialogs_DeleteSavedPasswords_Caption { get { return AppResources.Dialogs_DeleteSavedPasswords_Caption; } }
        /// <summary>
        /// This key differs from Options_DeleteCookies_Title only by the missing "s", and each
        /// property reads its own entry. Binding to the wrong one still compiles.
        /// </summary>
        public string Option_DeleteCookies_Title { get { return AppResources.Option_DeleteCookies_Title; } }
        public string Option_DeleteSavedPasswords_Title { get { return AppResources.Option_DeleteSavedPasswords_Title; } }
        /// <summary>
        /// The property name is used as it stands, matching its AppResources key. A binding or
        /// GetString call needs this exact spelling.
        /// </summary>
        public string Toasts_DeleteSavedPasswords_CompledSuccessfully { get { return AppResources.Toasts_DeleteSavedPasswords_CompledSuccessfully; } }

        /// <summary>
        /// The find-on-page set is a menu label, a matches-found toast with a format suffix, a
        /// no-matches toast, a navigator pattern, and Next and Previous labels. The search and the
        /// count come from outside this class.
        /// </summary>
        public string AppBar_MenuItem_FindOnPage { get { return AppResources.AppBar_MenuItem_FindOnPage; } }
        public string BrowserViewModel_FindOnPage_Toast_MatchesFound_Caption_Format01 { get { return AppResources.BrowserViewModel_FindOnPage_Toast_MatchesFound_Caption_Format01; } }
        public string BrowserViewModel_FindOnPage_Toast_NoMatchesFound_Caption { get { return AppResources.BrowserViewModel_FindOnPage_Toast_NoMatchesFound_Caption; } }
        /// <summary>
        /// The Format02 pattern is returned raw. If it holds {0} and {1}, string.Format(pattern, 3,
        /// 10) fills them in that order with 3 and 10. Passing only 3 makes string.Format throw
        /// FormatException, because the second placeholder has no argument.
        /// </summary>
        public string Controls_FindOnPageNavigator_IndexOfTotal_Format02 { get { return AppResources.Controls_FindOnPageNavigator_IndexOfTotal_Format02; } }
        /// <summary>
        /// Control_Next and Control_Previous differ from Global_Next, which is declared later. Two
        /// screens can word "next" differently without any change here.
        /// </summary>
        public string Control_Next { get { return AppResources.Control_Next; } }
        public string Control_Previous { get { return AppResources.Control_Previous; } }
        /// <summary>
        /// This name uses the spelling Favorites, while most related properties use Favourites.
        /// Each spelling is a different key and has to be written exactly as it stands.
        /// </summary>
        public string Favorites_Site_AppFeedback_Title { get { return AppResources.Favorites_Site_AppFeedback_Title; } }
        /// <summary>
        /// The NFC instructions caption and body go with Share_ViaNfc. The three are independent,
        /// and no NFC work is done here.
        /// </summary>
        public string Share_NfcInstructions_Body { get { return AppResources.Share_NfcInstructions_Body; } }
        public string Share_NfcInstructions_Caption { get { return AppResources.Share_NfcInstructions_Caption; } }
        public string Share_ViaNfc { get { return AppResources.Share_ViaNfc; } }
        public string WebBrowser_ContextMenu_ShareImage { get { return AppResources.WebBrowser_ContextMenu_ShareImage; } }
        /// <summary>
        /// The ImageNotShared body is a Format1 pattern, returned as stored. A caller showing it
        /// supplies the value, and the caption next to it takes none.
        /// </summary>
        public string BrowserViewModel_ImageNotShared_Body_Format1 { get { return AppResources.BrowserViewModel_ImageNotShared_Body_Format1; } }
        public string BrowserViewModel_ImageNotShared_Caption { get { return AppResources.BrowserViewModel_ImageNotShared_Caption; } }
        /// <summary>
        /// The PinToStartExperience caption and body are text only. Pinning itself happens outside
        /// this class.
        /// </summary>
        public string Dialogs_PinToStartExperience_Body { get { return AppResources.Dialogs_PinToStartExperience_Body; } }
        public string Dialogs_PinToStartExperience_Caption { get { return AppResources.Dialogs_PinToStartExperience_Caption; } }
        /// <summary>
        /// The SD card export entries are a failure caption with a format suffix, a success body
        /// with a format suffix, and a success caption. Note that the failure pattern is a caption,
        /// so the text that needs filling sits in the title position.
        /// </summary>
        public string DownloadsViewModel_ExportToSDCard_Failed_Caption_Format01 { get { return AppResources.DownloadsViewModel_ExportToSDCard_Failed_Caption_Format01; } }
        public string DownloadsViewModel_ExportToSDCard_Success_Body_Format01 { get { return AppResources.DownloadsViewModel_ExportToSDCard_Success_Body_Format01; } }
        public string DownloadsViewModel_ExportToSDCard_Success_Caption { get { return AppResources.DownloadsViewModel_ExportToSDCard_Success_Caption; } }
        /// <summary>
        /// The name DownloadsView_ContextMenu_ExportToContextMenu is used as it stands. It is a
        /// separate key from the ExportToMediaLibrary menu label.
        /// </summary>
        public string DownloadsView_ContextMenu_ExportToContextMenu { get { return AppResources.DownloadsView_ContextMenu_ExportToContextMenu; } }
        /// <summary>
        /// The media library success body is a Format01 pattern, and the caption beside it is fixed
        /// text. The two pair the same way as the SD card success entries above.
        /// </summary>
        public string DownloadsViewModel_ExportToMediaLibrary_Success_Body_Format01 { get { return AppResources.DownloadsViewModel_ExportToMediaLibrary_Success_Body_Format01; } }
        public string DownloadsViewModel_ExportToMediaLibrary_Success_Caption { get { return AppResources.DownloadsViewModel_ExportToMediaLibrary_Success_Caption; } }
        /// <summary>
        /// The DeleteCookiesAreYouSure body and the DeleteCookiesComplete caption are two steps of
        /// one flow, read at different moments. Nothing here links them.
        /// </summary>
        public string Options_DeleteCookiesAreYouSure_Body { get { return AppResources.Options_DeleteCookiesAreYouSure_Body; } }
        public string Options_DeleteCookiesComplete_Caption { get { return AppResources.Options_DeleteCookiesComplete_Caption; } }
        /// <summary>
        /// Advanced, Network, Privacy and Appearance join General as category labels. Device and
        /// Security follow much later.
        /// </summary>
        public string OptionCategories_Advanced { get { return AppResources.OptionCategories_Advanced; } }
        public string OptionCategories_Network { get { return AppResources.OptionCategories_Network; } }
        public string OptionCategories_Privacy { get { return AppResources.OptionCategories_Privacy; } }
        public string OptionCategories_Appearance { get { return AppResources.OptionCategories_Appearance; } }
        /// <summary>
        /// Enum_ThemeType_Dark and Enum_ThemeType_Light are labels only. The theme that is actually
        /// applied is not read or set here.
        /// </summary>
        public string Enum_ThemeType_Dark { get { return AppResources.Enum_ThemeType_Dark; } }
        public string Enum_ThemeType_Light { get { return AppResources.Enum_ThemeType_Light; } }
        /// <summary>
        /// The Options_Theme_ entries label the theme settings. The reset button text is a separate
        /// key from the HubBackgroundImage label beside it.
        /// </summary>
        public string Options_Theme_AccentColor { get { return AppResources.Options_Theme_AccentColor; } }
        public string Options_Theme_ApplicationBarBackground { get { return AppResources.Options_Theme_ApplicationBarBackground; } }
        public string Options_Theme_BrowserTabBackground { get { return AppResources.Options_Theme_BrowserTabBackground; } }
        public string Options_Theme_HubBackgroundImage { get { return AppResources.Options_Theme_HubBackgroundImage; } }
        public string Options_Theme_ResetHubBackgroundImage_ButtonContent { get { return AppResources.Options_Theme_ResetHubBackgroundImage_ButtonContent; } }
        /// <summary>
        /// The Theming_Colors_ entries return display names from the resources. Nothing here turns
        /// a name into a colour, so renaming one in the resources does not change any colour.
        /// </summary>
        public string Theming_Colors_AccentColor { get { return AppResources.Theming_Colors_AccentColor; } }
        public string Theming_Colors_DarkChrome { get { return AppResources.Theming_Colors_DarkChrome; } }
        public string Theming_Colors_DarkGray { get { return AppResources.Theming_Colors_DarkGray; } }
        public string Theming_Colors_DefaultColor { get { return AppResources.Theming_Colors_DefaultColor; } }
        public string Theming_Colors_Gray { get { return AppResources.Theming_Colors_Gray; } }
        public string Theming_Colors_White { get { return AppResources.Theming_Colors_White; } }
        /// <summary>
        /// CopyLink and ShareLink are context-menu labels. The copy confirmation,
        /// BrowserViewModel_Toast_LinkCopiedToClipboard, is a separate key declared later.
        /// </summary>
        public string WebBrowser_ContextMenu_CopyLink { get { return AppResources.WebBrowser_ContextMenu_CopyLink; } }
        public string WebBrowser_ContextMenu_ShareLink { get { return AppResources.WebBrowser_ContextMenu_ShareLink; } }
        /// <summary>
        /// The On and Off labels are two entries. A toggle that shows one of them reads it on each
        /// change, and this class holds no toggle state.
        /// </summary>
        public string Controls_ToggleSwitch_Off { get { return AppResources.Controls_ToggleSwitch_Off; } }
        public string Controls_ToggleSwitch_On { get { return AppResources.Controls_ToggleSwitch_On; } }
        public string Options_RoundedCornersOnBrowserTabs_Title { get { return AppResources.Options_RoundedCornersOnBrowserTabs_Title; } }
        /// <summary>
        /// AppBar_Button_LaunchPad and AppBar_MenuItem_Hub are ordinary labels. The LaunchPad_
        /// entries declared later use the same word in a different case inside some names, for
        /// example Launchpad_NewRemoteWebApplicationWarning_Body. Each name must be copied exactly.
        /// </summary>
        public string AppBar_Button_LaunchPad { get { return AppResources.AppBar_Button_LaunchPad; } }
        public string AppBar_MenuItem_Hub { get { return AppResources.AppBar_MenuItem_Hub; } }
        public string Global_FieldTitles_SelectColor { get { return AppResources.Global_FieldTitles_SelectColor; } }
        /// <summary>
        /// The Dialogs_EditPageTile_ entries here are a caption and three headings. More headings
        /// and options under the same prefix come later, and all of them are separate keys.
        /// </summary>
        public string Dialogs_EditPageTile_Caption { get { return AppResources.Dialogs_EditPageTile_Caption; } }
        public string FavouritesViewModel_Toasts_AddedToLaunchPad_Title { get { return AppResources.FavouritesViewModel_Toasts_AddedToLaunchPad_Title; } }
        public string FavouritesView_ContextMenu_AddToLaunchPad { get { return AppResources.FavouritesView_ContextMenu_AddToLaunchPad; } }
        public string Dialogs_EditPageTile_ColorHeading { get { return AppResources.Dialogs_EditPageTile_ColorHeading; } }
        public string Dialogs_EditPageTile_TitleHeading { get { return AppResources.Dialogs_EditPageTile_TitleHeading; } }
        public string Dialogs_EditPageTile_UrlHeading { get { return AppResources.Dialogs_EditPageTile_UrlHeading; } }
        /// <summary>
        /// HtmlGames and Pages are two section titles. Applications and Sponsors, declared later,
        /// are further section titles with their own keys.
        /// </summary>
        public string LaunchPad_SectionTitle_HtmlGames { get { return AppResources.LaunchPad_SectionTitle_HtmlGames; } }
        public string LaunchPad_SectionTitle_Pages { get { return AppResources.LaunchPad_SectionTitle_Pages; } }
        /// <summary>
        /// Digits in names such as Red700 and, later, Gray60 are part of the key names only. No
        /// number is read from them here.
        /// </summary>
        public string Theming_Colors_Blue { get { return AppResources.Theming_Colors_Blue; } }
        public string Theming_Colors_Brown { get { return AppResources.Theming_Colors_Brown; } }
        public string Theming_Colors_Green { get { return AppResources.Theming_Colors_Green; } }
        public string Theming_Colors_Lime { get { return AppResources.Theming_Colors_Lime; } }
        public string Theming_Colors_Magenta { get { return AppResources.Theming_Colors_Magenta; } }
        public string Theming_Colors_Orange { get { return AppResources.Theming_Colors_Orange; } }
        public string Theming_Colors_Pink { get { return AppResources.Theming_Colors_Pink; } }
        public string Theming_Colors_Purple { get { return AppResources.Theming_Colors_Purple; } }
        public string Theming_Colors_Red { get { return AppResources.Theming_Colors_Red; } }
        public string Theming_Colors_Red700 { get { return AppResources.Theming_Colors_Red700; } }
        public string Theming_Colors_Teal { get { return AppResources.Theming_Colors_Teal; } }
        /// <summary>
        /// The location bubble text is fixed in the resource. It has no format suffix, so no
        /// address is inserted by this getter.
        /// </summary>
        public string MainView_AddressBarLocationBubble { get { return AppResources.MainView_AddressBarLocationBubble; } }
        public string Commands_GetFullVersionForFree { get { return AppResources.Commands_GetFullVersionForFree; } }
        /// <summary>
        /// The share-link message is a Format01 pattern returned raw. The share-link title next to
        /// it is fixed text, so only the message takes an argument.
        /// </summary>
        public string FreeUpgrade_InstallRequest_ShareLink_Message_Format01 { get { return AppResources.FreeUpgrade_InstallRequest_ShareLink_Message_Format01; } }
        public string FreeUpgrade_InstallRequest_ShareLink_Title { get { return AppResources.FreeUpgrade_InstallRequest_ShareLink_Title; } }
        /// <summary>
        /// The ShareWithFriendsView entries are a button label, fine print, instructions and a
        /// caption, with OfferExpires declared below. Any date or count shown with them comes from
        /// the caller.
        /// </summary>
        public string FreeUpgrade_ShareWithFriendsView_Button_SendRequest { get { return AppResources.FreeUpgrade_ShareWithFriendsView_Button_SendRequest; } }
        public string FreeUpgrade_ShareWithFriendsView_FinePrint { get { return AppResources.FreeUpgrade_ShareWithFriendsView_FinePrint; } }
        public string FreeUpgrade_ShareWithFriendsView_Instructions { get { return AppResources.FreeUpgrade_ShareWithFriendsView_Instructions; } }
        public string FreeUpgrade_ShareWithFriendsView_Caption { get { return AppResources.FreeUpgrade_ShareWithFriendsView_Caption; } }
        /// <summary>
        /// The not-enough-free-space body is text only. Free space is neither measured nor checked
        /// here.
        /// </summary>
        public string Dialogs_UnableToSaveSettingsNotEnoughFreeSpace_Body { get { return AppResources.Dialogs_UnableToSaveSettingsNotEnoughFreeSpace_Body; } }
        public string FreeUpgrade_YouveQualifiedDialog_Body { get { return AppResources.FreeUpgrade_YouveQualifiedDialog_Body; } }
        public string FreeUpgrade_YouveQualifiedDialog_Caption { get { return AppResources.FreeUpgrade_YouveQualifiedDialog_Caption; } }

        /// <summary>
        /// OfferExpires is a fixed entry. If the screen shows an expiry moment, that value is
        /// supplied separately, because this getter takes no argument.
        /// </summary>
        public string FreeUpgrade_ShareWithFriendsView_OfferExpires
        {
            get { return AppResources.FreeUpgrade_ShareWithFriendsView_OfferExpires; }
        }
        /// <summary>
        /// The A_IAP_ entries come as two Message/Title pairs, one for the free upgrade and one for
        /// the paid upgrade. The four keys are independent.
        /// </summary>
        public string A_IAP_FreeUpgradeToStandardVersion_Message { get { return AppResources.A_IAP_FreeUpgradeToStandardVersion_Message; } }
        public string A_IAP_FreeUpgradeToStandardVersion_Title { get { return AppResources.A_IAP_FreeUpgradeToStandardVersion_Title; } }
        public string A_IAP_UpgradeToStandardVersion_Message { get { return AppResources.A_IAP_UpgradeToStandardVersion_Message; } }
        public string A_IAP_UpgradeToStandardVersion_Title { get { return AppResources.A_IAP_UpgradeToStandardVersion_Title; } }
        /// <summary>
        /// The disclaimer is a single stored string. Any line breaks in it pass through unchanged.
        /// </summary>
        public string LaunchPad_HtmlApps_Disclaimer { get { return AppResources.LaunchPad_HtmlApps_Disclaimer; } }
        /// <summary>
        /// The PreviouslyInstalled body has no caption property of its own in this class. A dialog
        /// that uses it takes its caption from another key.
        /// </summary>
        public string FreeUpgrade_PreviouslyInstalled_Dialog_Body { get { return AppResources.FreeUpgrade_PreviouslyInstalled_Dialog_Body; } }
        /// <summary>
        /// The ConfirmHtmlAppInstall body is a Format01 pattern and its caption is fixed. A caller
        /// that names the app fills the body with string.Format.
        /// </summary>
        public string LaunchPad_Dialogs_ConfirmHtmlAppInstall_Body_Format01 { get { return AppResources.LaunchPad_Dialogs_ConfirmHtmlAppInstall_Body_Format01; } }
        public string LaunchPad_Dialogs_ConfirmHtmlAppInstall_Caption { get { return AppResources.LaunchPad_Dialogs_ConfirmHtmlAppInstall_Caption; } }
        public string DownloadsView_ContextMenu_SaveFileTo { get { return AppResources.DownloadsView_ContextMenu_SaveFileTo; } }
        /// <summary>
        /// AboutView_Translators is a single string. Whatever list it holds is kept whole in the
        /// resource and is not split here.
        /// </summary>
        public string AboutView_Translators { get { return AppResources.AboutView_Translators; } }
        public string Share_UsingOtherMeans { get { return AppResources.Share_UsingOtherMeans; } }
        public string DownloadsView_ContextMenu_ShareFile { get { return AppResources.DownloadsView_ContextMenu_ShareFile; } }
        /// <summary>
        /// FilePickerView_Title labels the picker. The FilePicker_ entries declared later, such as
        /// SelectFolder, NewFolder and FileAlreadyExists, are separate keys.
        /// </summary>
        public string FilePickerView_Title { get { return AppResources.FilePickerView_Title; } }
        public string BrowserViewModel_Toast_LinkCopiedToClipboard { get { return AppResources.BrowserViewModel_Toast_LinkCopiedToClipboard; } }
        public string Options_ShowLaunchPadAtStartup_Title { get { return AppResources.Options_ShowLaunchPadAtStartup_Title; } }
        /// <summary>
        /// The Server_FreeUpgrade toast body and caption are plain text, and nothing here contacts
        /// a server.
        /// </summary>
        public string Server_FreeUpgrade_Toasts_Qualified_Body { get { return AppResources.Server_FreeUpgrade_Toasts_Qualified_Body; } }
        public string Server_FreeUpgrade_Toasts_Qualified_Caption { get { return AppResources.Server_FreeUpgrade_Toasts_Qualified_Caption; } }
        /// <summary>
        /// The uninstall toast is a Format01 pattern, so a caller passing one value fills {0}.
        /// Without formatting, the braces would show as they are.
        /// </summary>
        public string LaunchPad_AppUninstalled_Toast_Format01 { get { return AppResources.LaunchPad_AppUninstalled_Toast_Format01; } }
        /// <summary>
        /// The OkayToChangeFileExtension pair and the RenameFile body, which is a Format01 pattern,
        /// work together in the rename flow, but each is fetched on its own.
        /// </summary>
        public string DownloadsViewModel_OkayToChangeFileExtension_Body { get { return AppResources.DownloadsViewModel_OkayToChangeFileExtension_Body; } }
        public string DownloadsViewModel_OkayToChangeFileExtension_Caption { get { return AppResources.DownloadsViewModel_OkayToChangeFileExtension_Caption; } }
        public string DownloadsViewModel_RenameFile_Body_Format01 { get { return AppResources.DownloadsViewModel_RenameFile_Body_Format01; } }
        public string DownloadsView_ContextMenu_RenameFile { get { return AppResources.DownloadsView_ContextMenu_RenameFile; } }
        /// <summary>
        /// A_Translation_Version is returned as a string. Nothing here compares or parses it as a
        /// version.
        /// </summary>
        public string A_Translation_Version { get { return AppResources.A_Translation_Version; } }
        /// <summary>
        /// ExitApp and OpenHomepage are two option labels under Options_CloseLastTabBehavior_Title.
        /// The behaviour that is actually chosen is stored elsewhere.
        /// </summary>
        public string Enum_CloseLastTabBehavior_ExitApp { get { return AppResources.Enum_CloseLastTabBehavior_ExitApp; } }
        public string Enum_CloseLastTabBehavior_OpenHomepage { get { return AppResources.Enum_CloseLastTabBehavior_OpenHomepage; } }
        public string Options_CloseLastTabBehavior_Title { get { return AppResources.Options_CloseLastTabBehavior_Title; } }


        /// <summary>
        /// Options_ShowHtmlAppsInLaunchpad and Options_ShowSponsorsInLaunchpad, declared later, are
        /// sibling labels with separate keys.
        /// </summary>
        public string Options_ShowHtmlAppsInLaunchpad
        {
            get { return AppResources.Options_ShowHtmlAppsInLaunchpad; }
        }

        /// <summary>
        /// MainView_Initializing is an ordinary lookup like the rest. If a screen shows it before
        /// the app has finished starting, the lookup still runs then, because this class needs no
        /// setup of its own.
        /// </summary>
        public string MainView_Initializing
        {
            get { return AppResources.MainView_Initializing; }
        }

        /// <summary>
        /// Option_RequirePasscodeAtLaunch and Option_SetPasscode use the singular Option_ prefix.
        /// The passcode entries that follow use PasscodeEntryViewModel_, PasscodeOption_ and,
        /// later, PasscodeEntry_.
        /// </summary>
        public string Option_RequirePasscodeAtLaunch
        {
            get { return AppResources.Option_RequirePasscodeAtLaunch; }
        }

        public string Option_SetPasscode
        {
            get { return AppResources.Option_SetPasscode; }
        }

        /// <summary>
        /// The passcode wording comes in steps: enter, reenter, mismatch and set. This class holds
        /// no passcode and compares nothing, so every check happens elsewhere and these getters
        /// only supply the text for each step.
        /// </summary>
        public string PasscodeEntryViewModel_EnterPasscode_Title
        {
            get { return AppResources.PasscodeEntryViewModel_EnterPasscode_Title; }
        }

        public string PasscodeEntryViewModel_Launch_Description
        {
            get { return AppResources.PasscodeEntryViewModel_Launch_Description; }
        }

        public string PasscodeEntryViewModel_ReenterPasscode_Title
        {
            get { return AppResources.PasscodeEntryViewModel_ReenterPasscode_Title; }
        }

        /// <summary>
        /// Two similar pairs exist: SetPasscodeAreYouSureConfirmation and SetPasscodeAreYouSure,
        /// each with a body and a caption. They are four separate keys, so a dialog must name the
        /// pair it means.
        /// </summary>
        public string PasscodeOption_Dialog_SetPasscodeAreYouSureConfirmation_Body
        {
            get { return AppResources.PasscodeOption_Dialog_SetPasscodeAreYouSureConfirmation_Body; }
        }

        public string PasscodeOption_Dialog_SetPasscodeAreYouSureConfirmation_Caption
        {
            get { return AppResources.PasscodeOption_Dialog_SetPasscodeAreYouSureConfirmation_Caption; }
        }

        public string PasscodeOption_Dialog_SetPasscodeAreYouSure_Body
        {
            get { return AppResources.PasscodeOption_Dialog_SetPasscodeAreYouSure_Body; }
        }

        public string PasscodeOption_Dialog_SetPasscodeAreYouSure_Caption
        {
            get { return AppResources.PasscodeOption_Dialog_SetPasscodeAreYouSure_Caption; }
        }

        /// <summary>
        /// The mismatch body and caption are split by the PasscodeSet toast declared between them.
        /// The split has no effect, because each getter reads only its own key.
        /// </summary>
        public string PasscodeOption_PasscodesMismatch_Body
        {
            get { return AppResources.PasscodeOption_PasscodesMismatch_Body; }
        }

        public string PasscodeOption_Toast_PasscodeSet
        {
            get { return AppResources.PasscodeOption_Toast_PasscodeSet; }
        }

        public string PasscodeOption_PasscodesMismatch_Caption
        {
            get { return AppResources.PasscodeOption_PasscodesMismatch_Caption; }
        }

        /// <summary>
        /// DonateView_BubbleText_Old and DonateView_Title_Old sit beside DonateView_BubbleText and
        /// DonateView_Title, which are declared later. Both forms are live entries. Which one a
        /// screen shows depends only on the property it binds.
        /// </summary>
        public string DonateView_BubbleText_Old
        {
            get { return AppResources.DonateView_BubbleText_Old; }
        }

        /// <summary>
        /// DonateOption01 to 04 are four title entries. No amount or product is attached here, and
        /// any prices shown with them come from the caller.
        /// </summary>
        public string DonateView_DonateOption01_Title
        {
            get { return AppResources.DonateView_DonateOption01_Title; }
        }

        public string DonateView_DonateOption02_Title
        {
            get { return AppResources.DonateView_DonateOption02_Title; }
        }

        public string DonateView_DonateOption03_Title
        {
            get { return AppResources.DonateView_DonateOption03_Title; }
        }

        public string DonateView_DonateOption04_Title
        {
            get { return AppResources.DonateView_DonateOption04_Title; }
        }

        /// <summary>
        /// The DonateView_ texts here are fixed sentences with no format suffixes. The screen uses
        /// each one as it stands.
        /// </summary>
        public string DonateView_FeaturesUnlockedWithAnyDonation
        {
            get { return AppResources.DonateView_FeaturesUnlockedWithAnyDonation; }
        }

        public string DonateView_IfYouHaveTheAppSupportUs
        {
            get { return AppResources.DonateView_IfYouHaveTheAppSupportUs; }
        }

        public string DonateView_ThanksForYourSupport
        {
            get { return AppResources.DonateView_ThanksForYourSupport; }
        }

        /// <summary>
        /// The thank-you message and title after a donation are two keys that are read when the
        /// donation completes. This class does not know whether a donation happened.
        /// </summary>
        public string DonateView_ThankYouAfterDonationMade_Message
        {
            get { return AppResources.DonateView_ThankYouAfterDonationMade_Message; }
        }

        public string DonateView_ThankYouAfterDonationMade_Title
        {
            get { return AppResources.DonateView_ThankYouAfterDonationMade_Title; }
        }

        /// <summary>
        /// DonateView_Title_PayWhatYouWant, DonateView_Title_Old and DonateView_Title are three
        /// title entries. The screen chooses one, not this class.
        /// </summary>
        public string DonateView_Title_PayWhatYouWant
        {
            get { return AppResources.DonateView_Title_PayWhatYouWant; }
        }

        public string DonateView_Title_Old
        {
            get { return AppResources.DonateView_Title_Old; }
        }

        /// <summary>
        /// None and SwitchTabs are the two swipe behaviour labels. The sensitivity title below
        /// holds no value, and the level itself is stored elsewhere.
        /// </summary>
        public string Enum_SwipeGestureBehavior_None
        {
            get { return AppResources.Enum_SwipeGestureBehavior_None; }
        }

        public string Enum_SwipeGestureBehavior_SwitchTabs
        {
            get { return AppResources.Enum_SwipeGestureBehavior_SwitchTabs; }
        }

        public string Options_SwipeGestureBehavior_Title
        {
            get { return AppResources.Options_SwipeGestureBehavior_Title; }
        }

        public string Options_SwipeGestureSensitivity_Title
        {
            get { return AppResources.Options_SwipeGestureSensitivity_Title; }
        }

        /// <summary>
        /// Options_SendAnalytics_Title is a label only. Nothing is sent or recorded by this class.
        /// </summary>
        public string Options_SendAnalytics_Title
        {
            get { return AppResources.Options_SendAnalytics_Title; }
        }

        /// <summary>
        /// DonatedShareLink and LetFriendsKnow each come as a pair. Note that one pair pairs its
        /// body with a _Title and the other with a _Caption, and both suffixes must be copied
        /// exactly.
        /// </summary>
        public string DonateView_DonatedShareLink_Body { get { return AppResources.DonateView_DonatedShareLink_Body; } }
        public string DonateView_DonatedShareLink_Title { get { return AppResources.DonateView_DonatedShareLink_Title; } }
        public string DonateView_LetFriendsKnow_Body { get { return AppResources.DonateView_LetFriendsKnow_Body; } }
        public string DonateView_LetFriendsKnow_Caption { get { return AppResources.DonateView_LetFriendsKnow_Caption; } }
        /// <summary>
        /// SwipeGestureDisable and SwipeGestureEnable are the menu pair for the swipe setting. As
        /// with other pairs, the caller picks one according to the current setting.
        /// </summary>
        public string AppBar_MenuItem_SwipeGestureDisable { get { return AppResources.AppBar_MenuItem_SwipeGestureDisable; } }
        public string AppBar_MenuItem_SwipeGestureEnable { get { return AppResources.AppBar_MenuItem_SwipeGestureEnable; } }

        /// <summary>
        /// The DeleteFileAreYouSure and DeleteFileUndo pairs are separate prompts in one delete
        /// flow. Global_Phrase_Undo, declared later, is a different key from
        /// DeleteFileUndo_Caption.
        /// </summary>
        public string DownloadsViewModel_DeleteFileAreYouSure_Body
        {
            get { return AppResources.DownloadsViewModel_DeleteFileAreYouSure_Body; }
        }

        public string DownloadsViewModel_DeleteFileAreYouSure_Caption
        {
            get { return AppResources.DownloadsViewModel_DeleteFileAreYouSure_Caption; }
        }

        public string DownloadsViewModel_DeleteFileUndo_Body
        {
            get { return AppResources.DownloadsViewModel_DeleteFileUndo_Body; }
        }

        public string DownloadsViewModel_DeleteFileUndo_Caption
        {
            get { return AppResources.DownloadsViewModel_DeleteFileUndo_Caption; }
        }

        /// <summary>
        /// The Sponsors description, title, option label and dialog pair are independent entries.
        /// Whether sponsors are shown at all is decided outside this class.
        /// </summary>
        public string LaunchPad_SectionDescription_Sponsors { get { return AppResources.LaunchPad_SectionDescription_Sponsors; } }

        public string LaunchPad_SectionTitle_Sponsors
        {
            get { return AppResources.LaunchPad_SectionTitle_Sponsors; }
        }

        public string Options_ShowSponsorsInLaunchpad
        {
            get { return AppResources.Options_ShowSponsorsInLaunchpad; }
        }

        public string LaunchPad_Dialogs_Sponsor_Body { get { return AppResources.LaunchPad_Dialogs_Sponsor_Body; } }
        public string LaunchPad_Dialogs_Sponsor_Caption { get { return AppResources.LaunchPad_Dialogs_Sponsor_Caption; } }

        /// <summary>
        /// Options_MinimizeAppBarOnScroll is text only. Options_AppBarButtonMinimizedLocation and
        /// its two location values, declared much later, are separate keys.
        /// </summary>
        public string Options_MinimizeAppBarOnScroll
        {
            get { return AppResources.Options_MinimizeAppBarOnScroll; }
        }

        /// <summary>
        /// DoubleTap and None are the two close-tab gesture labels. Global_GestureHint_DoubleTap,
        /// declared later, is a separate key that also mentions double tap.
        /// </summary>
        public string Enum_CloseTabGesture_DoubleTap { get { return AppResources.Enum_CloseTabGesture_DoubleTap; } }
        public string Enum_CloseTabGesture_None { get { return AppResources.Enum_CloseTabGesture_None; } }
        public string Options_CloseTabGesture_Title { get { return AppResources.Options_CloseTabGesture_Title; } }
        /// <summary>
        /// AppBar_UndoCloseTab has no Button_ or MenuItem_ part in its name, unlike most AppBar_
        /// keys. The prefix pattern is only a convention, and this key follows it loosely.
        /// </summary>
        public string AppBar_UndoCloseTab { get { return AppResources.AppBar_UndoCloseTab; } }
        public string Options_ShowCloseButtonOnTabs_Title { get { return AppResources.Options_ShowCloseButtonOnTabs_Title; } }
        /// <summary>
        /// CloseAllButSelected and DuplicateTab join the close-tab context-menu entry.
        /// MainViewModel_CloseAllTabsQuestion_Message, declared later, is a separate key.
        /// </summary>
        public string MainView_TabContextMenuItem_CloseAllButSelected { get { return AppResources.MainView_TabContextMenuItem_CloseAllButSelected; } }
        public string MainView_TabContextMenuItem_DuplicateTab { get { return AppResources.MainView_TabContextMenuItem_DuplicateTab; } }
        /// <summary>
        /// Option_DownloadImages_Title is the third images-related label, after
        /// Setting_DownloadImages. The DisableImages and EnableImages menu items and
        /// TabMenu_ShowImages follow as independent keys.
        /// </summary>
        public string Option_DownloadImages_Title { get { return AppResources.Option_DownloadImages_Title; } }
        public string AppBar_MenuItem_DisableImages { get { return AppResources.AppBar_MenuItem_DisableImages; } }
        public string AppBar_MenuItem_EnableImages { get { return AppResources.AppBar_MenuItem_EnableImages; } }
        public string TabMenu_ShowImages { get { return AppResources.TabMenu_ShowImages; } }
        /// <summary>
        /// The loading indicator message is fixed text and takes no progress value.
        /// </summary>
        public string WebBrowser_LoadingIndicatorMessage { get { return AppResources.WebBrowser_LoadingIndicatorMessage; } }
        public string Theming_Colors_Charcoal { get { return AppResources.Theming_Colors_Charcoal; } }
        public string Theming_Colors_Gray60 { get { return AppResources.Theming_Colors_Gray60; } }
        public string Theming_Colors_GrayLondon { get { return AppResources.Theming_Colors_GrayLondon; } }

        /// <summary>
        /// CriticalMemory, LowMemory and Never are option labels. The memory thresholds behind them
        /// are not in this class.
        /// </summary>
        public string Enum_TabVirtualizationCondition_CriticalMemory { get { return AppResources.Enum_TabVirtualizationCondition_CriticalMemory; } }
        public string Enum_TabVirtualizationCondition_LowMemory { get { return AppResources.Enum_TabVirtualizationCondition_LowMemory; } }
        public string Enum_TabVirtualizationCondition_Never { get { return AppResources.Enum_TabVirtualizationCondition_Never; } }

        /// <summary>
        /// The tab virtualization description and title are separate keys, and the description is
        /// returned whole with no substitution.
        /// </summary>
        public string Options_TabVirtualization_Description
        {
            get { return AppResources.Options_TabVirtualization_Description; }
        }

        public string Options_TabVirtualization_Title
        {
            get { return AppResources.Options_TabVirtualization_Title; }
        }

        public string LaunchPad_SectionTitle_Applications
        {
            get { return AppResources.LaunchPad_SectionTitle_Applications; }
        }

        /// <summary>
        /// EnterpriseAdministrationView_Title begins the enterprise entries. They are ordinary
        /// lookups with no role or licence checks in this class.
        /// </summary>
        public string EnterpriseAdministrationView_Title { get { return AppResources.EnterpriseAdministrationView_Title; } }

        /// <summary>
        /// AppBar_MenuItem_ShowAddressBar and Option_AllowAddressBar_Title are unrelated keys. The
        /// Enum_AddressBarMode_ entries declared later are another set again.
        /// </summary>
        public string AppBar_MenuItem_ShowAddressBar
        {
            get { return AppResources.AppBar_MenuItem_ShowAddressBar; }
        }

        public string Option_AllowAddressBar_Title { get { return AppResources.Option_AllowAddressBar_Title; } }

        /// <summary>
        /// Options_AllowedUrls_Title labels the list. The OptionsView_Options_ AllowedUrl entries
        /// declared later cover adding, confirming and deleting, each with its own key.
        /// </summary>
        public string Options_AllowedUrls_Title
        {
            get { return AppResources.Options_AllowedUrls_Title; }
        }

        /// <summary>
        /// ExportConfigurationView_Title and ExportConfiguration_Title, declared later, are two
        /// different keys that differ only by the View part.
        /// </summary>
        public string ExportConfigurationView_Title { get { return AppResources.ExportConfigurationView_Title; } }

        public string RemoteApplication_Title { get { return AppResources.RemoteApplication_Title; } }

        public string AboutView_Testers { get { return AppResources.AboutView_Testers; } }

        /// <summary>
        /// Options_PreventAppExit_Title is a label only. No exit is blocked or allowed here.
        /// </summary>
        public string Options_PreventAppExit_Title
        {
            get { return AppResources.Options_PreventAppExit_Title; }
        }

        /// <summary>
        /// This is a third close-tab key, apart from AppBar_Button_CloseTab and
        /// MainView_TabContextMenuItem_CloseTab.
        /// </summary>
        public string AppBar_MenuItem_CloseTab { get { return AppResources.AppBar_MenuItem_CloseTab; } }

        /// <summary>
        /// Three different keys report an imported configuration or a failed import:
        /// EnterpriseAdminViewModel_ConfigurationImported_Message,
        /// Enterprise_UnableToImportConfigurationFile_Message and
        /// Options_ConfigurationImported_Message. Each can be worded on its own.
        /// </summary>
        public string EnterpriseAdminViewModel_ConfigurationImported_Message
        {
            get { return AppResources.EnterpriseAdminViewModel_ConfigurationImported_Message; }
        }


        public string Enterprise_UnableToImportConfigurationFile_Message
        {
            get { return AppResources.Enterprise_UnableToImportConfigurationFile_Message; }
        }

        public string Options_ConfigurationImported_Message
        {
            get { return AppResources.Options_ConfigurationImported_Message; }
        }

        /// <summary>
        /// Options_RetrievingConfigurationFile_Message is fixed text. No file address is inserted,
        /// because this getter passes no arguments.
        /// </summary>
        public string Options_RetrievingConfigurationFile_Message
        {
            get { return AppResources.Options_RetrievingConfigurationFile_Message; }
        }

        /// <summary>
        /// AppBar_MenuItem_NewTab is separate from AppBar_Button_NewTab declared near the top, so
        /// one can be reworded without affecting the other.
        /// </summary>
        public string AppBar_MenuItem_NewTab { get { return AppResources.AppBar_MenuItem_NewTab; } }

        /// <summary>
        /// Option_BarcodeBeep_Title and Option_BarcodeVibrate_Title are labels only, and no scanner
        /// settings are read here.
        /// </summary>
        public string Option_BarcodeBeep_Title { get { return AppResources.Option_BarcodeBeep_Title; } }
        public string Option_BarcodeVibrate_Title { get { return AppResources.Option_BarcodeVibrate_Title; } }

        /// <summary>
        /// ImportConfiguration and ManageLicense are button texts. The actions behind them live
        /// outside this class.
        /// </summary>
        public string EnterpriseAdministrationView_Button_ImportConfiguration
        {
            get { return AppResources.EnterpriseAdministrationView_Button_ImportConfiguration; }
        }

        public string EnterpriseAdministrationView_Button_ManageLicense
        {
            get { return AppResources.EnterpriseAdministrationView_Button_ManageLicense; }
        }

        /// <summary>
        /// The EnterpriseAdministrationView_Run_ entries are separate short texts:
        /// AddApplicationsToThe, AndThenApplyItToOtherDevices, ConfigureTheAppInThe,
        /// ExportTheConfiguration, Launchpad, OptionsScreen, SetAConfigurationPassword and
        /// WhichWillBeAppliedAcrossAllDevices. No property here joins them. If a screen puts them
        /// into sentences, it fixes the order, and a language needing another word order has to
        /// change the screen, not this class.
        /// </summary>
        public string EnterpriseAdministrationView_Run_AddApplicationsToThe
        {
            get { return AppResources.EnterpriseAdministrationView_Run_AddApplicationsToThe; }
        }

        public string EnterpriseAdministrationView_Run_AndThenApplyItToOtherDevices
        {
            get { return AppResources.EnterpriseAdministrationView_Run_AndThenApplyItToOtherDevices; }
        }

        public string EnterpriseAdministrationView_Run_ConfigureTheAppInThe
        {
            get { return AppResources.EnterpriseAdministrationView_Run_ConfigureTheAppInThe; }
        }

        public string EnterpriseAdministrationView_Run_ExportTheConfiguration
        {
            get { return AppResources.EnterpriseAdministrationView_Run_ExportTheConfiguration; }
        }

        public string EnterpriseAdministrationView_Run_Launchpad
        {
            get { return AppResources.EnterpriseAdministrationView_Run_Launchpad; }
        }

        public string EnterpriseAdministrationView_Run_OptionsScreen
        {
            get { return AppResources.EnterpriseAdministrationView_Run_OptionsScreen; }
        }

        public string EnterpriseAdministrationView_Run_SetAConfigurationPassword
        {
            get { return AppResources.EnterpriseAdministrationView_Run_SetAConfigurationPassword; }
        }

        public string EnterpriseAdministrationView_Run_WhichWillBeAppliedAcrossAllDevices
        {
            get { return AppResources.EnterpriseAdministrationView_Run_WhichWillBeAppliedAcrossAllDevices; }
        }

        /// <summary>
        /// OtherTasks and StepsToLockdown_Title are section headings. The Tip entry below is a
        /// separate fixed text.
        /// </summary>
        public string EnterpriseAdministrationView_SectionTitle_OtherTasks
        {
            get { return AppResources.EnterpriseAdministrationView_SectionTitle_OtherTasks; }
        }

        public string EnterpriseAdministrationView_StepsToLockdown_Title
        {
            get { return AppResources.EnterpriseAdministrationView_StepsToLockdown_Title; }
        }

        public string EnterpriseAdministrationView_Tip_YouCanImportUsingNfc
        {
            get { return AppResources.EnterpriseAdministrationView_Tip_YouCanImportUsingNfc; }
        }

        /// <summary>
        /// The Enterprise_ password wording covers asking, entering, confirming and reporting
        /// success. This class stores no password, and only
        /// Enterprise_EnterPasswordDialog_Message_Format1 takes a value, which its caller fills.
        /// </summary>
        public string Enterprise_AreYouSureYouWishToSetAPassword_Message
        {
            get { return AppResources.Enterprise_AreYouSureYouWishToSetAPassword_Message; }
        }

        public string Enterprise_EnterConfigurationPassword_Message
        {
            get { return AppResources.Enterprise_EnterConfigurationPassword_Message; }
        }

        /// <summary>
        /// The Format1 pattern is returned raw. string.Format(pattern, value) fills {0}, and the
        /// other Enterprise_ password texts need no argument.
        /// </summary>
        public string Enterprise_EnterPasswordDialog_Message_Format1
        {
            get { return AppResources.Enterprise_EnterPasswordDialog_Message_Format1; }
        }

        /// <summary>
        /// The must-be-admin message is fixed text. The admin check that leads to it happens
        /// outside this class.
        /// </summary>
        public string Enterprise_MustBeSignedInAsAdmin_Message
        {
            get { return AppResources.Enterprise_MustBeSignedInAsAdmin_Message; }
        }

        public string Enterprise_PasswordSet_Toast
        {
            get { return AppResources.Enterprise_PasswordSet_Toast; }
        }

        public string Enterprise_WouldYouLikeToSetAPassword_Caption
        {
            get { return AppResources.Enterprise_WouldYouLikeToSetAPassword_Caption; }
        }

        public string Enterprise_WouldYouLikeToSetAPassword_Message
        {
            get { return AppResources.Enterprise_WouldYouLikeToSetAPassword_Message; }
        }

        /// <summary>
        /// The ExportConfigurationView_ entries are a dismiss hint, a saved toast, three option
        /// labels, a too-large message and, later, a tip and an export text. No size limit is held
        /// here, even though one message names the case.
        /// </summary>
        public string ExportConfigurationView_DismissThisDialogWhenFinished_Message
        {
            get { return AppResources.ExportConfigurationView_DismissThisDialogWhenFinished_Message; }
        }

        public string ExportConfigurationView_FileSaved_Toast
        {
            get { return AppResources.ExportConfigurationView_FileSaved_Toast; }
        }

        public string ExportConfigurationView_Option_Nfc
        {
            get { return AppResources.ExportConfigurationView_Option_Nfc; }
        }

        public string ExportConfigurationView_Option_OtherApps
        {
            get { return AppResources.ExportConfigurationView_Option_OtherApps; }
        }

        public string ExportConfigurationView_Option_SaveFileAs
        {
            get { return AppResources.ExportConfigurationView_Option_SaveFileAs; }
        }

        public string ExportConfigurationView_UnableToSendFileBecauseItsTooLarge_Message
        {
            get { return AppResources.ExportConfigurationView_UnableToSendFileBecauseItsTooLarge_Message; }
        }

        /// <summary>
        /// ExportConfiguration_Title differs from ExportConfigurationView_Title only by the View
        /// part. A binding must use the name it means.
        /// </summary>
        public string ExportConfiguration_Title { get { return AppResources.ExportConfiguration_Title; } }

        /// <summary>
        /// Global_UnknownError_Toast carries no error code. Global_ErrorCode_Format1, declared
        /// later, is the pattern that takes one.
        /// </summary>
        public string Global_UnknownError_Toast { get { return AppResources.Global_UnknownError_Toast; } }

        /// <summary>
        /// The LaunchPad_DeleteApplication_Caption has no body property in this class, so a
        /// confirmation built on it takes its body text from elsewhere.
        /// </summary>
        public string LaunchPad_DeleteApplication_Caption
        {
            get { return AppResources.LaunchPad_DeleteApplication_Caption; }
        }

        /// <summary>
        /// SignIn and SignOut are two button texts. Sign-in state is not kept here, and
        /// AppBar_Button_SignOut declared later is a third, separate key.
        /// </summary>
        public string OptionsView_ButtonText_SignIn { get { return AppResources.OptionsView_ButtonText_SignIn; } }
        public string OptionsView_ButtonText_SignOut { get { return AppResources.OptionsView_ButtonText_SignOut; } }

        public string OptionsView_Options_AddAllowedUrl
        {
            get { return AppResources.OptionsView_Options_AddAllowedUrl; }
        }

        public string OptionsView_Options_AllowedUrlAdded_Toast
        {
            get { return AppResources.OptionsView_Options_AllowedUrlAdded_Toast; }
        }

        public string OptionsView_Options_DeleteAllowedUrlConfirmation_Caption
        {
            get { return AppResources.OptionsView_Options_DeleteAllowedUrlConfirmation_Caption; }
        }

        /// <summary>
        /// The RemoteApplicationView_Option_ entries label per-application settings, for example
        /// the barcode reader, keyboard wedge, pre-scan and post-scan scripts, symbologies, and
        /// later text zoom, screen rotation and user agent. Each is a label only, and none reads or
        /// stores a setting value.
        /// </summary>
        public string RemoteApplicationView_Option_BarcodeReader
        {
            get { return AppResources.RemoteApplicationView_Option_BarcodeReader; }
        }

        /// <summary>
        /// PageHostApiEnabled is declared between two multi-line getters but works the same. Layout
        /// and placement do not matter.
        /// </summary>
        public string RemoteApplicationView_Option_PageHostApiEnabled { get { return AppResources.RemoteApplicationView_Option_PageHostApiEnabled; } }

        public string RemoteApplicationView_Option_KeyboardWedge
        {
            get { return AppResources.RemoteApplicationView_Option_KeyboardWedge; }
        }

        public string RemoteApplicationView_Option_MoveToNextField
        {
            get { return AppResources.RemoteApplicationView_Option_MoveToNextField; }
        }

        public string RemoteApplicationView_Option_PostScanJavaScript
        {
            get { return AppResources.RemoteApplicationView_Option_PostScanJavaScript; }
        }

        public string RemoteApplicationView_Option_PreScanJavaScript
        {
            get { return AppResources.RemoteApplicationView_Option_PreScanJavaScript; }
        }

        public string ExportConfigurationView_TipProvisionMultipleDevices_Message
        {
            get { return AppResources.ExportConfigurationView_TipProvisionMultipleDevices_Message; }
        }

        public string Options_ConfigurationFileUrl_Description
        {
            get { return AppResources.Options_ConfigurationFileUrl_Description; }
        }

        public string Options_ConfigurationFileUrl_Title
        {
            get { return AppResources.Options_ConfigurationFileUrl_Title; }
        }

        /// <summary>
        /// ScanDataPostamble and ScanDataPreamble are labels. The actual text added around scan
        /// data is configured elsewhere.
        /// </summary>
        public string RemoteApplicationView_Option_ScanDataPostamble
        {
            get { return AppResources.RemoteApplicationView_Option_ScanDataPostamble; }
        }

        public string RemoteApplicationView_Option_ScanDataPreamble
        {
            get { return AppResources.RemoteApplicationView_Option_ScanDataPreamble; }
        }

        public string RemoteApplicationView_Option_Symbologies
        {
            get { return AppResources.RemoteApplicationView_Option_Symbologies; }
        }

        /// <summary>
        /// The ApplicationSaved toast is fixed text and names no application, because this getter
        /// takes no argument.
        /// </summary>
        public string RemoteApplicationView_ApplicationSaved_Toast
        {
            get { return AppResources.RemoteApplicationView_ApplicationSaved_Toast; }
        }

        /// <summary>
        /// The nine Enum_BackgroundTransferStatus_ entries are separate from the nine
        /// Enums_TransferStatus_ entries above. Both sets contain a Completed key, but the two are
        /// different entries, so a caller that maps statuses must point at the set it means.
        /// </summary>
        public string Enum_BackgroundTransferStatus_Canceled { get { return AppResources.Enum_BackgroundTransferStatus_Canceled; } }
        public string Enum_BackgroundTransferStatus_Completed { get { return AppResources.Enum_BackgroundTransferStatus_Completed; } }
        public string Enum_BackgroundTransferStatus_Error { get { return AppResources.Enum_BackgroundTransferStatus_Error; } }
        public string Enum_BackgroundTransferStatus_Idle { get { return AppResources.Enum_BackgroundTransferStatus_Idle; } }
        public string Enum_BackgroundTransferStatus_PausedByApplication { get { return AppResources.Enum_BackgroundTransferStatus_PausedByApplication; } }
        public string Enum_BackgroundTransferStatus_PausedCostedNetwork { get { return AppResources.Enum_BackgroundTransferStatus_PausedCostedNetwork; } }
        public string Enum_BackgroundTransferStatus_PausedNoNetwork { get { return AppResources.Enum_BackgroundTransferStatus_PausedNoNetwork; } }
        public string Enum_BackgroundTransferStatus_PausedSystemPolicy { get { return AppResources.Enum_BackgroundTransferStatus_PausedSystemPolicy; } }
        public string Enum_BackgroundTransferStatus_Running { get { return AppResources.Enum_BackgroundTransferStatus_Running; } }
        /// <summary>
        /// Options_AutoHideTabs is a label with no _Title suffix, which the naming does not
        /// require.
        /// </summary>
        public string Options_AutoHideTabs { get { return AppResources.Options_AutoHideTabs; } }
        /// <summary>
        /// The AppIsNowFree body and caption are plain text, and no licence state is checked here.
        /// </summary>
        public string Dialogs_AppIsNowFree_Body { get { return AppResources.Dialogs_AppIsNowFree_Body; } }
        public string Dialogs_AppIsNowFree_Caption { get { return AppResources.Dialogs_AppIsNowFree_Caption; } }
        /// <summary>
        /// DonateView_BubbleText and DonateView_Title are the versions without the _Old suffix.
        /// Both the _Old and plain forms remain reachable through their own properties.
        /// </summary>
        public string DonateView_BubbleText { get { return AppResources.DonateView_BubbleText; } }
        public string DonateView_Title { get { return AppResources.DonateView_Title; } }

        /// <summary>
        /// FullScreen and Normal are the two screen mode labels under Options_ScreenModeAtLaunch.
        /// The mode is not stored or applied here.
        /// </summary>
        public string Enum_ScreenMode_FullScreen
        {
            get { return AppResources.Enum_ScreenMode_FullScreen; }
        }

        public string Enum_ScreenMode_Normal
        {
            get { return AppResources.Enum_ScreenMode_Normal; }
        }

        public string Options_ScreenModeAtLaunch
        {
            get { return AppResources.Options_ScreenModeAtLaunch; }
        }

        /// <summary>
        /// Options_ListenToPageRate_Title is a label, and the rate value is held elsewhere.
        /// </summary>
        public string Options_ListenToPageRate_Title
        {
            get { return AppResources.Options_ListenToPageRate_Title; }
        }

        /// <summary>
        /// The licence-related texts cover import failure, import success, server connection,
        /// server refresh, an unreachable server and the server address. None of them contacts a
        /// server or reads a licence; they only supply wording.
        /// </summary>
        public string Enterprise_UnableToImportLicense_Message
        {
            get { return AppResources.Enterprise_UnableToImportLicense_Message; }
        }

        /// <summary>
        /// Option_ImportSslCertificate_Title and Dialogs_CertificateInstalled_Message are separate
        /// keys. Dialog_CertificateInvalid_Title and its body, declared later, are another pair. No
        /// certificate is handled here.
        /// </summary>
        public string Option_ImportSslCertificate_Title
        {
            get { return AppResources.Option_ImportSslCertificate_Title; }
        }

        public string Dialogs_CertificateInstalled_Message
        {
            get { return AppResources.Dialogs_CertificateInstalled_Message; }
        }

        public string Licensing_LicenseImportedSuccessfullyMessage_Body
        {
            get { return AppResources.Licensing_LicenseImportedSuccessfullyMessage_Body; }
        }

        public string Options_ConnectingToLicenseServer_Toast
        {
            get { return AppResources.Options_ConnectingToLicenseServer_Toast; }
        }

        public string Options_EnterpriseLicenseServerRefresh_Title
        {
            get { return AppResources.Options_EnterpriseLicenseServerRefresh_Title; }
        }

        public string Options_LicenseServerUnreachableMessage
        {
            get { return AppResources.Options_LicenseServerUnreachableMessage; }
        }

        /// <summary>
        /// The LicenseServerUrl description and title are separate. No address is stored in them by
        /// this class.
        /// </summary>
        public string Options_LicenseServerUrl_Description
        {
            get { return AppResources.Options_LicenseServerUrl_Description; }
        }

        public string Options_LicenseServerUrl_Title
        {
            get { return AppResources.Options_LicenseServerUrl_Title; }
        }
        /// <summary>
        /// The LicenseInvalid message is fixed text, and the Format1 error-code pattern below it is
        /// separate. A caller that shows both reads and formats them one after the other.
        /// </summary>
        public string EnterpriseLicensingService_LicenseInvalid_Message { get { return AppResources.EnterpriseLicensingService_LicenseInvalid_Message; } }
        /// <summary>
        /// The pattern is returned raw. For a pattern of "{0}" and a code of 404,
        /// string.Format(pattern, 404) gives "404". With no argument, string.Format throws
        /// FormatException.
        /// </summary>
        public string Global_ErrorCode_Format1 { get { return AppResources.Global_ErrorCode_Format1; } }
        /// <summary>
        /// Append and Replace are declared here, and Prepend a few lines later. All three are
        /// Enum_ScanInsertMode_ labels with independent keys.
        /// </summary>
        public string Enum_ScanInsertMode_Append { get { return AppResources.Enum_ScanInsertMode_Append; } }
        public string Enum_ScanInsertMode_Replace { get { return AppResources.Enum_ScanInsertMode_Replace; } }

        public string RemoteApplicationView_Option_ScanInsertMode
        {
            get { return AppResources.RemoteApplicationView_Option_ScanInsertMode; }
        }

        public string Enum_ScanInsertMode_Prepend { get { return AppResources.Enum_ScanInsertMode_Prepend; } }
        /// <summary>
        /// AddFolder and SelectItems are Favourites app bar labels, and Favourites_AppBar_SortBy
        /// comes later. Each is a separate key.
        /// </summary>
        public string Favourites_AppBar_AddFolder { get { return AppResources.Favourites_AppBar_AddFolder; } }
        public string Favourites_AppBar_SelectItems { get { return AppResources.Favourites_AppBar_SelectItems; } }
        /// <summary>
        /// The Global_Phrase_ entries, such as Delete, Edit, Enabled, Undo and later Export,
        /// Import, Add, New, Url, Help, Name, JavaScript, Css and OverrideGlobalSetting, are short
        /// shared words. Global_Phrase_Import and Global_Import are two different keys despite the
        /// shared word.
        /// </summary>
        public string Global_Phrase_Delete { get { return AppResources.Global_Phrase_Delete; } }
        public string Global_Phrase_Edit { get { return AppResources.Global_Phrase_Edit; } }
        public string Global_Phrase_Enabled { get { return AppResources.Global_Phrase_Enabled; } }
        public string Global_Phrase_Undo { get { return AppResources.Global_Phrase_Undo; } }
        public string Global_GestureHint_DoubleTap { get { return AppResources.Global_GestureHint_DoubleTap; } }
        public string AppBar_Button_Home { get { return AppResources.AppBar_Button_Home; } }
        /// <summary>
        /// AddressBar_Go is a single label and does nothing on its own; navigation is started
        /// elsewhere.
        /// </summary>
        public string AddressBar_Go { get { return AppResources.AddressBar_Go; } }
        /// <summary>
        /// Dialogs_DestinationLabel labels the choice between the two Enum_DownloadDestination_
        /// entries. Which storage is actually used is decided outside this class.
        /// </summary>
        public string Dialogs_DestinationLabel { get { return AppResources.Dialogs_DestinationLabel; } }
        public string Enum_DownloadDestination_ExternalStorage { get { return AppResources.Enum_DownloadDestination_ExternalStorage; } }
        public string Enum_DownloadDestination_LocalStorage { get { return AppResources.Enum_DownloadDestination_LocalStorage; } }
        /// <summary>
        /// Favourites_Folder_Unsorted is a display name only. If a folder of that kind exists, it
        /// is identified by something other than this text.
        /// </summary>
        public string Favourites_Folder_Unsorted { get { return AppResources.Favourites_Folder_Unsorted; } }
        public string FavouriteEditor_Folder { get { return AppResources.FavouriteEditor_Folder; } }
        public string FavouriteEditor_Name { get { return AppResources.FavouriteEditor_Name; } }
        public string FavouriteEditor_Url { get { return AppResources.FavouriteEditor_Url; } }
        public string Favourites_EditDialogTitle { get { return AppResources.Favourites_EditDialogTitle; } }
        /// <summary>
        /// More Theming_Colors_ names are added here. As with the earlier ones, each returns only a
        /// display name.
        /// </summary>
        public string Theming_Colors_Amber { get { return AppResources.Theming_Colors_Amber; } }
        public string Theming_Colors_BlueGrey { get { return AppResources.Theming_Colors_BlueGrey; } }
        public string Theming_Colors_Cyan { get { return AppResources.Theming_Colors_Cyan; } }
        public string Theming_Colors_DeepOrange { get { return AppResources.Theming_Colors_DeepOrange; } }
        public string Theming_Colors_DeepPurple { get { return AppResources.Theming_Colors_DeepPurple; } }
        public string Theming_Colors_Indigo { get { return AppResources.Theming_Colors_Indigo; } }
        public string Theming_Colors_LightBlue { get { return AppResources.Theming_Colors_LightBlue; } }
        public string Theming_Colors_LightGreen { get { return AppResources.Theming_Colors_LightGreen; } }
        public string Theming_Colors_Yellow { get { return AppResources.Theming_Colors_Yellow; } }
        /// <summary>
        /// The SavedFileDescription entry has no format suffix, so it is used as fixed text.
        /// </summary>
        public string DownloadService_SavedFileDescription { get { return AppResources.DownloadService_SavedFileDescription; } }
        public string Favourites_AddFolder_FolderName_Label { get { return AppResources.Favourites_AddFolder_FolderName_Label; } }
        /// <summary>
        /// The CloseAllTabsQuestion message has no matching caption property here. A dialog built
        /// on it takes its caption from another key.
        /// </summary>
        public string MainViewModel_CloseAllTabsQuestion_Message { get { return AppResources.MainViewModel_CloseAllTabsQuestion_Message; } }
        public string MainViewModel_PrivateBrowsingDisabled_Caption { get { return AppResources.MainViewModel_PrivateBrowsingDisabled_Caption; } }
        /// <summary>
        /// Dialog_Yes is declared well away from Dialog_No and Dialog_Never. All three are ordinary
        /// lookups, and their placement does not matter.
        /// </summary>
        public string Dialog_Yes { get { return AppResources.Dialog_Yes; } }
        /// <summary>
        /// Disabling and Enabling captions join the Enabled and Disabled ones. These four
        /// private-browsing captions are separate keys.
        /// </summary>
        public string MainViewModel_PrivateBrowsingDisabling_Caption { get { return AppResources.MainViewModel_PrivateBrowsingDisabling_Caption; } }
        public string MainViewModel_PrivateBrowsingEnabling_Caption { get { return AppResources.MainViewModel_PrivateBrowsingEnabling_Caption; } }

        /// <summary>
        /// CreateUsingHeading, OpenInPrivateBrowsingMode, RequirePasscode and ShowImage extend the
        /// EditPageTile dialog texts. None of them stores a tile setting.
        /// </summary>
        public string Dialogs_EditPageTile_CreateUsingHeading
        {
            get { return AppResources.Dialogs_EditPageTile_CreateUsingHeading; }
        }

        public string Dialogs_EditPageTile_OpenInPrivateBrowsingMode
        {
            get { return AppResources.Dialogs_EditPageTile_OpenInPrivateBrowsingMode; }
        }

        public string Dialogs_EditPageTile_RequirePasscode
        {
            get { return AppResources.Dialogs_EditPageTile_RequirePasscode; }
        }

        public string Dialogs_EditPageTile_ShowImage
        {
            get { return AppResources.Dialogs_EditPageTile_ShowImage; }
        }

        /// <summary>
        /// AllTabs and CurrentTab are the two PageTileIncludeMode labels. The chosen mode is held
        /// elsewhere.
        /// </summary>
        public string Enum_PageTileIncludeMode_AllTabs
        {
            get { return AppResources.Enum_PageTileIncludeMode_AllTabs; }
        }

        public string Enum_PageTileIncludeMode_CurrentTab
        {
            get { return AppResources.Enum_PageTileIncludeMode_CurrentTab; }
        }

        /// <summary>
        /// PasscodeEntry_ is a third passcode prefix, after PasscodeEntryViewModel_ and
        /// PasscodeOption_. The RequirePasscode and EnterExistingPasscode descriptions are
        /// independent keys.
        /// </summary>
        public string PasscodeEntry_RequirePasscode_Description { get { return AppResources.PasscodeEntry_RequirePasscode_Description; } }

        public string PasscodeEntry_EnterExistingPasscode_Description
        {
            get { return AppResources.PasscodeEntry_EnterExistingPasscode_Description; }
        }

        /// <summary>
        /// The caption pattern is returned raw. A caller passes the value for {0} with
        /// string.Format, and showing it unformatted leaves the braces in view.
        /// </summary>
        public string WebBrowser_MessageFromWebpage_Caption_Format1
        {
            get { return AppResources.WebBrowser_MessageFromWebpage_Caption_Format1; }
        }

        /// <summary>
        /// The two coach-mark texts are fixed. Whether a coach mark is shown is controlled
        /// elsewhere, for example through Options_SwipeForLaunchpadCoachMarkEnabled_Title.
        /// </summary>
        public string CoachMark_SwipeLeftToOpenHub
        {
            get { return AppResources.CoachMark_SwipeLeftToOpenHub; }
        }

        public string CoachMark_SwipeRightToOpenLaunchpad
        {
            get { return AppResources.CoachMark_SwipeRightToOpenLaunchpad; }
        }

        public string Theming_Colors_BlueOcean
        {
            get { return AppResources.Theming_Colors_BlueOcean; }
        }

        /// <summary>
        /// Global_GotIt, Global_Next and Global_Skip are generic button words used next to the
        /// Welcome_ slides, but they are separate keys from them.
        /// </summary>
        public string Global_GotIt { get { return AppResources.Global_GotIt; } }
        public string Global_Next { get { return AppResources.Global_Next; } }
        public string Global_Skip { get { return AppResources.Global_Skip; } }
        /// <summary>
        /// The Welcome_ slides come as Slide1 to Slide4, each with a Title and a Body, plus i
        /// variants for slides 2 to 4. The declaration order here is mixed, with Slide1 after
        /// Slide4, and it has no effect: a slide screen reads each key it needs by name.
        /// </summary>
        public string Welcome_Slide2_Body { get { return AppResources.Welcome_Slide2_Body; } }
        public string Welcome_Slide2_Title { get { return AppResources.Welcome_Slide2_Title; } }
        public string Welcome_Slide2i_Title { get { return AppResources.Welcome_Slide2i_Title; } }
        public string Welcome_Slide2i_Body { get { return AppResources.Welcome_Slide2i_Body; } }
        public string Welcome_Slide3_Body { get { return AppResources.Welcome_Slide3_Body; } }
        public string Welcome_Slide3_Title { get { return AppResources.Welcome_Slide3_Title; } }
        public string Welcome_Slide3i_Body { get { return AppResources.Welcome_Slide3i_Body; } }
        public string Welcome_Slide3i_Title { get { return AppResources.Welcome_Slide3i_Title; } }
        public string Welcome_Slide4_Body { get { return AppResources.Welcome_Slide4_Body; } }
        public string Welcome_Slide4_Title { get { return AppResources.Welcome_Slide4_Title; } }
        /// <summary>
        /// Slide1 is declared after Slide4 but behaves no differently. Property order plays no part
        /// in binding or lookup.
        /// </summary>
        public string Welcome_Slide1_Body { get { return AppResources.Welcome_Slide1_Body; } }
        public string Welcome_Slide1_Title { get { return AppResources.Welcome_Slide1_Title; } }
        public string Welcome_Slide4i_Body { get { return AppResources.Welcome_Slide4i_Body; } }
        public string Welcome_Slide4i_Title { get { return AppResources.Welcome_Slide4i_Title; } }
        /// <summary>
        /// The MediaController_ entries are Forward, Resume, Rewind, Stop and Pause. They are
        /// labels only, and media control happens outside this class.
        /// </summary>
        public string Theming_Colors_PetrolBlue { get { return AppResources.Theming_Colors_PetrolBlue; } }
        public string MediaController_Forward { get { return AppResources.MediaController_Forward; } }
        public string MediaController_Resume { get { return AppResources.MediaController_Resume; } }
        public string MediaController_Rewind { get { return AppResources.MediaController_Rewind; } }
        public string MediaController_Stop { get { return AppResources.MediaController_Stop; } }
        public string MediaController_Pause { get { return AppResources.MediaController_Pause; } }

        /// <summary>
        /// The DownloadSpeechEngine caption and body are separate. This is one more speech-related
        /// pair, alongside the earlier NotInstalled and NotSupported ones.
        /// </summary>
        public string Dialogs_TextToSpeech_DownloadSpeechEngine_Caption
        {
            get { return AppResources.Dialogs_TextToSpeech_DownloadSpeechEngine_Caption; }
        }

        public string Dialogs_TextToSpeech_DownloadSpeechEngine_Body
        {
            get { return AppResources.Dialogs_TextToSpeech_DownloadSpeechEngine_Body; }
        }

        /// <summary>
        /// Global_Expand and ApplicationBar_ExpandButton_ContentDescription are separate keys. The
        /// second has its own wording, even where both refer to the same control.
        /// </summary>
        public string Global_Expand { get { return AppResources.Global_Expand; } }
        public string Theming_Colors_Glass { get { return AppResources.Theming_Colors_Glass; } }

        public string ApplicationBar_ExpandButton_ContentDescription
        {
            get { return AppResources.ApplicationBar_ExpandButton_ContentDescription; }
        }

        /// <summary>
        /// Tab_MenuItem_OpenTabMenu uses a Tab_ prefix, unlike the TabMenu_ entries. The two
        /// prefixes are different names.
        /// </summary>
        public string Tab_MenuItem_OpenTabMenu { get { return AppResources.Tab_MenuItem_OpenTabMenu; } }
        /// <summary>
        /// Global_ExperimentalFeature is a generic marker text, and Option_AdBlockerEnabled_Title
        /// is an unrelated label that follows it.
        /// </summary>
        public string Global_ExperimentalFeature { get { return AppResources.Global_ExperimentalFeature; } }
        public string Option_AdBlockerEnabled_Title { get { return AppResources.Option_AdBlockerEnabled_Title; } }

        /// <summary>
        /// The fingerprint setting label and the AuthenticationFailed toast caption are separate
        /// keys. No fingerprint check happens here.
        /// </summary>
        public string Options_RequireFingerprintAuthorizationAtLaunch { get { return AppResources.Options_RequireFingerprintAuthorizationAtLaunch; } }

        public string FingerprintService_AuthenticationFailed_Toast_Caption
        {
            get { return AppResources.FingerprintService_AuthenticationFailed_Toast_Caption; }
        }

        /// <summary>
        /// The A_ScreenShots_ and A_NewScreenShots_ entries are ordinary getters like the rest.
        /// Some end in _Title or _Blurb and some have no suffix, and each name must be copied as it
        /// stands.
        /// </summary>
        public string A_ScreenShots_ListenToPages { get { return AppResources.A_ScreenShots_ListenToPages; } }
        public string A_ScreenShots_PersonalAndPrivate { get { return AppResources.A_ScreenShots_PersonalAndPrivate; } }
        public string A_ScreenShots_PinPagesToTheLaunchpad { get { return AppResources.A_ScreenShots_PinPagesToTheLaunchpad; } }
        public string A_ScreenShots_ProtectWithPasscode { get { return AppResources.A_ScreenShots_ProtectWithPasscode; } }
        public string A_ScreenShots_SaveOpenPages { get { return AppResources.A_ScreenShots_SaveOpenPages; } }
        public string A_ScreenShots_Themable { get { return AppResources.A_ScreenShots_Themable; } }

        public string A_NewScreenShots_UltraPrivate_Title { get { return AppResources.A_NewScreenShots_UltraPrivate_Title; } }

        public string A_NewScreenShots_PasscodeOrFingerprintProtect
        {
            get { return AppResources.A_NewScreenShots_PasscodeOrFingerprintProtect; }
        }

        public string A_NewScreenShots_ListenToTheWeb_Title
        {
            get { return AppResources.A_NewScreenShots_ListenToTheWeb_Title; }
        }

        public string A_NewScreenShots_ListenToTheWeb_Blurb
        {
            get { return AppResources.A_NewScreenShots_ListenToTheWeb_Blurb; }
        }

        public string A_NewScreenShots_MakeItYours_Title
        {
            get { return AppResources.A_NewScreenShots_MakeItYours_Title; }
        }

        public string A_NewScreenShots_MakeItYours_Blurb
        {
            get { return AppResources.A_NewScreenShots_MakeItYours_Blurb; }
        }

        public string A_NewScreenShots_ShapedByMillions_Title
        {
            get { return AppResources.A_NewScreenShots_ShapedByMillions_Title; }
        }

        public string A_NewScreenShots_ThousandsOfFacebookFollowers
        {
            get { return AppResources.A_NewScreenShots_ThousandsOfFacebookFollowers; }
        }

        public string A_NewScreenShots_MillionsOfDownloadsOnWindows
        {
            get { return AppResources.A_NewScreenShots_MillionsOfDownloadsOnWindows; }
        }

        public string A_NewScreenShots_DiscoverNowWhyPeopleLoveSurfyBrowser
        {
            get { return AppResources.A_NewScreenShots_DiscoverNowWhyPeopleLoveSurfyBrowser; }
        }

        /// <summary>
        /// Website_Wikipedia_Title is a single fixed text and holds no address.
        /// </summary>
        public string Website_Wikipedia_Title { get { return AppResources.Website_Wikipedia_Title; } }

        /// <summary>
        /// Options_WebPageTextSize is a label with no size value.
        /// RemoteApplicationView_Option_TextZoom, declared later, is a separate key.
        /// </summary>
        public string Options_WebPageTextSize
        {
            get { return AppResources.Options_WebPageTextSize; }
        }

        /// <summary>
        /// Options_PauseBrowserTabWhenInactive_Title is a label, and pausing is done elsewhere.
        /// </summary>
        public string Options_PauseBrowserTabWhenInactive_Title { get { return AppResources.Options_PauseBrowserTabWhenInactive_Title; } }
        public string Global_Phrase_Export { get { return AppResources.Global_Phrase_Export; } }
        public string Global_Phrase_Import { get { return AppResources.Global_Phrase_Import; } }

        /// <summary>
        /// The orientation indicator label is separate from the MainView_OrientationOverlay
        /// entries.
        /// </summary>
        public string Options_OrientationIndicatorEnabled_Title
        {
            get { return AppResources.Options_OrientationIndicatorEnabled_Title; }
        }

        /// <summary>
        /// CopyImageUrl is separate from CopyLink. Both are context-menu labels.
        /// </summary>
        public string WebBrowser_ContextMenu_CopyImageUrl { get { return AppResources.WebBrowser_ContextMenu_CopyImageUrl; } }

        /// <summary>
        /// AppBar_Button_ShowEnterpriseAdministration is a label, and whether the button is shown
        /// is decided outside this class.
        /// </summary>
        public string AppBar_Button_ShowEnterpriseAdministration
        {
            get { return AppResources.AppBar_Button_ShowEnterpriseAdministration; }
        }

        public string Global_Copy { get { return AppResources.Global_Copy; } }
        /// <summary>
        /// Global_FileSavedToPath_Format1 and Global_SaveFileFailedWithReason_Format1 are both
        /// patterns returned raw. Each needs one value from its caller: a path for the first and a
        /// reason for the second, going by their names.
        /// </summary>
        public string Global_FileSavedToPath_Format1 { get { return AppResources.Global_FileSavedToPath_Format1; } }
        public string Global_Import { get { return AppResources.Global_Import; } }
        public string Global_Save { get { return AppResources.Global_Save; } }
        public string Global_SaveFileFailedWithReason_Format1 { get { return AppResources.Global_SaveFileFailedWithReason_Format1; } }
        public string Global_Share { get { return AppResources.Global_Share; } }
        /// <summary>
        /// LicenseView_LicenseCode, LicenseView_DeviceSerial, LicenseView_Title and
        /// LicenseView_License are labels. No code or serial value is read here.
        /// </summary>
        public string LicenseView_LicenseCode { get { return AppResources.LicenseView_LicenseCode; } }

        public string LicenseView_PleaseContactUsAt
        {
            get { return AppResources.LicenseView_PleaseContactUsAt; }
        }

        public string LicenseView_DeviceSerial { get { return AppResources.LicenseView_DeviceSerial; } }
        public string LicenseView_Title { get { return AppResources.LicenseView_Title; } }
        public string DeviceConfiguration_Title { get { return AppResources.DeviceConfiguration_Title; } }
        /// <summary>
        /// The Enum_DeviceSdkId_ entries here are Bluebird, Datalogic, Emdk, Honeywell, Toughpad,
        /// Urovo and Unknown, and CipherLab is declared much later. This class does not map them to
        /// any enum, so a lookup by value name through GetString is not compile-checked.
        /// </summary>
        public string Enum_DeviceSdkId_Bluebird { get { return AppResources.Enum_DeviceSdkId_Bluebird; } }
        public string Enum_DeviceSdkId_Datalogic { get { return AppResources.Enum_DeviceSdkId_Datalogic; } }
        public string Enum_DeviceSdkId_Emdk { get { return AppResources.Enum_DeviceSdkId_Emdk; } }
        public string Enum_DeviceSdkId_Honeywell { get { return AppResources.Enum_DeviceSdkId_Honeywell; } }
        public string Enum_DeviceSdkId_Toughpad { get { return AppResources.Enum_DeviceSdkId_Toughpad; } }
        public string Enum_DeviceSdkId_Urovo { get { return AppResources.Enum_DeviceSdkId_Urovo; } }
        public string Enum_DeviceSdkId_Unknown { get { return AppResources.Enum_DeviceSdkId_Unknown; } }
        /// <summary>
        /// DeviceSdkChooser_Title and DeviceConfiguration_Title are separate titles for related
        /// screens.
        /// </summary>
        public string DeviceSdkChooser_Title { get { return AppResources.DeviceSdkChooser_Title; } }

        /// <summary>
        /// HardwareBackButtonAction, TextZoom, ScreenRotation and ScanTerminator are more
        /// per-application labels. The global Options_HardwareBackButtonAction, declared later, is
        /// a separate key from the RemoteApplicationView_ one.
        /// </summary>
        public string RemoteApplicationView_Option_HardwareBackButtonAction
        {
            get { return AppResources.RemoteApplicationView_Option_HardwareBackButtonAction; }
        }

        public string RemoteApplicationView_Option_TextZoom { get { return AppResources.RemoteApplicationView_Option_TextZoom; } }

        public string RemoteApplicationView_Option_ScreenRotation
        {
            get { return AppResources.RemoteApplicationView_Option_ScreenRotation; }
        }

        public string RemoteApplicationView_Option_ScanTerminator
        {
            get { return AppResources.RemoteApplicationView_Option_ScanTerminator; }
        }

        /// <summary>
        /// Option_DimmerLevel_Title labels the level setting. The dimmer menu items are separate
        /// keys.
        /// </summary>
        public string Option_DimmerLevel_Title { get { return AppResources.Option_DimmerLevel_Title; } }
        public string OptionCategories_Device { get { return AppResources.OptionCategories_Device; } }

        /// <summary>
        /// Option_VendorConfiguration_Title and Option_OverrideVendorConfiguration_Title, declared
        /// later, are separate entries.
        /// </summary>
        public string Option_VendorConfiguration_Title
        {
            get { return AppResources.Option_VendorConfiguration_Title; }
        }

        /// <summary>
        /// Option_ResetDeviceConfiguration_Title is the label. The reset question is the Format1
        /// pattern Options_ResetDeviceConfigurationQuestion_Format1, declared much later, which
        /// uses the plural prefix.
        /// </summary>
        public string Option_ResetDeviceConfiguration_Title { get { return AppResources.Option_ResetDeviceConfiguration_Title; } }
        public string OptionCategories_Security { get { return AppResources.OptionCategories_Security; } }
        public string Global_Phrase_Add { get { return AppResources.Global_Phrase_Add; } }
        public string Global_Phrase_New { get { return AppResources.Global_Phrase_New; } }
        public string Global_Phrase_Url { get { return AppResources.Global_Phrase_Url; } }
        /// <summary>
        /// UrlRule_IsRegularExpression and UrlRule_MatchAction are field labels. No URL matching
        /// happens here, and the allow and deny labels are the Enum_UrlRuleAction_ entries.
        /// </summary>
        public string UrlRule_IsRegularExpression { get { return AppResources.UrlRule_IsRegularExpression; } }
        public string UrlRule_MatchAction { get { return AppResources.UrlRule_MatchAction; } }
        /// <summary>
        /// Option_UrlRules_Title and UrlRules_Title are two separate keys, one in the options list
        /// and one on the rules screen.
        /// </summary>
        public string Option_UrlRules_Title { get { return AppResources.Option_UrlRules_Title; } }
        public string UrlRules_Title { get { return AppResources.UrlRules_Title; } }
        public string Global_Phrase_Help { get { return AppResources.Global_Phrase_Help; } }
        public string Global_Phrase_Name { get { return AppResources.Global_Phrase_Name; } }
        /// <summary>
        /// The help bodies for URL rules and JavaScript items are returned whole. Any example text
        /// inside them is not checked or run.
        /// </summary>
        public string UrlRules_Help_Body { get { return AppResources.UrlRules_Help_Body; } }
        public string JavaScriptItems_Title { get { return AppResources.JavaScriptItems_Title; } }
        public string JavaScriptItems_Help_Body { get { return AppResources.JavaScriptItems_Help_Body; } }

        public string RemoteApplicationView_Option_JavaScriptItems
        {
            get { return AppResources.RemoteApplicationView_Option_JavaScriptItems; }
        }

        /// <summary>
        /// PageLoad, BeforeBarcodeWedgeInsert, BarcodePostScan and AppendToBody are the
        /// Enum_ScriptExecutionEvent_ labels. No script is run by this class.
        /// </summary>
        public string Enum_ScriptExecutionEvent_PageLoad
        {
            get { return AppResources.Enum_ScriptExecutionEvent_PageLoad; }
        }

        public string Enum_ScriptExecutionEvent_BeforeBarcodeWedgeInsert
        {
            get { return AppResources.Enum_ScriptExecutionEvent_BeforeBarcodeWedgeInsert; }
        }

        public string Enum_ScriptExecutionEvent_BarcodePostScan
        {
            get { return AppResources.Enum_ScriptExecutionEvent_BarcodePostScan; }
        }

        public string Enum_ScriptExecutionEvent_AppendToBody
        {
            get { return AppResources.Enum_ScriptExecutionEvent_AppendToBody; }
        }

        /// <summary>
        /// The JavaScript and CSS editor titles, the Global_Phrase_JavaScript and Global_Phrase_Css
        /// words and the ExecutionEvent label are all separate keys.
        /// </summary>
        public string JavaScriptEditor_Title { get { return AppResources.JavaScriptEditor_Title; } }
        public string Global_Phrase_JavaScript { get { return AppResources.Global_Phrase_JavaScript; } }
        public string JavaScriptItem_ExecutionEvent { get { return AppResources.JavaScriptItem_ExecutionEvent; } }
        public string CssEditor_Title { get { return AppResources.CssEditor_Title; } }
        public string Global_Phrase_Css { get { return AppResources.Global_Phrase_Css; } }
        /// <summary>
        /// The user agent label holds no user agent string. The value is configured elsewhere.
        /// </summary>
        public string RemoteApplicationView_Option_UserAgent { get { return AppResources.RemoteApplicationView_Option_UserAgent; } }

        /// <summary>
        /// Global_Phrase_OverrideGlobalSetting is a generic label. Whether an override is active is
        /// not known here.
        /// </summary>
        public string Global_Phrase_OverrideGlobalSetting
        {
            get { return AppResources.Global_Phrase_OverrideGlobalSetting; }
        }

        /// <summary>
        /// Dynamic, LockPortrait and LockLandscape are the rotation mode labels. Rotation is
        /// applied elsewhere.
        /// </summary>
        public string Enum_ScreenRotationMode_Dynamic { get { return AppResources.Enum_ScreenRotationMode_Dynamic; } }

        public string Enum_ScreenRotationMode_LockPortrait
        {
            get { return AppResources.Enum_ScreenRotationMode_LockPortrait; }
        }

        public string Enum_ScreenRotationMode_LockLandscape
        {
            get { return AppResources.Enum_ScreenRotationMode_LockLandscape; }
        }

        /// <summary>
        /// Options_HardwareBackButtonAction pairs with the NavigateBack and None labels that
        /// follow. It is separate from the per-application option of the same topic.
        /// </summary>
        public string Options_HardwareBackButtonAction { get { return AppResources.Options_HardwareBackButtonAction; } }

        public string Enum_HardwareBackButtonAction_NavigateBack
        {
            get { return AppResources.Enum_HardwareBackButtonAction_NavigateBack; }
        }

        public string Enum_HardwareBackButtonAction_None { get { return AppResources.Enum_HardwareBackButtonAction_None; } }
        /// <summary>
        /// About_ViewEula is a link label, and no agreement text is held in this property.
        /// </summary>
        public string About_ViewEula { get { return AppResources.About_ViewEula; } }

        /// <summary>
        /// Global_IndustrialAppName, Global_ConsumerAppName and Global_ConsumerAppShortName are
        /// independent app-name entries. None of them is built from AppTitle.
        /// </summary>
        public string Global_IndustrialAppName { get { return AppResources.Global_IndustrialAppName; } }

        public string Global_ConsumerAppName
        {
            get { return AppResources.Global_ConsumerAppName; }
        }

        public string Global_ConsumerAppShortName { get { return AppResources.Global_ConsumerAppShortName; } }
        /// <summary>
        /// IndustrialAbout_Title is separate from About_Title, so the two about screens can carry
        /// different titles.
        /// </summary>
        public string IndustrialAbout_Title { get { return AppResources.IndustrialAbout_Title; } }
        /// <summary>
        /// The menu customization texts are two titles and an option label.
        /// MainApplicationBarToolbar, MainApplicationBarMenu and TabDropDownMenu are the
        /// Enum_MenuId_ labels, and no menu is built here.
        /// </summary>
        public string MenuCustomization_Title { get { return AppResources.MenuCustomization_Title; } }
        public string MenuCustomization_SelectMenu_Title { get { return AppResources.MenuCustomization_SelectMenu_Title; } }
        public string Option_MenuCustomization_Title { get { return AppResources.Option_MenuCustomization_Title; } }
        public string Enum_MenuId_MainApplicationBarToolbar { get { return AppResources.Enum_MenuId_MainApplicationBarToolbar; } }
        public string Enum_MenuId_MainApplicationBarMenu { get { return AppResources.Enum_MenuId_MainApplicationBarMenu; } }
        public string Enum_MenuId_TabDropDownMenu { get { return AppResources.Enum_MenuId_TabDropDownMenu; } }
        /// <summary>
        /// Import_ReplaceContentQuestion_Body has no caption property here, so a prompt built on it
        /// takes its caption from another key.
        /// </summary>
        public string Import_ReplaceContentQuestion_Body { get { return AppResources.Import_ReplaceContentQuestion_Body; } }
        public string Dialog_Open { get { return AppResources.Dialog_Open; } }
        public string Dialog_SaveAs { get { return AppResources.Dialog_SaveAs; } }
        /// <summary>
        /// The FilePicker_ entries cover selecting, creating and confirming.
        /// FailedToCreateFolder_Format1 is the only one among them that takes a value, which the
        /// caller fills.
        /// </summary>
        public string FilePicker_SelectFolder { get { return AppResources.FilePicker_SelectFolder; } }
        public string FilePicker_NewFolder { get { return AppResources.FilePicker_NewFolder; } }
        public string FilePicker_NewFolderName { get { return AppResources.FilePicker_NewFolderName; } }
        /// <summary>
        /// The pattern is returned raw. string.Format(pattern, name) fills {0} with the folder name
        /// the caller passes.
        /// </summary>
        public string FilePicker_FailedToCreateFolder_Format1 { get { return AppResources.FilePicker_FailedToCreateFolder_Format1; } }
        public string FilePicker_CurrentSelection { get { return AppResources.FilePicker_CurrentSelection; } }
        /// <summary>
        /// Option_SavePasswords is a setting label, separate from the save-password prompt entries.
        /// </summary>
        public string Option_SavePasswords { get { return AppResources.Option_SavePasswords; } }
        public string EnterpriseAdministrationView_ShareFile_Body { get { return AppResources.EnterpriseAdministrationView_ShareFile_Body; } }
        public string ExportConfigurationView_ExportText { get { return AppResources.ExportConfigurationView_ExportText; } }
        /// <summary>
        /// AppBar_Print and AppBar_SavePage have no Button_ or MenuItem_ part in their names. They
        /// are looked up like any other key.
        /// </summary>
        public string AppBar_Print { get { return AppResources.AppBar_Print; } }
        public string AppBar_SavePage { get { return AppResources.AppBar_SavePage; } }
        public string Global_DontShowAgain { get { return AppResources.Global_DontShowAgain; } }
        /// <summary>
        /// LongPressAndDragToChangeOrder has no prefix at all. It is still a plain lookup, and the
        /// reordering is handled elsewhere.
        /// </summary>
        public string LongPressAndDragToChangeOrder { get { return AppResources.LongPressAndDragToChangeOrder; } }
        public string Enum_DeviceSdkId_CipherLab { get { return AppResources.Enum_DeviceSdkId_CipherLab; } }
        /// <summary>
        /// The sharing history option label, the screenshot question title and the SharingHistory_
        /// screen entries are independent keys.
        /// </summary>
        public string Options_SharingHistoryEnabled_Title { get { return AppResources.Options_SharingHistoryEnabled_Title; } }
        public string Share_Link_IncludeScreenshotQuestion_Title { get { return AppResources.Share_Link_IncludeScreenshotQuestion_Title; } }
        public string SharingHistory_Title { get { return AppResources.SharingHistory_Title; } }
        public string SharingHistory_Dialog_DeleteHistory_Caption { get { return AppResources.SharingHistory_Dialog_DeleteHistory_Caption; } }
        public string SharingHistory_Dialog_DeleteHistory_Content { get { return AppResources.SharingHistory_Dialog_DeleteHistory_Content; } }
        /// <summary>
        /// UserCanZoom and InitialZoomPercent are labels. No percentage is stored or checked here.
        /// </summary>
        public string RemoteApplicationView_Option_UserCanZoom { get { return AppResources.RemoteApplicationView_Option_UserCanZoom; } }
        public string RemoteApplicationView_Option_InitialZoomPercent { get { return AppResources.RemoteApplicationView_Option_InitialZoomPercent; } }
        /// <summary>
        /// Options_TabCountMaximum_Title labels the limit setting. The limit value lives outside
        /// this class.
        /// </summary>
        public string Options_TabCountMaximum_Title { get { return AppResources.Options_TabCountMaximum_Title; } }
        /// <summary>
        /// Option_SelectUserRole_Title labels the role choice. The None, Administrator and User
        /// labels are the Enum_UserRole_ entries declared later.
        /// </summary>
        public string Option_SelectUserRole_Title { get { return AppResources.Option_SelectUserRole_Title; } }
        public string AppBar_Button_SignOut { get { return AppResources.AppBar_Button_SignOut; } }
        /// <summary>
        /// The Enterprise_ entries here are DisableAdministrationPassword,
        /// ConfirmPasswordDialog_Message and ResetConfiguration. They are texts only, and no
        /// password or configuration is changed here.
        /// </summary>
        public string Enterprise_DisableAdministrationPassword { get { return AppResources.Enterprise_DisableAdministrationPassword; } }
        /// <summary>
        /// Global_Removed and Global_Disabled are separate from Global_Remove, declared later. One
        /// letter makes a different key.
        /// </summary>
        public string Global_Removed { get { return AppResources.Global_Removed; } }
        public string Global_Disabled { get { return AppResources.Global_Disabled; } }
        public string Options_BookmarksModifiable { get { return AppResources.Options_BookmarksModifiable; } }
        public string Enterprise_ConfirmPasswordDialog_Message { get { return AppResources.Enterprise_ConfirmPasswordDialog_Message; } }
        public string Global_ValuesDoNotMatch { get { return AppResources.Global_ValuesDoNotMatch; } }
        public string Enterprise_ResetConfiguration { get { return AppResources.Enterprise_ResetConfiguration; } }
        public string Global_ActionCompleted { get { return AppResources.Global_ActionCompleted; } }
        /// <summary>
        /// App_PleaseRestart is fixed text. Nothing here restarts the app or tracks whether a
        /// restart is needed.
        /// </summary>
        public string App_PleaseRestart { get { return AppResources.App_PleaseRestart; } }
        public string Favourites_AppBar_SortBy { get { return AppResources.Favourites_AppBar_SortBy; } }

        /// <summary>
        /// RedirectToErrorPage and PreventNavigation are the Enum_NavigationErrorAction_ labels.
        /// They serve both Options_NetworkDisconnectedNavigationAction and
        /// Options_NavigationErrorAction, which are separate titles.
        /// </summary>
        public string Enum_NavigationErrorAction_RedirectToErrorPage
        {
            get { return AppResources.Enum_NavigationErrorAction_RedirectToErrorPage; }
        }

        public string Enum_NavigationErrorAction_PreventNavigation
        {
            get { return AppResources.Enum_NavigationErrorAction_PreventNavigation; }
        }

        public string Options_NetworkDisconnectedNavigationAction
        {
            get { return AppResources.Options_NetworkDisconnectedNavigationAction; }
        }

        public string Options_NavigationErrorAction
        {
            get { return AppResources.Options_NavigationErrorAction; }
        }

        /// <summary>
        /// NoNetworkConnection_Message and NetworkConnected_Message are two status texts.
        /// Global_NoNetworkConnection, declared later, is a third, separate key.
        /// </summary>
        public string WebBrowser_NoNetworkConnection_Message
        {
            get { return AppResources.WebBrowser_NoNetworkConnection_Message; }
        }

        public string WebBrowser_NetworkConnected_Message
        {
            get { return AppResources.WebBrowser_NetworkConnected_Message; }
        }

        /// <summary>
        /// Cookies, BrowsingHistory, SavedPasswords, AutofillFormData and CachedImagesAndFiles are
        /// the five Enum_DataDeletionTarget_ labels. Nothing is deleted here; the options below
        /// only label the delete-on-exit and delete-now settings.
        /// </summary>
        public string Enum_DataDeletionTarget_Cookies
        {
            get { return AppResources.Enum_DataDeletionTarget_Cookies; }
        }

        public string Enum_DataDeletionTarget_BrowsingHistory
        {
            get { return AppResources.Enum_DataDeletionTarget_BrowsingHistory; }
        }

        public string Enum_DataDeletionTarget_SavedPasswords
        {
            get { return AppResources.Enum_DataDeletionTarget_SavedPasswords; }
        }

        public string Enum_DataDeletionTarget_AutofillFormData
        {
            get { return AppResources.Enum_DataDeletionTarget_AutofillFormData; }
        }

        public string Enum_DataDeletionTarget_CachedImagesAndFiles
        {
            get { return AppResources.Enum_DataDeletionTarget_CachedImagesAndFiles; }
        }

        public string Options_DeleteDataOnExit_Title
        {
            get { return AppResources.Options_DeleteDataOnExit_Title; }
        }

        public string Options_DeleteData
        {
            get { return AppResources.Options_DeleteData; }
        }

        public string Option_DeleteDataNow_Title
        {
            get { return AppResources.Option_DeleteDataNow_Title; }
        }

        /// <summary>
        /// Options_ConfigureOption is a generic label and names no particular option.
        /// </summary>
        public string Options_ConfigureOption
        {
            get { return AppResources.Options_ConfigureOption; }
        }

        /// <summary>
        /// DownloadVideo and PlayInExternalMediaPlayer are context-menu labels, and
        /// Downloading_SelectFormat titles the format choice. No format list is held here.
        /// </summary>
        public string WebBrowser_ContextMenu_DownloadVideo
        {
            get { return AppResources.WebBrowser_ContextMenu_DownloadVideo; }
        }

        public string Downloading_SelectFormat
        {
            get { return AppResources.Downloading_SelectFormat; }
        }

        /// <summary>
        /// Options_AllowDownloadingOfFiles_Title labels the setting. Whether downloads are allowed
        /// is decided elsewhere.
        /// </summary>
        public string Options_AllowDownloadingOfFiles_Title
        {
            get { return AppResources.Options_AllowDownloadingOfFiles_Title; }
        }

        public string WebBrowser_ContextMenu_PlayInExternalMediaPlayer
        {
            get { return AppResources.WebBrowser_ContextMenu_PlayInExternalMediaPlayer; }
        }

        /// <summary>
        /// ReplaceExistingFile and FileAlreadyExists are two fixed texts. Neither names the file,
        /// because they carry no format suffix and no argument is passed.
        /// </summary>
        public string FilePicker_ReplaceExistingFile
        {
            get { return AppResources.FilePicker_ReplaceExistingFile; }
        }

        public string FilePicker_FileAlreadyExists
        {
            get { return AppResources.FilePicker_FileAlreadyExists; }
        }

        /// <summary>
        /// The LicensingApiKey title and description are labels. No key value passes through this
        /// class.
        /// </summary>
        public string Options_LicensingApiKey_Title
        {
            get { return AppResources.Options_LicensingApiKey_Title; }
        }

        public string Options_LicensingApiKey_Description
        {
            get { return AppResources.Options_LicensingApiKey_Description; }
        }

        /// <summary>
        /// Global_AppWillNowExit is fixed text. The exit itself is triggered elsewhere.
        /// </summary>
        public string Global_AppWillNowExit
        {
            get { return AppResources.Global_AppWillNowExit; }
        }

        /// <summary>
        /// The name is used as it stands here and in AppResources. The Format1 pattern is returned
        /// raw for the caller to fill.
        /// </summary>
        public string Enterprise_PageMinizedBrowser_Format1
        {
            get { return AppResources.Enterprise_PageMinizedBrowser_Format1; }
        }

        /// <summary>
        /// The NewRemoteWebApplicationWarning body uses the Launchpad_ spelling with a lower-case
        /// p. It is a different prefix from LaunchPad_ in the sense that the names are not
        /// interchangeable.
        /// </summary>
        public string Launchpad_NewRemoteWebApplicationWarning_Body
        {
            get { return AppResources.Launchpad_NewRemoteWebApplicationWarning_Body; }
        }

        /// <summary>
        /// MakeDeviceAdmin has a button text and a separate description, and
        /// Permissions_Rationale_DeviceAdmin is a third key. None of them requests any permission.
        /// </summary>
        public string EnterpriseAdministrationView_Button_MakeDeviceAdmin
        {
            get { return AppResources.EnterpriseAdministrationView_Button_MakeDeviceAdmin; }
        }

        public string DeviceAdministrationService_MakeDeviceAdmin_Description
        {
            get { return AppResources.DeviceAdministrationService_MakeDeviceAdmin_Description; }
        }

        /// <summary>
        /// The CipherLab script title and description are separate. Enum_DeviceSdkId_CipherLab,
        /// declared earlier, is another key.
        /// </summary>
        public string RemoteApplicationView_Option_CipherLabScriptEnabled_Title
        {
            get { return AppResources.RemoteApplicationView_Option_CipherLabScriptEnabled_Title; }
        }

        public string RemoteApplicationView_Option_CipherLabScriptEnabled_Description
        {
            get { return AppResources.RemoteApplicationView_Option_CipherLabScriptEnabled_Description; }
        }

        /// <summary>
        /// About_Licensed and Licensing_NotLicensed_Body are two texts. Licence state is not
        /// checked here, so which one appears depends on the caller.
        /// </summary>
        public string About_Licensed
        {
            get { return AppResources.About_Licensed; }
        }

        public string Licensing_NotLicensed_Body
        {
            get { return AppResources.Licensing_NotLicensed_Body; }
        }

        /// <summary>
        /// Global_Success, Global_NoNetworkConnection, Global_Checking and Global_Remove are short
        /// status and action words. Each is read on its own.
        /// </summary>
        public string Global_Success
        {
            get { return AppResources.Global_Success; }
        }

        public string Global_NoNetworkConnection
        {
            get { return AppResources.Global_NoNetworkConnection; }
        }

        public string Global_Checking
        {
            get { return AppResources.Global_Checking; }
        }

        public string Global_Remove
        {
            get { return AppResources.Global_Remove; }
        }

        public string LicenseView_License
        {
            get { return AppResources.LicenseView_License; }
        }

        /// <summary>
        /// Option_DeviceConfigurationEnabled_Title is a label only, and device configuration is
        /// enabled or disabled elsewhere.
        /// </summary>
        public string Option_DeviceConfigurationEnabled_Title { get { return AppResources.Option_DeviceConfigurationEnabled_Title; } }
        /// <summary>
        /// The Purchase_ entries cover titles, subscription names, contact texts and button labels.
        /// No price or period value is held here, so figures shown next to them come from the
        /// caller.
        /// </summary>
        public string Purchase_Title { get { return AppResources.Purchase_Title; } }
        /// <summary>
        /// The Permissions_ rationale texts, one each for licence file, save file, industrial
        /// external storage, location and, later, device admin, are fixed strings. None of them
        /// asks for a permission; they only supply the explanation the caller shows.
        /// </summary>
        public string Permissions_PermissionRequired { get { return AppResources.Permissions_PermissionRequired; } }
        public string Permissions_Rationale_LicenseFile { get { return AppResources.Permissions_Rationale_LicenseFile; } }
        public string Permissions_Rationale_SaveFile { get { return AppResources.Permissions_Rationale_SaveFile; } }
        public string Permissions_ChangeSettingInstructions { get { return AppResources.Permissions_ChangeSettingInstructions; } }
        public string Permissions_Rationale_IndustrialExternalStorage { get { return AppResources.Permissions_Rationale_IndustrialExternalStorage; } }
        public string Permissions_Rationale_Location { get { return AppResources.Permissions_Rationale_Location; } }
        public string Purchase_YearlySubscription_Title { get { return AppResources.Purchase_YearlySubscription_Title; } }
        public string Purchase_MonthlySubscription_Title { get { return AppResources.Purchase_MonthlySubscription_Title; } }
        public string Purchase_ForVolumeBillingAndSupport { get { return AppResources.Purchase_ForVolumeBillingAndSupport; } }
        public string Purchase_ContactUs { get { return AppResources.Purchase_ContactUs; } }
        public string Purchase_Purchase_ButtonText { get { return AppResources.Purchase_Purchase_ButtonText; } }

        /// <summary>
        /// Global_UnableToConnect and Global_ProblemCommunicatingWithServer are two different
        /// failure texts. Neither carries an error code, since Global_ErrorCode_Format1 is the
        /// pattern for that.
        /// </summary>
        public string Global_UnableToConnect
        {
            get { return AppResources.Global_UnableToConnect; }
        }

        public string Global_ProblemCommunicatingWithServer
        {
            get { return AppResources.Global_ProblemCommunicatingWithServer; }
        }

        /// <summary>
        /// Purchase_OneDeviceOnly_ButtonText and Purchase_ThankYouForYourPurchase are separate
        /// steps of the purchase flow.
        /// </summary>
        public string Purchase_OneDeviceOnly_ButtonText { get { return AppResources.Purchase_OneDeviceOnly_ButtonText; } }

        public string Purchase_ThankYouForYourPurchase
        {
            get { return AppResources.Purchase_ThankYouForYourPurchase; }
        }

        public string Permissions_Rationale_DeviceAdmin
        {
            get { return AppResources.Permissions_Rationale_DeviceAdmin; }
        }

        /// <summary>
        /// PreScanKeys, PostScanKeys and ScanKeysDescription are labels. The keys themselves are
        /// configured elsewhere.
        /// </summary>
        public string RemoteApplicationView_Option_PreScanKeys { get { return AppResources.RemoteApplicationView_Option_PreScanKeys; } }
        public string RemoteApplicationView_Option_PostScanKeys { get { return AppResources.RemoteApplicationView_Option_PostScanKeys; } }
        public string RemoteApplicationView_Option_ScanKeysDescription { get { return AppResources.RemoteApplicationView_Option_ScanKeysDescription; } }
        /// <summary>
        /// PopulationMethod pairs with the None, SetText and EmulateKeyboard labels. The method is
        /// applied outside this class.
        /// </summary>
        public string RemoteApplicationView_Option_PopulationMethod { get { return AppResources.RemoteApplicationView_Option_PopulationMethod; } }
        public string Enum_PopulationMethod_None { get { return AppResources.Enum_PopulationMethod_None; } }
        public string Enum_PopulationMethod_SetText { get { return AppResources.Enum_PopulationMethod_SetText; } }
        public string Enum_PopulationMethod_EmulateKeyboard { get { return AppResources.Enum_PopulationMethod_EmulateKeyboard; } }
        /// <summary>
        /// TabsExceededAction pairs with the None and OpenInCurrentTab labels. No tab count is
        /// checked here.
        /// </summary>
        public string RemoteApplicationView_Option_TabsExceededAction { get { return AppResources.RemoteApplicationView_Option_TabsExceededAction; } }
        public string Enum_TabsExceededAction_None { get { return AppResources.Enum_TabsExceededAction_None; } }
        public string Enum_TabsExceededAction_OpenInCurrentTab { get { return AppResources.Enum_TabsExceededAction_OpenInCurrentTab; } }
        /// <summary>
        /// Normal, ReadOnly and Hidden are the Enum_AddressBarMode_ labels. The mode itself is held
        /// elsewhere.
        /// </summary>
        public string Options_AddressBarMode_Title { get { return AppResources.Options_AddressBarMode_Title; } }
        public string Enum_AddressBarMode_Normal { get { return AppResources.Enum_AddressBarMode_Normal; } }
        public string Enum_AddressBarMode_ReadOnly { get { return AppResources.Enum_AddressBarMode_ReadOnly; } }
        public string Enum_AddressBarMode_Hidden { get { return AppResources.Enum_AddressBarMode_Hidden; } }
        /// <summary>
        /// The EvaluationVersion caption and body are fixed text. Nothing here knows whether the
        /// app is an evaluation version.
        /// </summary>
        public string Dialogs_EvaluationVersion_Caption { get { return AppResources.Dialogs_EvaluationVersion_Caption; } }
        public string Dialogs_EvaluationVersion_Body { get { return AppResources.Dialogs_EvaluationVersion_Body; } }
        /// <summary>
        /// Blank, BarcodeScan, Speech, Print and LoadExternalScript are template names. No template
        /// content is held in these properties.
        /// </summary>
        public string JavaScriptEditor_SelectTemplate_Title { get { return AppResources.JavaScriptEditor_SelectTemplate_Title; } }
        public string JavaScriptTemplate_Blank { get { return AppResources.JavaScriptTemplate_Blank; } }
        public string JavaScriptTemplate_BarcodeScan { get { return AppResources.JavaScriptTemplate_BarcodeScan; } }
        public string JavaScriptTemplate_Speech { get { return AppResources.JavaScriptTemplate_Speech; } }
        public string JavaScriptTemplate_Print { get { return AppResources.JavaScriptTemplate_Print; } }
        public string JavaScriptTemplate_LoadExternalScript { get { return AppResources.JavaScriptTemplate_LoadExternalScript; } }
        /// <summary>
        /// Allow and Deny are the URL rule action labels, and None, Administrator and User are the
        /// role labels. Both sets are text only.
        /// </summary>
        public string Enum_UrlRuleAction_Allow { get { return AppResources.Enum_UrlRuleAction_Allow; } }
        public string Enum_UrlRuleAction_Deny { get { return AppResources.Enum_UrlRuleAction_Deny; } }
        public string Enum_UserRole_None { get { return AppResources.Enum_UserRole_None; } }
        public string Enum_UserRole_Administrator { get { return AppResources.Enum_UserRole_Administrator; } }
        public string Enum_UserRole_User { get { return AppResources.Enum_UserRole_User; } }

        /// <summary>
        /// The reset question is a Format1 pattern returned raw. A caller passes one value to
        /// string.Format, and leaving it out throws FormatException whenever the text holds {0}.
        /// </summary>
        public string Options_ResetDeviceConfigurationQuestion_Format1
        {
            get { return AppResources.Options_ResetDeviceConfigurationQuestion_Format1; }
        }

        /// <summary>
        /// UseWideViewPort and LoadWithOverviewMode are per-application labels. The view settings
        /// they name are applied elsewhere.
        /// </summary>
        public string RemoteApplicationView_Option_UseWideViewPort
        {
            get { return AppResources.RemoteApplicationView_Option_UseWideViewPort; }
        }

        public string RemoteApplicationView_Option_LoadWithOverviewMode
        {
            get { return AppResources.RemoteApplicationView_Option_LoadWithOverviewMode; }
        }

        /// <summary>
        /// The enterprise-app dialog has a message and a title. Dialog_CertificateInvalid_Title and
        /// its body are another pair with the same singular Dialog_ prefix.
        /// </summary>
        public string Dialog_ThisIsAnEnterpriseApp_Message
        {
            get { return AppResources.Dialog_ThisIsAnEnterpriseApp_Message; }
        }

        public string Dialog_ThisIsAnEnterpriseApp_Title
        {
            get { return AppResources.Dialog_ThisIsAnEnterpriseApp_Title; }
        }

        public string Dialog_CertificateInvalid_Title
        {
            get { return AppResources.Dialog_CertificateInvalid_Title; }
        }

        public string Dialog_CertificateInvalid_Body
        {
            get { return AppResources.Dialog_CertificateInvalid_Body; }
        }

        public string Options_SwipeForLaunchpadCoachMarkEnabled_Title
        {
            get { return AppResources.Options_SwipeForLaunchpadCoachMarkEnabled_Title; }
        }

        /// <summary>
        /// The SettingSet caption is fixed, and the message is a Format1 pattern. Only the message
        /// needs an argument.
        /// </summary>
        public string Options_SettingSet_Caption
        {
            get { return AppResources.Options_SettingSet_Caption; }
        }

        public string Options_SettingSet_Message_Format1
        {
            get { return AppResources.Options_SettingSet_Message_Format1; }
        }

        /// <summary>
        /// BottomRight and BottomLeft are the two location labels. The position actually used is
        /// kept outside this class.
        /// </summary>
        public string Options_AppBarButtonMinimizedLocation
        {
            get { return AppResources.Options_AppBarButtonMinimizedLocation; }
        }

        public string Enum_AppBarButtonMinimizedLocation_BottomRight
        {
            get { return AppResources.Enum_AppBarButtonMinimizedLocation_BottomRight; }
        }

        public string Enum_AppBarButtonMinimizedLocation_BottomLeft
        {
            get { return AppResources.Enum_AppBarButtonMinimizedLocation_BottomLeft; }
        }

        public string Option_OverrideVendorConfiguration_Title
        {
            get { return AppResources.Option_OverrideVendorConfiguration_Title; }
        }

        /// <summary>
        /// RequestFeature and ReportIssue are command texts, separate from
        /// ProvideFeedback_CommandText.
        /// </summary>
        public string Commands_RequestFeature_Text
        {
            get { return AppResources.Commands_RequestFeature_Text; }
        }

        public string Commands_ReportIssue_Text
        {
            get { return AppResources.Commands_ReportIssue_Text; }
        }

        /// <summary>
        /// BarcodeIntentFilter, BarcodeIntentExtraDataString and BarcodeIntentExtraSymbology are
        /// field labels. The intent values themselves are configured elsewhere.
        /// </summary>
        public string Option_Device_BarcodeIntentFilter
        {
            get { return AppResources.Option_Device_BarcodeIntentFilter; }
        }

        public string Option_Device_BarcodeIntentExtraDataString
        {
            get { return AppResources.Option_Device_BarcodeIntentExtraDataString; }
        }

        public string Option_Device_BarcodeIntentExtraSymbology
        {
            get { return AppResources.Option_Device_BarcodeIntentExtraSymbology; }
        }

        /// <summary>
        /// NfcReceiveEnabled is the last per-application label. NFC sharing texts such as
        /// Share_ViaNfc are separate keys.
        /// </summary>
        public string RemoteApplicationView_Option_NfcReceiveEnabled
        {
            get { return AppResources.RemoteApplicationView_Option_NfcReceiveEnabled; }
        }

        /// <summary>
        /// This is for callers that build a key at run time instead of binding to a property. The
        /// name is passed through unchanged, and what comes back for an unknown, null or empty key
        /// is whatever AppResources.GetString returns. A key reached only through this method has
        /// no property, so a rename search across these properties will not find its uses.
        /// </summary>
        public string GetString(string name)
        {
            // Every property above could be swapped for a call here with its own name as a string,
            // but only the property form fails the build when the resource entry is removed. Going
            // through this method moves that check to run time.
            return AppResources.GetString(name);
        }
    }
}
