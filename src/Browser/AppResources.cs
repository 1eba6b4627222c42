/*
 * Exposes the app's localized Android string resources as static read-only properties, alongside
 * compile-time constants for resource references and a few fixed values. Every property getter
 * passes an id from the generated Resource.String class to GetString and returns the result
 * directly, keeping no copy, so each read is a fresh lookup. The class is declared as a subscriber
 * to UICultureChangingMessage, which places it in the messaging flow for UI culture changes.
 * Callers need no instance and no setup order visible here: they simply read a property whenever
 * they need the text.
 */
using System;

using Calcium.Messaging;

using Android.Content;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Lanrabex.Browser
{
    /// <summary>
    /// Provides access to string resources.
    /// </summary>
    [global::System.Reflection.Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
    public partial class AppResources : IMessageSubscriber<UICultureChangingMessage>
    {
        /// <summary>
        /// These constants use Android's resource reference form, an "@" sign, a resource type and
        /// a name. Because they are const, they can be passed as attribute arguments, which C#
        /// requires to be compile-time constants. The platform resolves such a reference against
        /// the current configuration when it is used. A typo in the name is not caught by the C#
        /// compiler, because these are plain strings.
        /// </summary>
        public const string AppNameResource = "@string/Global_ConsumerAppName";
        /// <summary>
        /// Both style references are only names. Nothing in this class chooses between ChildTheme
        /// and AppTheme or checks that either style exists. That decision belongs to whatever code
        /// or attribute uses them.
        /// </summary>
        public const string ChildThemeResource = "@style/ChildTheme";
        public const string AppThemeResource = "@style/AppTheme";

        /// <summary>
        /// This is a literal, not a resource reference, so it never changes with the UI language.
        /// Use it only where a compile-time string is required and no resource lookup can happen.
        /// Anywhere localized text is wanted, use AppNameResource or AppTitle instead.
        /// </summary>
        public const string AppNameConstant = "Surfy Browser";
        public const string AppIconResource = "@drawable/icon";
        public const string SplashScreenImageResource = "@drawable/SplashScreenImage";
        /// <summary>
        /// This is a plain text constant, not a resource, so it is the same in every locale.
        /// Changing it here changes every place that reads it, with no translation step involved.
        /// </summary>
        public const string CopyrightRange = "2012-2017";

        static Context context;
        static bool hasContext;

        /// <summary>
        /// Each property below follows one pattern: a static getter hands the int id from
        /// Resource.String to GetString and returns the result unchanged. No value is cached in the
        /// property. Reading it after the UI culture changes therefore returns whatever GetString
        /// gives at that moment. A string a caller saved earlier, however, keeps its old language.
        /// Removing or renaming a string resource removes its generated id, so the matching
        /// property stops compiling. That compile error is the signal to update it.
        /// </summary>
        public static string A_MainView_NewInThisVersion_Caption 
        {
            get { return GetString(Resource.String.A_MainView_NewInThisVersion_Caption); }
        }
        
        public static string A_MainView_NewInThisVersion_Body 
        {
            get { return GetString(Resource.String.A_MainView_NewInThisVersion_Body); }
        }
        
        /// <summary>
        /// The About strings are independent lookups. Reading About_AppSubtitle does not fetch
        /// About_Title, and each call costs one GetString call.
        /// </summary>
        public static string About_AppSubtitle 
        {
            get { return GetString(Resource.String.About_AppSubtitle); }
        }
        
        public static string About_ReportABugOrRequestAFeatureAt 
        {
            get { return GetString(Resource.String.About_ReportABugOrRequestAFeatureAt); }
        }
        
        public static string About_Support 
        {
            get { return GetString(Resource.String.About_Support); }
        }
        
        public static string About_Title 
        {
            get { return GetString(Resource.String.About_Title); }
        }
        
        /// <summary>
        /// The getter returns the raw resource text and applies no formatting. If a caller passes
        /// it to string.Format, the arguments must cover every placeholder in every translation.
        /// Otherwise string.Format throws FormatException, and only in the locales whose text has
        /// the extra placeholder.
        /// </summary>
        public static string About_Version_Format1 
        {
            get { return GetString(Resource.String.About_Version_Format1); }
        }
        
        /// <summary>
        /// AppBar_Buttons_Cancel and AppBar_Buttons_Ok have separate ids from Dialog_Cancel and
        /// Dialog_Ok further down. Editing or translating one of them leaves its look-alike
        /// unchanged.
        /// </summary>
        public static string AppBar_Buttons_Cancel 
        {
            get { return GetString(Resource.String.AppBar_Buttons_Cancel); }
        }
        
        public static string AppBar_Buttons_Ok 
        {
            get { return GetString(Resource.String.AppBar_Buttons_Ok); }
        }
        
        /// <summary>
        /// The close-tab text exists under two ids, this one and
        /// MainView_TabContextMenuItem_CloseTab just below. Both must be kept in step by hand if
        /// they are meant to match.
        /// </summary>
        public static string AppBar_Button_CloseTab 
        {
            get { return GetString(Resource.String.AppBar_Button_CloseTab); }
        }
        
        public static string MainView_TabContextMenuItem_CloseTab 
        {
            get { return GetString(Resource.String.MainView_TabContextMenuItem_CloseTab); }
        }
        
        public static string AppBar_Button_GoFullScreen 
        {
            get { return GetString(Resource.String.AppBar_Button_GoFullScreen); }
        }
        
        public static string AppBar_Button_NavigateBack 
        {
            get { return GetString(Resource.String.AppBar_Button_NavigateBack); }
        }
        
        public static string AppBar_Button_NewTab 
        {
            get { return GetString(Resource.String.AppBar_Button_NewTab); }
        }
        
        public static string AppBar_Button_OpenNextLinkInNewTab 
        {
            get { return GetString(Resource.String.AppBar_Button_OpenNextLinkInNewTab); }
        }
        
        public static string AppBar_Button_OpenNextLinkInSameTab 
        {
            get { return GetString(Resource.String.AppBar_Button_OpenNextLinkInSameTab); }
        }
        
        public static string AppBar_Button_ShowAbout 
        {
            get { return GetString(Resource.String.AppBar_Button_ShowAbout); }
        }
        
        public static string AppBar_Button_ShowSettings 
        {
            get { return GetString(Resource.String.AppBar_Button_ShowSettings); }
        }
        
        public static string AppBar_Button_ShowThumbView 
        {
            get { return GetString(Resource.String.AppBar_Button_ShowThumbView); }
        }
        
        /// <summary>
        /// Menu item labels are fetched one at a time. A menu built from them performs one lookup
        /// per item each time it is built, since nothing here stores the results.
        /// </summary>
        public static string AppBar_MenuItem_AddToFavourites 
        {
            get { return GetString(Resource.String.AppBar_MenuItem_AddToFavourites); }
        }
        
        public static string AppBar_MenuItem_MarketplaceReview 
        {
            get { return GetString(Resource.String.AppBar_MenuItem_MarketplaceReview); }
        }
        
        public static string AppBar_MenuItem_NavigateForward 
        {
            get { return GetString(Resource.String.AppBar_MenuItem_NavigateForward); }
        }
        
        public static string AppBar_MenuItem_OpenInIE 
        {
            get { return GetString(Resource.String.AppBar_MenuItem_OpenInIE); }
        }
        
        public static string AppBar_MenuItem_Refresh 
        {
            get { return GetString(Resource.String.AppBar_MenuItem_Refresh); }
        }
        
        public static string AppBar_MenuItem_SharePage 
        {
            get { return GetString(Resource.String.AppBar_MenuItem_SharePage); }
        }
        
        public static string AppBar_MenuItem_ShowDashboard 
        {
            get { return GetString(Resource.String.AppBar_MenuItem_ShowDashboard); }
        }
        
        public static string AppBar_MenuItem_ShowHelp 
        {
            get { return GetString(Resource.String.AppBar_MenuItem_ShowHelp); }
        }
        
        public static string AppBar_MenuItem_UnlockOrientation 
        {
            get { return GetString(Resource.String.AppBar_MenuItem_UnlockOrientation); }
        }
        
        /// <summary>
        /// The Commands strings are only labels. These getters hold no command logic, and they do
        /// not decide when a command is available.
        /// </summary>
        public static string Commands_Register 
        {
            get { return GetString(Resource.String.Commands_Register); }
        }
        
        public static string Commands_Share 
        {
            get { return GetString(Resource.String.Commands_Share); }
        }
        
        public static string Commands_ViewDashboard 
        {
            get { return GetString(Resource.String.Commands_ViewDashboard); }
        }
        
        public static string Dialog_Cancel 
        {
            get { return GetString(Resource.String.Dialog_Cancel); }
        }
        
        public static string Dialog_Close 
        {
            get { return GetString(Resource.String.Dialog_Close); }
        }
        
        public static string Dialog_Ok 
        {
            get { return GetString(Resource.String.Dialog_Ok); }
        }
        
        /// <summary>
        /// The Favourites strings return display text only. They carry no favourites data and have
        /// no effect on how favourites are stored or deleted.
        /// </summary>
        public static string Favourites_AddDialogTitle 
        {
            get { return GetString(Resource.String.Favourites_AddDialogTitle); }
        }
        
        public static string Favourites_PressAndHoldToDeleteAFavourite 
        {
            get { return GetString(Resource.String.Favourites_PressAndHoldToDeleteAFavourite); }
        }
        
        public static string Favourites_Title 
        {
            get { return GetString(Resource.String.Favourites_Title); }
        }
        
        public static string Favourites_WhatIsTitle 
        {
            get { return GetString(Resource.String.Favourites_WhatIsTitle); }
        }
        
        public static string Help_Title 
        {
            get { return GetString(Resource.String.Help_Title); }
        }
        
        /// <summary>
        /// Four default captions are exposed as separate properties. A caller chooses one by
        /// reading the matching property; nothing here selects a caption from a message kind.
        /// </summary>
        public static string MessageService_DefaultErrorCaption 
        {
            get { return GetString(Resource.String.MessageService_DefaultErrorCaption); }
        }
        
        public static string MessageService_DefaultMessageCaption 
        {
            get { return GetString(Resource.String.MessageService_DefaultMessageCaption); }
        }
        
        public static string MessageService_DefaultQuestionCaption 
        {
            get { return GetString(Resource.String.MessageService_DefaultQuestionCaption); }
        }
        
        public static string MessageService_DefaultWarningCaption 
        {
            get { return GetString(Resource.String.MessageService_DefaultWarningCaption); }
        }
        
        /// <summary>
        /// The lock-screen message and its title are separate resources read by separate calls. In
        /// a locale where only one of them is translated, the dialog can mix languages.
        /// </summary>
        public static string MessageService_RunUnderLockScreen 
        {
            get { return GetString(Resource.String.MessageService_RunUnderLockScreen); }
        }
        
        public static string MessageService_RunUnderLockScreen_Title 
        {
            get { return GetString(Resource.String.MessageService_RunUnderLockScreen_Title); }
        }
        
        /// <summary>
        /// The option strings supply titles and descriptions only. The option values themselves are
        /// neither read nor stored by this class.
        /// </summary>
        public static string OptionCategories_General 
        {
            get { return GetString(Resource.String.OptionCategories_General); }
        }
        
        public static string Options_ConfirmAppClose_Title 
        {
            get { return GetString(Resource.String.Options_ConfirmAppClose_Title); }
        }
        
        public static string Options_HomePageUrl_Title 
        {
            get { return GetString(Resource.String.Options_HomePageUrl_Title); }
        }
        
        public static string Options_RunUnderLockScreen_Title 
        {
            get { return GetString(Resource.String.Options_RunUnderLockScreen_Title); }
        }
        
        public static string Options_SystemTrayVisible_Description 
        {
            get { return GetString(Resource.String.Options_SystemTrayVisible_Description); }
        }
        
        public static string Options_SystemTrayVisible_Title 
        {
            get { return GetString(Resource.String.Options_SystemTrayVisible_Title); }
        }
        
        public static string Options_Title 
        {
            get { return GetString(Resource.String.Options_Title); }
        }
        
        /// <summary>
        /// Page_Options_Title and Options_Title are distinct ids with similar meaning. Changing one
        /// does not change the other.
        /// </summary>
        public static string Page_Options_Title 
        {
            get { return GetString(Resource.String.Page_Options_Title); }
        }
        
        /// <summary>
        /// The question texts are returned as-is. Any yes/no handling happens wherever the dialog
        /// is shown.
        /// </summary>
        public static string Question_AreYouSure 
        {
            get { return GetString(Resource.String.Question_AreYouSure); }
        }
        
        public static string Question_LeavingAppConfirmation_Caption 
        {
            get { return GetString(Resource.String.Question_LeavingAppConfirmation_Caption); }
        }
        
        public static string Question_LeavingAppConfirmation_Message 
        {
            get { return GetString(Resource.String.Question_LeavingAppConfirmation_Message); }
        }
        
        /// <summary>
        /// Settings_DesktopVersion and Settings_MobileVersion are two separate labels. The getters
        /// do not know which mode is active, so the caller picks the one to show.
        /// </summary>
        public static string Settings_DesktopVersion 
        {
            get { return GetString(Resource.String.Settings_DesktopVersion); }
        }
        
        public static string Settings_MobileVersion 
        {
            get { return GetString(Resource.String.Settings_MobileVersion); }
        }
        
        public static string Settings_Title 
        {
            get { return GetString(Resource.String.Settings_Title); }
        }
        
        public static string Settings_WebsitePreference 
        {
            get { return GetString(Resource.String.Settings_WebsitePreference); }
        }
        
        public static string Setting_DownloadImages 
        {
            get { return GetString(Resource.String.Setting_DownloadImages); }
        }
        
        public static string Setting_LockOrientation 
        {
            get { return GetString(Resource.String.Setting_LockOrientation); }
        }
        
        public static string Setting_RunUnderLockScreen 
        {
            get { return GetString(Resource.String.Setting_RunUnderLockScreen); }
        }
        
        /// <summary>
        /// Share_Body_Format1 and Share_EmailSubject_Format1, just below, return raw text with no
        /// substitution. Each needs its own arguments from the caller, and the two strings can
        /// differ in how many placeholders they hold.
        /// </summary>
        public static string Share_Body_Format1 
        {
            get { return GetString(Resource.String.Share_Body_Format1); }
        }
        
        public static string Share_ViaEmail 
        {
            get { return GetString(Resource.String.Share_ViaEmail); }
        }
        
        public static string Share_EmailSubject_Format1 
        {
            get { return GetString(Resource.String.Share_EmailSubject_Format1); }
        }
        
        public static string Share_Title 
        {
            get { return GetString(Resource.String.Share_Title); }
        }
        
        public static string Options_LockOrientation_Title 
        {
            get { return GetString(Resource.String.Options_LockOrientation_Title); }
        }
        
        public static string Options_WebsitePreference_Title 
        {
            get { return GetString(Resource.String.Options_WebsitePreference_Title); }
        }
        
        /// <summary>
        /// These two context menu labels are separate strings. Which action runs is decided outside
        /// these getters, so the labels alone do not tie a menu item to background or foreground
        /// behaviour.
        /// </summary>
        public static string WebBrowser_ContextMenu_OpenLinkInNewBackgroundTab 
        {
            get { return GetString(Resource.String.WebBrowser_ContextMenu_OpenLinkInNewBackgroundTab); }
        }
        
        public static string WebBrowser_ContextMenu_OpenLinkInNewForegroundTab 
        {
            get { return GetString(Resource.String.WebBrowser_ContextMenu_OpenLinkInNewForegroundTab); }
        }
        
        /// <summary>
        /// CompanyName and CompanyUrl come from resources, so each locale can give different text.
        /// The getter does not check that CompanyUrl is a well-formed address. A caller that turns
        /// it into a Uri must handle a malformed value.
        /// </summary>
        public static string CompanyName 
        {
            get { return GetString(Resource.String.CompanyName); }
        }
        
        public static string CompanyUrl 
        {
            get { return GetString(Resource.String.CompanyUrl); }
        }
        
        public static string TabSelector_Title 
        {
            get { return GetString(Resource.String.TabSelector_Title); }
        }
        
        public static string AppBar_MenuItem_LockOrientation 
        {
            get { return GetString(Resource.String.AppBar_MenuItem_LockOrientation); }
        }
        
        public static string AppBar_MenuItem_PinToStart 
        {
            get { return GetString(Resource.String.AppBar_MenuItem_PinToStart); }
        }
        
        /// <summary>
        /// The image save strings form a set: a menu label, plus a caption and message for success
        /// and for failure. Only the failure message is a raw format string that the caller must
        /// fill in.
        /// </summary>
        public static string WebBrowser_ContextMenu_SaveImage 
        {
            get { return GetString(Resource.String.WebBrowser_ContextMenu_SaveImage); }
        }
        
        public static string WebBrowser_ImageNotSavedCaption 
        {
            get { return GetString(Resource.String.WebBrowser_ImageNotSavedCaption); }
        }
        
        /// <summary>
        /// No formatting is done here. A caller supplying the failure detail must match the
        /// placeholder count of every translation of this resource.
        /// </summary>
        public static string WebBrowser_ImageNotSavedMessage_Format1 
        {
            get { return GetString(Resource.String.WebBrowser_ImageNotSavedMessage_Format1); }
        }
        
        public static string WebBrowser_ImageSavedCaption 
        {
            get { return GetString(Resource.String.WebBrowser_ImageSavedCaption); }
        }
        
        public static string WebBrowser_ImageSavedMessage 
        {
            get { return GetString(Resource.String.WebBrowser_ImageSavedMessage); }
        }
        
        /// <summary>
        /// Disable and enable are two separate labels. To show the right one, the caller must read
        /// whichever matches the current private browsing state.
        /// </summary>
        public static string AppBar_MenuItem_PrivateBrowsingDisable 
        {
            get { return GetString(Resource.String.AppBar_MenuItem_PrivateBrowsingDisable); }
        }
        
        public static string AppBar_MenuItem_PrivateBrowsingEnable 
        {
            get { return GetString(Resource.String.AppBar_MenuItem_PrivateBrowsingEnable); }
        }
        
        /// <summary>
        /// The getter returns the template unchanged and does no unit conversion. The caller
        /// supplies a number that is already in the unit the text names.
        /// </summary>
        public static string About_MemoryUsageMB_Format1 
        {
            get { return GetString(Resource.String.About_MemoryUsageMB_Format1); }
        }
        
        public static string AppBar_MenuItem_ReadPage 
        {
            get { return GetString(Resource.String.AppBar_MenuItem_ReadPage); }
        }
        
        public static string AppBar_MenuItem_StopReadingPage 
        {
            get { return GetString(Resource.String.AppBar_MenuItem_StopReadingPage); }
        }
        
        /// <summary>
        /// This message is fetched by the same lookup as any other property, with no copy prepared
        /// in advance.
        /// </summary>
        public static string App_OutOfMemoryMessage 
        {
            get { return GetString(Resource.String.App_OutOfMemoryMessage); }
        }
        
        /// <summary>
        /// This is fallback text only. The getter does not inspect any HTML, so the caller decides
        /// when a page lacks a title and uses this value in its place.
        /// </summary>
        public static string BrowserViewModel_PageTitleIfHtmlHasNoTitleElement 
        {
            get { return GetString(Resource.String.BrowserViewModel_PageTitleIfHtmlHasNoTitleElement); }
        }
        
        /// <summary>
        /// Speech availability strings come in caption and message pairs, one pair for a missing
        /// language and one for an unsupported language. Each string is its own lookup.
        /// </summary>
        public static string BrowserViewModel_SpeechLanguageNotInstalledCaption 
        {
            get { return GetString(Resource.String.BrowserViewModel_SpeechLanguageNotInstalledCaption); }
        }
        
        public static string BrowserViewModel_SpeechLanguageNotInstalledMessage 
        {
            get { return GetString(Resource.String.BrowserViewModel_SpeechLanguageNotInstalledMessage); }
        }
        
        public static string Commands_RemoveAds 
        {
            get { return GetString(Resource.String.Commands_RemoveAds); }
        }
        
        public static string MainViewModel_PrivateBrowsingEnabled_Caption 
        {
            get { return GetString(Resource.String.MainViewModel_PrivateBrowsingEnabled_Caption); }
        }
        
        public static string MainViewModel_PrivateBrowsingEnabled_Message 
        {
            get { return GetString(Resource.String.MainViewModel_PrivateBrowsingEnabled_Message); }
        }
        
        public static string About_ViewLog 
        {
            get { return GetString(Resource.String.About_ViewLog); }
        }
        
        public static string LogView_Title 
        {
            get { return GetString(Resource.String.LogView_Title); }
        }
        
        public static string LogView_ShareMenuItem 
        {
            get { return GetString(Resource.String.LogView_ShareMenuItem); }
        }
        
        public static string LogView_ClearLogMenuItem 
        {
            get { return GetString(Resource.String.LogView_ClearLogMenuItem); }
        }
        
        /// <summary>
        /// These are only the labels for the language option. Choosing a language here does not
        /// trigger any culture change.
        /// </summary>
        public static string Options_UsePhoneSettingsLanguage 
        {
            get { return GetString(Resource.String.Options_UsePhoneSettingsLanguage); }
        }
        
        public static string Options_Language_Title 
        {
            get { return GetString(Resource.String.Options_Language_Title); }
        }
        
        public static string Options_WebsitePreference_Desktop 
        {
            get { return GetString(Resource.String.Options_WebsitePreference_Desktop); }
        }
        
        public static string Options_WebsitePreference_Mobile 
        {
            get { return GetString(Resource.String.Options_WebsitePreference_Mobile); }
        }
        
        /// <summary>
        /// The property name copies the resource name exactly, spelling included, because the
        /// getter refers to the generated id of that same name. Changing the spelling here alone
        /// breaks the build.
        /// </summary>
        public static string FacbookLoginView_Title 
        {
            get { return GetString(Resource.String.FacbookLoginView_Title); }
        }
        
        public static string Share_ViaStatusUpdate 
        {
            get { return GetString(Resource.String.Share_ViaStatusUpdate); }
        }
        
        public static string Share_ViaSms 
        {
            get { return GetString(Resource.String.Share_ViaSms); }
        }
        
        public static string Share_ViaStatusUpdate_AddComment_Message 
        {
            get { return GetString(Resource.String.Share_ViaStatusUpdate_AddComment_Message); }
        }
        
        public static string Share_ViaStatusUpdate_AddComment_Caption 
        {
            get { return GetString(Resource.String.Share_ViaStatusUpdate_AddComment_Caption); }
        }
        
        /// <summary>
        /// This caption and message pair only supplies text. The memory check that would show it is
        /// not done in this class.
        /// </summary>
        public static string MainView_NewTabNotEnoughMemory_Caption 
        {
            get { return GetString(Resource.String.MainView_NewTabNotEnoughMemory_Caption); }
        }
        
        public static string MainView_NewTabNotEnoughMemory_Message 
        {
            get { return GetString(Resource.String.MainView_NewTabNotEnoughMemory_Message); }
        }
        
        /// <summary>
        /// The restore prompt consists of a caption, a message and two button labels,
        /// RestoreSession and StartFresh, defined a few properties below. Together they make up one
        /// dialog, but each is read separately.
        /// </summary>
        public static string MainView_RestoreSessionAfterBadExit_Caption 
        {
            get { return GetString(Resource.String.MainView_RestoreSessionAfterBadExit_Caption); }
        }
        
        public static string MainView_RestoreSessionAfterBadExit_Message 
        {
            get { return GetString(Resource.String.MainView_RestoreSessionAfterBadExit_Message); }
        }
        
        /// <summary>
        /// These upgrade texts are read independently of any purchase state. Whether to show them
        /// is up to the caller.
        /// </summary>
        public static string MainViewModel_UpgradeFromFreeToFullVersion_Body 
        {
            get { return GetString(Resource.String.MainViewModel_UpgradeFromFreeToFullVersion_Body); }
        }
        
        public static string MainViewModel_UpgradeToIncreaseTabCount_Caption 
        {
            get { return GetString(Resource.String.MainViewModel_UpgradeToIncreaseTabCount_Caption); }
        }
        
        public static string MainView_RestoreSessionAfterBadExit_RestoreSession 
        {
            get { return GetString(Resource.String.MainView_RestoreSessionAfterBadExit_RestoreSession); }
        }
        
        public static string MainView_RestoreSessionAfterBadExit_StartFresh 
        {
            get { return GetString(Resource.String.MainView_RestoreSessionAfterBadExit_StartFresh); }
        }
        
        /// <summary>
        /// Ad placeholder texts are plain labels. The getters hold no ad logic.
        /// </summary>
        public static string AdControl_DontLikeAds 
        {
            get { return GetString(Resource.String.AdControl_DontLikeAds); }
        }
        
        public static string AdControl_ThisSpaceIsReservedForAds 
        {
            get { return GetString(Resource.String.AdControl_ThisSpaceIsReservedForAds); }
        }
        
        public static string A_Submission_Description 
        {
            get { return GetString(Resource.String.A_Submission_Description); }
        }
        
        public static string A_Submission_SubName 
        {
            get { return GetString(Resource.String.A_Submission_SubName); }
        }
        
        /// <summary>
        /// The message property is declared before the caption. That order has no effect, because
        /// every property is an independent lookup.
        /// </summary>
        public static string Bootstrapper_AppPirated_Message 
        {
            get { return GetString(Resource.String.Bootstrapper_AppPirated_Message); }
        }
        
        public static string Bootstrapper_AppPirated_Caption 
        {
            get { return GetString(Resource.String.Bootstrapper_AppPirated_Caption); }
        }
        
        public static string Options_AllowPagesToKnowGeolocation_Title 
        {
            get { return GetString(Resource.String.Options_AllowPagesToKnowGeolocation_Title); }
        }
        
        /// <summary>
        /// The AddIns strings are labels, titles and descriptions for purchasable features.
        /// Purchase status is not checked or recorded here.
        /// </summary>
        public static string AddIns_Title 
        {
            get { return GetString(Resource.String.AddIns_Title); }
        }
        
        public static string AddIns_FeaturesCanBePurchasedUpgradeNowQuestion_Body 
        {
            get { return GetString(Resource.String.AddIns_FeaturesCanBePurchasedUpgradeNowQuestion_Body); }
        }
        
        public static string AddIns_GetFullVersion 
        {
            get { return GetString(Resource.String.AddIns_GetFullVersion); }
        }
        
        public static string AddIns_PurchaseFeature 
        {
            get { return GetString(Resource.String.AddIns_PurchaseFeature); }
        }
        
        public static string AddIns_AdditionalTabsPurchased 
        {
            get { return GetString(Resource.String.AddIns_AdditionalTabsPurchased); }
        }
        
        public static string AddIns_TtsControl_Description 
        {
            get { return GetString(Resource.String.AddIns_TtsControl_Description); }
        }
        
        public static string AddIns_TtsControl_Title 
        {
            get { return GetString(Resource.String.AddIns_TtsControl_Title); }
        }
        
        public static string AddIns_TwoExtraTabs_Description 
        {
            get { return GetString(Resource.String.AddIns_TwoExtraTabs_Description); }
        }
        
        public static string AddIns_TwoExtraTabs_Title 
        {
            get { return GetString(Resource.String.AddIns_TwoExtraTabs_Title); }
        }
        
        /// <summary>
        /// The Global strings are shared prompts not tied to a single feature. Callers may have to
        /// combine them with a feature title themselves.
        /// </summary>
        public static string Global_ThisFeatureCanBePurchasedUpgradeNow_Body 
        {
            get { return GetString(Resource.String.Global_ThisFeatureCanBePurchasedUpgradeNow_Body); }
        }
        
        public static string Global_BuyFeatureQuestion_Body 
        {
            get { return GetString(Resource.String.Global_BuyFeatureQuestion_Body); }
        }
        
        public static string Global_ThisFeatureIsNotYetEnabled_Caption 
        {
            get { return GetString(Resource.String.Global_ThisFeatureIsNotYetEnabled_Caption); }
        }
        
        public static string AppBar_MenuItem_Donate 
        {
            get { return GetString(Resource.String.AppBar_MenuItem_Donate); }
        }
        
        public static string AppBar_MenuItem_SupportDevelopment 
        {
            get { return GetString(Resource.String.AppBar_MenuItem_SupportDevelopment); }
        }
        
        public static string MainViewModel_UpgradeFromTrialToFullVersion_Body 
        {
            get { return GetString(Resource.String.MainViewModel_UpgradeFromTrialToFullVersion_Body); }
        }
        
        /// <summary>
        /// AddIns_FeaturesCanBePurchased and AddIns_FeaturesCanBePurchasedUpgradeNowQuestion_Body
        /// are separate resources. Changing one leaves the other as it was.
        /// </summary>
        public static string AddIns_FeaturesCanBePurchased 
        {
            get { return GetString(Resource.String.AddIns_FeaturesCanBePurchased); }
        }
        
        public static string AddIns_Mobilizer_Description 
        {
            get { return GetString(Resource.String.AddIns_Mobilizer_Description); }
        }
        
        public static string AddIns_Mobilizer_Title 
        {
            get { return GetString(Resource.String.AddIns_Mobilizer_Title); }
        }
        
        /// <summary>
        /// The mobilizer mode labels, together with the title and ShowImages below, are returned as
        /// separate strings. No getter maps a mode value to its text, so the caller must pair them
        /// itself.
        /// </summary>
        public static string Options_MobilizerMode_Disabled 
        {
            get { return GetString(Resource.String.Options_MobilizerMode_Disabled); }
        }
        
        public static string Options_MobilizerMode_EnabledWithImages 
        {
            get { return GetString(Resource.String.Options_MobilizerMode_EnabledWithImages); }
        }
        
        public static string Options_MobilizerMode_EnabledWithoutImages 
        {
            get { return GetString(Resource.String.Options_MobilizerMode_EnabledWithoutImages); }
        }
        
        public static string Options_MobilizerMode_Title 
        {
            get { return GetString(Resource.String.Options_MobilizerMode_Title); }
        }
        
        /// <summary>
        /// MobileFormat and MobileUnformat are two labels for opposite actions. The caller shows
        /// the one that fits the current page state.
        /// </summary>
        public static string AppBar_MenuItem_MobileFormat 
        {
            get { return GetString(Resource.String.AppBar_MenuItem_MobileFormat); }
        }
        
        public static string AppBar_MenuItem_MobileUnformat 
        {
            get { return GetString(Resource.String.AppBar_MenuItem_MobileUnformat); }
        }
        
        public static string TabMenu_SpeedMode 
        {
            get { return GetString(Resource.String.TabMenu_SpeedMode); }
        }
        
        public static string Global_BuyFeatureQuestion_Caption 
        {
            get { return GetString(Resource.String.Global_BuyFeatureQuestion_Caption); }
        }
        
        public static string Options_MobilizerMode_ShowImages 
        {
            get { return GetString(Resource.String.Options_MobilizerMode_ShowImages); }
        }
        
        public static string BrowserViewModel_SpeechLanguageNotSupported_Caption 
        {
            get { return GetString(Resource.String.BrowserViewModel_SpeechLanguageNotSupported_Caption); }
        }
        
        public static string BrowserViewModel_SpeechLanguageNotSupported_Message 
        {
            get { return GetString(Resource.String.BrowserViewModel_SpeechLanguageNotSupported_Message); }
        }
        
        /// <summary>
        /// The privacy policy body and caption are both plain resource text. Any link inside them
        /// is not turned into anything clickable here.
        /// </summary>
        public static string AboutViewModel_PrivacyPolicy_Body 
        {
            get { return GetString(Resource.String.AboutViewModel_PrivacyPolicy_Body); }
        }
        
        public static string AboutViewModel_PrivacyPolicy_Caption 
        {
            get { return GetString(Resource.String.AboutViewModel_PrivacyPolicy_Caption); }
        }
        
        /// <summary>
        /// Link texts are returned as text. No navigation target is attached by these getters.
        /// </summary>
        public static string AboutView_HireUsLink 
        {
            get { return GetString(Resource.String.AboutView_HireUsLink); }
        }
        
        public static string AboutView_PrivacyPolicyLink 
        {
            get { return GetString(Resource.String.AboutView_PrivacyPolicyLink); }
        }
        
        public static string AboutView_SpecialThanks 
        {
            get { return GetString(Resource.String.AboutView_SpecialThanks); }
        }
        
        public static string About_FollowOnFacebook_LinkText 
        {
            get { return GetString(Resource.String.About_FollowOnFacebook_LinkText); }
        }
        
        public static string AddIns_LockScreen_Description 
        {
            get { return GetString(Resource.String.AddIns_LockScreen_Description); }
        }
        
        public static string AddIns_LockScreen_Title 
        {
            get { return GetString(Resource.String.AddIns_LockScreen_Title); }
        }
        
        /// <summary>
        /// The dimmer labels follow the same enable and disable pairing as the private browsing
        /// labels. The caller chooses the label by state.
        /// </summary>
        public static string AppBar_MenuItem_DimmerDisable 
        {
            get { return GetString(Resource.String.AppBar_MenuItem_DimmerDisable); }
        }
        
        public static string AppBar_MenuItem_DimmerEnable 
        {
            get { return GetString(Resource.String.AppBar_MenuItem_DimmerEnable); }
        }
        
        public static string MainView_FirstRunTip_Caption 
        {
            get { return GetString(Resource.String.MainView_FirstRunTip_Caption); }
        }
        
        /// <summary>
        /// The review prompt's button labels, NotNow, Rate and, further down, BuyFullVersion, are
        /// separate lookups. Whether the buy button appears is decided elsewhere.
        /// </summary>
        public static string Dialogs_PromptToReview_NotNow 
        {
            get { return GetString(Resource.String.Dialogs_PromptToReview_NotNow); }
        }
        
        public static string Dialogs_PromptToReview_Rate 
        {
            get { return GetString(Resource.String.Dialogs_PromptToReview_Rate); }
        }
        
        public static string Dialogs_PromptToReview_Caption 
        {
            get { return GetString(Resource.String.Dialogs_PromptToReview_Caption); }
        }
        
        public static string A_Submission_IndustrialDescription 
        {
            get { return GetString(Resource.String.A_Submission_IndustrialDescription); }
        }
        
        /// <summary>
        /// This is a single label for a toggle. Unlike the paired enable and disable labels, the
        /// same text is used in both states.
        /// </summary>
        public static string AppBar_Button_ToggleSpeedDial 
        {
            get { return GetString(Resource.String.AppBar_Button_ToggleSpeedDial); }
        }
        
        public static string MainView_TapBackToExit_Toast 
        {
            get { return GetString(Resource.String.MainView_TapBackToExit_Toast); }
        }
        
        /// <summary>
        /// These labels only name the connectivity settings. Opening those settings happens outside
        /// these getters.
        /// </summary>
        public static string Option_DataConnectionSettings_Title 
        {
            get { return GetString(Resource.String.Option_DataConnectionSettings_Title); }
        }
        
        public static string Option_WifiSettings_Title 
        {
            get { return GetString(Resource.String.Option_WifiSettings_Title); }
        }
        
        public static string Options_RestoreTabsAtStartup 
        {
            get { return GetString(Resource.String.Options_RestoreTabsAtStartup); }
        }
        
        public static string Dialogs_PromptToReview_BuyFullVersion 
        {
            get { return GetString(Resource.String.Dialogs_PromptToReview_BuyFullVersion); }
        }
        
        /// <summary>
        /// The property name copies the resource id exactly as spelled, so it has to stay in step
        /// with the resource file.
        /// </summary>
        public static string Dialogs_YourRunningAnOldWPVersion_Body 
        {
            get { return GetString(Resource.String.Dialogs_YourRunningAnOldWPVersion_Body); }
        }
        
        public static string Dialogs_YourRunningAnOldWPVersion_Caption 
        {
            get { return GetString(Resource.String.Dialogs_YourRunningAnOldWPVersion_Caption); }
        }
        
        /// <summary>
        /// The history strings cover a toast title, a button label and an app bar label. None of
        /// them deletes anything.
        /// </summary>
        public static string History_BrowsingHistoryDeleted_Toast_Title 
        {
            get { return GetString(Resource.String.History_BrowsingHistoryDeleted_Toast_Title); }
        }
        
        public static string History_DeleteBrowsingHistory_ButtonText 
        {
            get { return GetString(Resource.String.History_DeleteBrowsingHistory_ButtonText); }
        }
        
        public static string History_AppBar_Clear 
        {
            get { return GetString(Resource.String.History_AppBar_Clear); }
        }
        
        /// <summary>
        /// The review prompt message is stored in four parts with separate ids, and these getters
        /// never join them. A caller builds the message by concatenating the parts in number order.
        /// Going by its name, part 03 is the one a caller may leave out. Adding a part means adding
        /// a resource and a property, then updating that concatenation.
        /// </summary>
        public static string Dialogs_PromptToReview_MessagePart01 
        {
            get { return GetString(Resource.String.Dialogs_PromptToReview_MessagePart01); }
        }
        
        public static string Dialogs_PromptToReview_MessagePart02 
        {
            get { return GetString(Resource.String.Dialogs_PromptToReview_MessagePart02); }
        }
        
        public static string Dialogs_PromptToReview_MessagePart03_IfNotPurchased 
        {
            get { return GetString(Resource.String.Dialogs_PromptToReview_MessagePart03_IfNotPurchased); }
        }
        
        public static string Dialogs_PromptToReview_MessagePart04 
        {
            get { return GetString(Resource.String.Dialogs_PromptToReview_MessagePart04); }
        }
        
        public static string ProvideFeedback_CommandText 
        {
            get { return GetString(Resource.String.ProvideFeedback_CommandText); }
        }
        
        /// <summary>
        /// The two system tray visibility titles are separate resources that describe neighbouring
        /// choices. The setting value they label is kept elsewhere.
        /// </summary>
        public static string Options_SystemTrayAlwaysVisible_Title 
        {
            get { return GetString(Resource.String.Options_SystemTrayAlwaysVisible_Title); }
        }
        
        public static string Options_SystemTrayAlwaysVisible_ExceptFullScreen_Title 
        {
            get { return GetString(Resource.String.Options_SystemTrayAlwaysVisible_ExceptFullScreen_Title); }
        }
        
        /// <summary>
        /// Share_Link_Title here and Share_Link_Title_Format1 further down both exist. Only the
        /// Format1 variant is meant to receive arguments, and neither getter substitutes anything.
        /// </summary>
        public static string Share_Link_Message 
        {
            get { return GetString(Resource.String.Share_Link_Message); }
        }
        
        public static string Share_Link_Title 
        {
            get { return GetString(Resource.String.Share_Link_Title); }
        }
        
        /// <summary>
        /// The voice command example and feedback strings are returned as stored. Any phrase the
        /// caller inserts into them is supplied outside these getters.
        /// </summary>
        public static string VoiceCommands_Example 
        {
            get { return GetString(Resource.String.VoiceCommands_Example); }
        }
        
        public static string VoiceCommands_SearchExample 
        {
            get { return GetString(Resource.String.VoiceCommands_SearchExample); }
        }
        
        public static string VoiceCommands_SearchFeedback 
        {
            get { return GetString(Resource.String.VoiceCommands_SearchFeedback); }
        }
        
        public static string AddIns_Mobilizer_PurchaseDialog_Description 
        {
            get { return GetString(Resource.String.AddIns_Mobilizer_PurchaseDialog_Description); }
        }
        
        /// <summary>
        /// AppTitle comes from resources and can vary by locale, unlike the fixed AppNameConstant.
        /// AppTitleWithCompanyName is its own resource, not built from AppTitle and CompanyName, so
        /// the three can drift apart.
        /// </summary>
        public static string AppTitle 
        {
            get { return GetString(Resource.String.AppTitle); }
        }
        
        public static string AppTitleWithCompanyName 
        {
            get { return GetString(Resource.String.AppTitleWithCompanyName); }
        }
        
        public static string VoiceCommands_FeedBack 
        {
            get { return GetString(Resource.String.VoiceCommands_FeedBack); }
        }
        
        public static string Favourites_Delete 
        {
            get { return GetString(Resource.String.Favourites_Delete); }
        }
        
        public static string History_Title 
        {
            get { return GetString(Resource.String.History_Title); }
        }
        
        public static string Option_AirplaneMode_Title 
        {
            get { return GetString(Resource.String.Option_AirplaneMode_Title); }
        }
        
        /// <summary>
        /// These are only the group headings. The getters do no date arithmetic, and assigning
        /// history items to Today, Yesterday or Older happens elsewhere.
        /// </summary>
        public static string History_Groupings_Older 
        {
            get { return GetString(Resource.String.History_Groupings_Older); }
        }
        
        public static string History_Groupings_Today 
        {
            get { return GetString(Resource.String.History_Groupings_Today); }
        }
        
        public static string History_Groupings_Yesterday 
        {
            get { return GetString(Resource.String.History_Groupings_Yesterday); }
        }
        
        /// <summary>
        /// The delete-history caption and content belong to one confirmation dialog but are fetched
        /// separately. The deletion itself is not performed here.
        /// </summary>
        public static string History_Dialog_DeleteHistory_Caption 
        {
            get { return GetString(Resource.String.History_Dialog_DeleteHistory_Caption); }
        }
        
        public static string History_Dialog_DeleteHistory_Content 
        {
            get { return GetString(Resource.String.History_Dialog_DeleteHistory_Content); }
        }
        
        public static string History_Search_Watermark 
        {
            get { return GetString(Resource.String.History_Search_Watermark); }
        }
        
        public static string AppBar_MenuItem_Exit 
        {
            get { return GetString(Resource.String.AppBar_MenuItem_Exit); }
        }
        
        /// <summary>
        /// The getter returns the template unformatted. Callers must supply the argument it
        /// expects; using Share_Link_Title when this one was intended leaves no placeholder to
        /// fill.
        /// </summary>
        public static string Share_Link_Title_Format1 
        {
            get { return GetString(Resource.String.Share_Link_Title_Format1); }
        }
        
        /// <summary>
        /// The homepage caption and body pair supplies text only. The homepage setting is not
        /// checked or changed by these getters.
        /// </summary>
        public static string Options_UnableToHomepage_Bing_Body 
        {
            get { return GetString(Resource.String.Options_UnableToHomepage_Bing_Body); }
        }
        
        public static string Options_UnableToHomepage_Bing_Caption 
        {
            get { return GetString(Resource.String.Options_UnableToHomepage_Bing_Caption); }
        }
        
        public static string Options_StartAppInPrivateBrowsingMode 
        {
            get { return GetString(Resource.String.Options_StartAppInPrivateBrowsingMode); }
        }
        
        /// <summary>
        /// The toast text does not include the tab limit. If the number is to appear, the caller
        /// has to add it.
        /// </summary>
        public static string Toasts_MaximumTabsReached_Message 
        {
            get { return GetString(Resource.String.Toasts_MaximumTabsReached_Message); }
        }
        
        /// <summary>
        /// The desktop mode pair follows the same state-driven choice as the other enable and
        /// disable labels. TabMenu_DesktopMode is a separate resource for the tab menu.
        /// </summary>
        public static string AppBar_MenuItem_DesktopModeDisabled 
        {
            get { return GetString(Resource.String.AppBar_MenuItem_DesktopModeDisabled); }
        }
        
        public static string AppBar_MenuItem_DesktopModeEnabled 
        {
            get { return GetString(Resource.String.AppBar_MenuItem_DesktopModeEnabled); }
        }
        
        public static string TabMenu_DesktopMode 
        {
            get { return GetString(Resource.String.TabMenu_DesktopMode); }
        }
        
        public static string AppBar_MenuItem_Stop 
        {
            get { return GetString(Resource.String.AppBar_MenuItem_Stop); }
        }
        
        /// <summary>
        /// The shake-to-refresh label is text only. No sensor handling exists in this class.
        /// </summary>
        public static string Options_ShakeToRefresh 
        {
            get { return GetString(Resource.String.Options_ShakeToRefresh); }
        }
        
        /// <summary>
        /// The last property follows the same pattern as the rest: a fresh lookup on every read,
        /// with no cached value.
        /// </summary>
        public static string Dialog_Caption_Tip 
        {
            get { return GetString(Resource.String.Dialog_Caption_Tip); }
        }
    }
}
