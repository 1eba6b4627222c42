/*
 * Exposes a long run of static string properties on AppResources, and each one passes a single
 * Resource.String identifier to GetString and returns whatever string that call gives back. No
 * value is kept between reads: every access makes a fresh GetString call, so the properties share
 * no state and need no order of calls. The using directive brings in Calcium.Messaging, the
 * namespace of the IMessageSubscriber interface that the class declaration lists with
 * UICultureChangingMessage as its type argument. Because every getter is static, callers read the
 * text as AppResources.Name without holding an instance.
 */
using Calcium.Messaging;

namespace Lanrabex.Browser
{
    public partial class AppResources : IMessageSubscriber<UICultureChangingMessage>
    {
        /// <summary>
        /// Every property in the class follows one pattern: its getter reads the Resource.String
        /// member whose name is exactly the property's own name. Adding a string therefore means
        /// adding the resource entry and a property with the matching name. If a Resource.String
        /// member is renamed or removed, the reference in its getter stops compiling, so the
        /// mismatch shows up at build time, not while the app runs.
        /// </summary>
        public static string Dialog_ShakeToRefresh_Body
        {
            // Nothing is stored in a field, so two reads of this property make two GetString
            // calls. Callers get whatever GetString returns for this identifier at the moment of
            // each read, not a value captured earlier.
            get { return GetString(Resource.String.Dialog_ShakeToRefresh_Body); }
        }

        /// <summary>
        /// The Dialogs_DownloadPrompt_ getters (Caption, DownloadButtonText, FileName, Size, and
        /// OpenButtonText much further down) each read their own identifier. Code that builds one
        /// prompt from them has to read each property separately; none of them returns a combined
        /// text.
        /// </summary>
        public static string Dialogs_DownloadPrompt_Caption
        {
            get { return GetString(Resource.String.Dialogs_DownloadPrompt_Caption); }
        }

        /// <summary>
        /// This one and Dialogs_DownloadPrompt_OpenButtonText lower down are separate identifiers,
        /// so changing one button's text leaves the other as it was.
        /// </summary>
        public static string Dialogs_DownloadPrompt_DownloadButtonText
        {
            get { return GetString(Resource.String.Dialogs_DownloadPrompt_DownloadButtonText); }
        }

        /// <summary>
        /// The getter takes no arguments, so a file name is never inserted here; the stored text is
        /// returned unchanged.
        /// </summary>
        public static string Dialogs_DownloadPrompt_FileName
        {
            get { return GetString(Resource.String.Dialogs_DownloadPrompt_FileName); }
        }

        /// <summary>
        /// Like the file-name getter above, this returns only the stored text; any size value is
        /// added by the caller.
        /// </summary>
        public static string Dialogs_DownloadPrompt_Size
        {
            get { return GetString(Resource.String.Dialogs_DownloadPrompt_Size); }
        }

        /// <summary>
        /// This is a plain stored string with no inputs, so it reads the same way whatever size a
        /// caller is dealing with.
        /// </summary>
        public static string Downloads_DownloadSizeUnknown
        {
            get { return GetString(Resource.String.Downloads_DownloadSizeUnknown); }
        }

        /// <summary>
        /// The getter returns the stored text unchanged, placeholders included if the entry has
        /// any; filling them is left to the caller, for example through string.Format, since
        /// nothing here takes a value.
        /// </summary>
        public static string Downloads_SizeInKB_Format01
        {
            get { return GetString(Resource.String.Downloads_SizeInKB_Format01); }
        }

        /// <summary>
        /// This identifier is separate from Downloads_SizeInKB_Format01 above, so the two texts are
        /// looked up and edited independently.
        /// </summary>
        public static string Downloads_SizeInMB_Format011
        {
            get { return GetString(Resource.String.Downloads_SizeInMB_Format011); }
        }

        /// <summary>
        /// This getter and the remaining Downloads and DownloadsView getters follow the same
        /// one-identifier rule; each read calls GetString on its own.
        /// </summary>
        public static string DownloadsView_Title
        {
            get { return GetString(Resource.String.DownloadsView_Title); }
        }

        public static string Downloads_AppBar_LaunchFileServer
        {
            get { return GetString(Resource.String.Downloads_AppBar_LaunchFileServer); }
        }

        /// <summary>
        /// This returns only the text for the option; the option's value is not read or kept here.
        /// </summary>
        public static string Options_AllowDownloadingOverCellularNetwork
        {
            get { return GetString(Resource.String.Options_AllowDownloadingOverCellularNetwork); }
        }

        /// <summary>
        /// The _Body and _Caption getters in this pair read two distinct identifiers, so the two
        /// strings can be changed apart from each other, and a caller needs both reads to get both
        /// texts.
        /// </summary>
        public static string BrowserViewModel_DownloadFailedToManyDownloadsInProgress_Body
        {
            get { return GetString(Resource.String.BrowserViewModel_DownloadFailedToManyDownloadsInProgress_Body); }
        }

        public static string BrowserViewModel_DownloadFailedToManyDownloadsInProgress_Caption
        {
            get { return GetString(Resource.String.BrowserViewModel_DownloadFailedToManyDownloadsInProgress_Caption); }
        }

        /// <summary>
        /// Unlike the neighbouring pairs, only a _Caption getter exists under this name; no
        /// matching _Body property is declared in the class.
        /// </summary>
        public static string BrowserViewModel_DownloadStarted_Caption
        {
            get { return GetString(Resource.String.BrowserViewModel_DownloadStarted_Caption); }
        }

        public static string Dialogs_FileServer_Caption
        {
            get { return GetString(Resource.String.Dialogs_FileServer_Caption); }
        }

        /// <summary>
        /// The name ends in _Format1, and the getter, like the others, returns the stored text
        /// untouched; any value is supplied after the read by whoever uses it.
        /// </summary>
        public static string DownloadService_DownloadComplete_Body_Format1
        {
            get { return GetString(Resource.String.DownloadService_DownloadComplete_Body_Format1); }
        }

        /// <summary>
        /// Paired with the _Body_Format1 getter just above; each reads its own identifier.
        /// </summary>
        public static string DownloadService_DownloadComplete_Caption
        {
            get { return GetString(Resource.String.DownloadService_DownloadComplete_Caption); }
        }

        /// <summary>
        /// The DownloadsView_ContextMenu_ getters are scattered through the class: CancelDownload,
        /// DeleteFile and OpenFile here, and ExportToMediaLibrary, ExportToContextMenu, SaveFileTo,
        /// ShareFile and RenameFile further down. All of them use the same one-identifier pattern.
        /// </summary>
        public static string DownloadsView_ContextMenu_CancelDownload
        {
            get { return GetString(Resource.String.DownloadsView_ContextMenu_CancelDownload); }
        }

        public static string DownloadsView_ContextMenu_DeleteFile
        {
            get { return GetString(Resource.String.DownloadsView_ContextMenu_DeleteFile); }
        }

        public static string DownloadsView_ContextMenu_OpenFile
        {
            get { return GetString(Resource.String.DownloadsView_ContextMenu_OpenFile); }
        }

        /// <summary>
        /// The FileServerConnectionView_ getters return five separate texts: an introduction plus a
        /// title and body for each of two steps. Nothing here joins them, so a caller reads each
        /// one.
        /// </summary>
        public static string FileServerConnectionView_Introduction
        {
            get { return GetString(Resource.String.FileServerConnectionView_Introduction); }
        }

        /// <summary>
        /// Step1_Body is declared before Step1_Title, and the Step2 pair follows the same order.
        /// The order in which these getters are declared places no order on the calls.
        /// </summary>
        public static string FileServerConnectionView_Step1_Body
        {
            get { return GetString(Resource.String.FileServerConnectionView_Step1_Body); }
        }

        public static string FileServerConnectionView_Step1_Title
        {
            get { return GetString(Resource.String.FileServerConnectionView_Step1_Title); }
        }

        public static string FileServerConnectionView_Step2_Body
        {
            get { return GetString(Resource.String.FileServerConnectionView_Step2_Body); }
        }

        public static string FileServerConnectionView_Step2_Title
        {
            get { return GetString(Resource.String.FileServerConnectionView_Step2_Title); }
        }

        /// <summary>
        /// The nine Enums_TransferStatus_ getters from here through WaitingForWiFi each map to
        /// their own identifier. None of them falls back to another, so a deleted resource entry
        /// breaks the build at just that one property.
        /// </summary>
        public static string Enums_TransferStatus_Completed
        {
            get { return GetString(Resource.String.Enums_TransferStatus_Completed); }
        }

        public static string Enums_TransferStatus_None
        {
            get { return GetString(Resource.String.Enums_TransferStatus_None); }
        }

        public static string Enums_TransferStatus_Paused
        {
            get { return GetString(Resource.String.Enums_TransferStatus_Paused); }
        }

        public static string Enums_TransferStatus_Transferring
        {
            get { return GetString(Resource.String.Enums_TransferStatus_Transferring); }
        }

        /// <summary>
        /// Unknown and None are two separate identifiers, so their texts are looked up apart and
        /// may differ.
        /// </summary>
        public static string Enums_TransferStatus_Unknown
        {
            get { return GetString(Resource.String.Enums_TransferStatus_Unknown); }
        }

        public static string Enums_TransferStatus_Waiting
        {
            get { return GetString(Resource.String.Enums_TransferStatus_Waiting); }
        }

        /// <summary>
        /// This getter and the longer WaitingForExternalPowerDueToBatterySaverMode getter below
        /// read two different identifiers; sharing a prefix does not make one derive from the
        /// other.
        /// </summary>
        public static string Enums_TransferStatus_WaitingForExternalPower
        {
            get { return GetString(Resource.String.Enums_TransferStatus_WaitingForExternalPower); }
        }

        public static string Enums_TransferStatus_WaitingForExternalPowerDueToBatterySaverMode
        {
            get { return GetString(Resource.String.Enums_TransferStatus_WaitingForExternalPowerDueToBatterySaverMode); }
        }

        public static string Enums_TransferStatus_WaitingForWiFi
        {
            get { return GetString(Resource.String.Enums_TransferStatus_WaitingForWiFi); }
        }

        /// <summary>
        /// The three MainView_FirstRunTip_ paragraph getters are independent reads, and nothing
        /// here joins them into one text.
        /// </summary>
        public static string MainView_FirstRunTip_Paragraph1
        {
            get { return GetString(Resource.String.MainView_FirstRunTip_Paragraph1); }
        }

        public static string MainView_FirstRunTip_Paragraph2
        {
            get { return GetString(Resource.String.MainView_FirstRunTip_Paragraph2); }
        }

        public static string MainView_FirstRunTip_Paragraph3
        {
            get { return GetString(Resource.String.MainView_FirstRunTip_Paragraph3); }
        }

        /// <summary>
        /// This belongs with the Dialogs_DownloadPrompt_ getters near the top of the class, though
        /// it is declared here.
        /// </summary>
        public static string Dialogs_DownloadPrompt_OpenButtonText
        {
            get { return GetString(Resource.String.Dialogs_DownloadPrompt_OpenButtonText); }
        }

        public static string DownloadsView_NoFilesImage_Caption
        {
            get { return GetString(Resource.String.DownloadsView_NoFilesImage_Caption); }
        }

        /// <summary>
        /// AppBar_MenuItem_DownloadYTAudio and AppBar_MenuItem_DownloadYTVideo are separate
        /// identifiers; the names are used as they stand.
        /// </summary>
        public static string AppBar_MenuItem_DownloadYTAudio
        {
            get { return GetString(Resource.String.AppBar_MenuItem_DownloadYTAudio); }
        }

        public static string AppBar_MenuItem_DownloadYTVideo
        {
            get { return GetString(Resource.String.AppBar_MenuItem_DownloadYTVideo); }
        }

        /// <summary>
        /// Another _Body/_Caption pair, read through two identifiers; the next two getters add a
        /// context-menu item and a toast text under their own names.
        /// </summary>
        public static string DownloadsViewModel_ExportToMediaLibraryNotSupported_Body
        {
            get { return GetString(Resource.String.DownloadsViewModel_ExportToMediaLibraryNotSupported_Body); }
        }

        public static string DownloadsViewModel_ExportToMediaLibraryNotSupported_Caption
        {
            get { return GetString(Resource.String.DownloadsViewModel_ExportToMediaLibraryNotSupported_Caption); }
        }

        public static string DownloadsView_ContextMenu_ExportToMediaLibrary
        {
            get { return GetString(Resource.String.DownloadsView_ContextMenu_ExportToMediaLibrary); }
        }

        public static string DownloadViewModel_FileMovedToMediaLibraryToast
        {
            get { return GetString(Resource.String.DownloadViewModel_FileMovedToMediaLibraryToast); }
        }

        /// <summary>
        /// The A_ prefix on this name, like on A_IAP_ and A_Translation_Version below, changes
        /// nothing about how the getter works; it is read through GetString like every other
        /// property.
        /// </summary>
        public static string A_Submission_Keywords
        {
            get { return GetString(Resource.String.A_Submission_Keywords); }
        }

        public static string HistoryViewModel_ClearCookies_Body
        {
            get { return GetString(Resource.String.HistoryViewModel_ClearCookies_Body); }
        }

        /// <summary>
        /// Another _Body/_Caption pair, read through two separate identifiers.
        /// </summary>
        public static string DownloadService_UnableToDownloadErrorOccurred_Body
        {
            get { return GetString(Resource.String.DownloadService_UnableToDownloadErrorOccurred_Body); }
        }

        public static string DownloadService_UnableToDownloadErrorOccurred_Caption
        {
            get { return GetString(Resource.String.DownloadService_UnableToDownloadErrorOccurred_Caption); }
        }

        /// <summary>
        /// The nine Enum_SearchProvider_ getters, from None through Sogou, each read their own
        /// identifier; adding another entry means adding both a resource entry and a getter of the
        /// same name.
        /// </summary>
        public static string Enum_SearchProvider_None
        {
            get { return GetString(Resource.String.Enum_SearchProvider_None); }
        }

        public static string Enum_SearchProvider_Bing
        {
            get { return GetString(Resource.String.Enum_SearchProvider_Bing); }
        }

        public static string Enum_SearchProvider_DuckDuckGo
        {
            get { return GetString(Resource.String.Enum_SearchProvider_DuckDuckGo); }
        }

        public static string Enum_SearchProvider_Google
        {
            get { return GetString(Resource.String.Enum_SearchProvider_Google); }
        }

        public static string Enum_SearchProvider_Yahoo
        {
            get { return GetString(Resource.String.Enum_SearchProvider_Yahoo); }
        }

        public static string Enum_SearchProvider_Yandex
        {
            get { return GetString(Resource.String.Enum_SearchProvider_Yandex); }
        }

        public static string Enum_SearchProvider_Baidu
        {
            get { return GetString(Resource.String.Enum_SearchProvider_Baidu); }
        }

        public static string Enum_SearchProvider_ThreeSixtySearch
        {
            get { return GetString(Resource.String.Enum_SearchProvider_ThreeSixtySearch); }
        }

        public static string Enum_SearchProvider_Sogou
        {
            get { return GetString(Resource.String.Enum_SearchProvider_Sogou); }
        }

        /// <summary>
        /// This getter returns only the option's text; which entry is selected is not kept or read
        /// here.
        /// </summary>
        public static string Options_SearchProvider_Title
        {
            get { return GetString(Resource.String.Options_SearchProvider_Title); }
        }

        /// <summary>
        /// The plural-prefixed Options_DeleteCookies_Title here and the singular
        /// Option_DeleteCookies_Title further down read two different identifiers, so editing the
        /// text of one does not change the other.
        /// </summary>
        public static string Options_DeleteCachedFiles_Title
        {
            get { return GetString(Resource.String.Options_DeleteCachedFiles_Title); }
        }

        public static string Options_DeleteCookies_Title
        {
            get { return GetString(Resource.String.Options_DeleteCookies_Title); }
        }

        /// <summary>
        /// The next four getters form two _Body/_Caption-style pairs. The second pair ends in
        /// _Title instead of _Caption, and each is read by its exact name.
        /// </summary>
        public static string DownloadService_DeviceRoamingQuestion_Body
        {
            get { return GetString(Resource.String.DownloadService_DeviceRoamingQuestion_Body); }
        }

        public static string DownloadService_DeviceRoamingQuestion_Caption
        {
            get { return GetString(Resource.String.DownloadService_DeviceRoamingQuestion_Caption); }
        }

        public static string DownloadService_OverDataLimitQuestion_Body
        {
            get { return GetString(Resource.String.DownloadService_OverDataLimitQuestion_Body); }
        }

        public static string DownloadService_OverDataLimitQuestion_Title
        {
            get { return GetString(Resource.String.DownloadService_OverDataLimitQuestion_Title); }
        }

        public static string DownloadService_PerformingForegroundTransfer_Body
        {
            get { return GetString(Resource.String.DownloadService_PerformingForegroundTransfer_Body); }
        }

        public static string DownloadService_PerformingForegroundTransfer_Caption
        {
            get { return GetString(Resource.String.DownloadService_PerformingForegroundTransfer_Caption); }
        }

        /// <summary>
        /// Despite the _Format01 ending, the getter takes no arguments; the stored text is returned
        /// as is, and the caller supplies any values.
        /// </summary>
        public static string DownloadService_ErrorOccurredDownloadingFile_Body_Format01
        {
            get { return GetString(Resource.String.DownloadService_ErrorOccurredDownloadingFile_Body_Format01); }
        }

        public static string DownloadService_ErrorOccurredDownloadingFile_Caption
        {
            get { return GetString(Resource.String.DownloadService_ErrorOccurredDownloadingFile_Caption); }
        }

        /// <summary>
        /// Lock and Unlock are two identifiers; the getters hold no state about which one applies.
        /// </summary>
        public static string MainView_OrientationOverlay_Lock
        {
            get { return GetString(Resource.String.MainView_OrientationOverlay_Lock); }
        }

        public static string MainView_OrientationOverlay_Unlock
        {
            get { return GetString(Resource.String.MainView_OrientationOverlay_Unlock); }
        }

        /// <summary>
        /// Cancel, Continue and Postpone are three independent reads; nothing in this class chooses
        /// among them.
        /// </summary>
        public static string DownloadService_ConnectionCostWarning_Cancel
        {
            get { return GetString(Resource.String.DownloadService_ConnectionCostWarning_Cancel); }
        }

        public static string DownloadService_ConnectionCostWarning_Continue
        {
            get { return GetString(Resource.String.DownloadService_ConnectionCostWarning_Continue); }
        }

        public static string DownloadService_ConnectionCostWarning_Postpone
        {
            get { return GetString(Resource.String.DownloadService_ConnectionCostWarning_Postpone); }
        }

        /// <summary>
        /// Dialog_Never and Dialog_No are separate identifiers even though both may appear in one
        /// dialog.
        /// </summary>
        public static string Dialog_Never
        {
            get { return GetString(Resource.String.Dialog_Never); }
        }

        public static string Dialog_No
        {
            get { return GetString(Resource.String.Dialog_No); }
        }

        /// <summary>
        /// Another _Body/_Caption pair, each read with its own GetString call.
        /// </summary>
        public static string BrowserViewModel_SavePasswordForPage_Body
        {
            get { return GetString(Resource.String.BrowserViewModel_SavePasswordForPage_Body); }
        }

        public static string BrowserViewModel_SavePasswordForPage_Caption
        {
            get { return GetString(Resource.String.BrowserViewModel_SavePasswordForPage_Caption); }
        }

        public static string Dialogs_DeleteSavedPasswords_Caption
        {
            get { return GetString(Resource.String.Dialogs_DeleteSavedPasswords_Caption); }
        }

        /// <summary>
        /// This singular-prefixed getter is distinct from Options_DeleteCookies_Title declared
        /// earlier, because each uses its own Resource.String member.
        /// </summary>
        public static string Option_DeleteCookies_Title
        {
            get { return GetString(Resource.String.Option_DeleteCookies_Title); }
        }

        public static string Option_DeleteSavedPasswords_Title
        {
            get { return GetString(Resource.String.Option_DeleteSavedPasswords_Title); }
        }

        /// <summary>
        /// The identifier's name matches the property name exactly, spelling included, so any
        /// rename has to change both names together or the reference will not compile.
        /// </summary>
        public static string Toasts_DeleteSavedPasswords_CompledSuccessfully
        {
            get { return GetString(Resource.String.Toasts_DeleteSavedPasswords_CompledSuccessfully); }
        }

        public static string AppBar_MenuItem_FindOnPage
        {
            get { return GetString(Resource.String.AppBar_MenuItem_FindOnPage); }
        }

        /// <summary>
        /// The getter returns the stored text unchanged; a match count is not inserted here,
        /// because the getter has no parameters.
        /// </summary>
        public static string BrowserViewModel_FindOnPage_Toast_MatchesFound_Caption_Format01
        {
            get { return GetString(Resource.String.BrowserViewModel_FindOnPage_Toast_MatchesFound_Caption_Format01); }
        }

        public static string BrowserViewModel_FindOnPage_Toast_NoMatchesFound_Caption
        {
            get { return GetString(Resource.String.BrowserViewModel_FindOnPage_Toast_NoMatchesFound_Caption); }
        }

        /// <summary>
        /// As with the other _Format getters, this returns the raw stored text, and any values are
        /// supplied by the caller after the read.
        /// </summary>
        public static string Controls_FindOnPageNavigator_IndexOfTotal_Format02
        {
            get { return GetString(Resource.String.Controls_FindOnPageNavigator_IndexOfTotal_Format02); }
        }

        /// <summary>
        /// Control_Next and Control_Previous are two independent lookups.
        /// </summary>
        public static string Control_Next
        {
            get { return GetString(Resource.String.Control_Next); }
        }

        public static string Control_Previous
        {
            get { return GetString(Resource.String.Control_Previous); }
        }

        public static string Favorites_Site_AppFeedback_Title
        {
            get { return GetString(Resource.String.Favorites_Site_AppFeedback_Title); }
        }

        /// <summary>
        /// The Share_ getters are independent reads: NfcInstructions_Body, NfcInstructions_Caption
        /// and ViaNfc here, and UsingOtherMeans further down.
        /// </summary>
        public static string Share_NfcInstructions_Body
        {
            get { return GetString(Resource.String.Share_NfcInstructions_Body); }
        }

        public static string Share_NfcInstructions_Caption
        {
            get { return GetString(Resource.String.Share_NfcInstructions_Caption); }
        }

        public static string Share_ViaNfc
        {
            get { return GetString(Resource.String.Share_ViaNfc); }
        }

        public static string WebBrowser_ContextMenu_ShareImage
        {
            get { return GetString(Resource.String.WebBrowser_ContextMenu_ShareImage); }
        }

        /// <summary>
        /// A _Body_Format1 and _Caption pair; the body text comes back as stored, with no values
        /// inserted.
        /// </summary>
        public static string BrowserViewModel_ImageNotShared_Body_Format1
        {
            get { return GetString(Resource.String.BrowserViewModel_ImageNotShared_Body_Format1); }
        }

        public static string BrowserViewModel_ImageNotShared_Caption
        {
            get { return GetString(Resource.String.BrowserViewModel_ImageNotShared_Caption); }
        }

        /// <summary>
        /// Another _Body/_Caption pair through two identifiers.
        /// </summary>
        public static string Dialogs_PinToStartExperience_Body
        {
            get { return GetString(Resource.String.Dialogs_PinToStartExperience_Body); }
        }

        public static string Dialogs_PinToStartExperience_Caption
        {
            get { return GetString(Resource.String.Dialogs_PinToStartExperience_Caption); }
        }

        /// <summary>
        /// The three DownloadsViewModel_ExportToSDCard_ getters cover a failed caption, a success
        /// body and a success caption. Each is read separately, and the _Format01 ones come back
        /// without any values inserted.
        /// </summary>
        public static string DownloadsViewModel_ExportToSDCard_Failed_Caption_Format01
        {
            get { return GetString(Resource.String.DownloadsViewModel_ExportToSDCard_Failed_Caption_Format01); }
        }

        public static string DownloadsViewModel_ExportToSDCard_Success_Body_Format01
        {
            get { return GetString(Resource.String.DownloadsViewModel_ExportToSDCard_Success_Body_Format01); }
        }

        public static string DownloadsViewModel_ExportToSDCard_Success_Caption
        {
            get { return GetString(Resource.String.DownloadsViewModel_ExportToSDCard_Success_Caption); }
        }

        public static string DownloadsView_ContextMenu_ExportToContextMenu
        {
            get { return GetString(Resource.String.DownloadsView_ContextMenu_ExportToContextMenu); }
        }

        /// <summary>
        /// The ExportToMediaLibrary success body and caption mirror the SD-card pair above but read
        /// their own identifiers.
        /// </summary>
        public static string DownloadsViewModel_ExportToMediaLibrary_Success_Body_Format01
        {
            get { return GetString(Resource.String.DownloadsViewModel_ExportToMediaLibrary_Success_Body_Format01); }
        }

        public static string DownloadsViewModel_ExportToMediaLibrary_Success_Caption
        {
            get { return GetString(Resource.String.DownloadsViewModel_ExportToMediaLibrary_Success_Caption); }
        }

        /// <summary>
        /// AreYouSure_Body and Complete_Caption are two unrelated identifiers and do not form a
        /// pair.
        /// </summary>
        public static string Options_DeleteCookiesAreYouSure_Body
        {
            get { return GetString(Resource.String.Options_DeleteCookiesAreYouSure_Body); }
        }

        public static string Options_DeleteCookiesComplete_Caption
        {
            get { return GetString(Resource.String.Options_DeleteCookiesComplete_Caption); }
        }

        /// <summary>
        /// The four OptionCategories_ getters (Advanced, Network, Privacy, Appearance) each read
        /// their own identifier.
        /// </summary>
        public static string OptionCategories_Advanced
        {
            get { return GetString(Resource.String.OptionCategories_Advanced); }
        }

        public static string OptionCategories_Network
        {
            get { return GetString(Resource.String.OptionCategories_Network); }
        }

        public static string OptionCategories_Privacy
        {
            get { return GetString(Resource.String.OptionCategories_Privacy); }
        }

        public static string OptionCategories_Appearance
        {
            get { return GetString(Resource.String.OptionCategories_Appearance); }
        }

        /// <summary>
        /// Enum_ThemeType_Dark and Enum_ThemeType_Light are the two ThemeType getters declared in
        /// the class.
        /// </summary>
        public static string Enum_ThemeType_Dark
        {
            get { return GetString(Resource.String.Enum_ThemeType_Dark); }
        }

        public static string Enum_ThemeType_Light
        {
            get { return GetString(Resource.String.Enum_ThemeType_Light); }
        }

        /// <summary>
        /// The Options_Theme_ getters return only text; none of them reads or changes a theme
        /// setting.
        /// </summary>
        public static string Options_Theme_AccentColor
        {
            get { return GetString(Resource.String.Options_Theme_AccentColor); }
        }

        public static string Options_Theme_ApplicationBarBackground
        {
            get { return GetString(Resource.String.Options_Theme_ApplicationBarBackground); }
        }

        public static string Options_Theme_BrowserTabBackground
        {
            get { return GetString(Resource.String.Options_Theme_BrowserTabBackground); }
        }

        public static string Options_Theme_HubBackgroundImage
        {
            get { return GetString(Resource.String.Options_Theme_HubBackgroundImage); }
        }

        public static string Options_Theme_ResetHubBackgroundImage_ButtonContent
        {
            get { return GetString(Resource.String.Options_Theme_ResetHubBackgroundImage_ButtonContent); }
        }

        /// <summary>
        /// The Theming_Colors_ getters come in two runs, AccentColor through White here and Blue
        /// through Teal below, seventeen properties in all. Each returns only a name string and
        /// carries no color value.
        /// </summary>
        public static string Theming_Colors_AccentColor
        {
            get { return GetString(Resource.String.Theming_Colors_AccentColor); }
        }

        public static string Theming_Colors_DarkChrome
        {
            get { return GetString(Resource.String.Theming_Colors_DarkChrome); }
        }

        public static string Theming_Colors_DarkGray
        {
            get { return GetString(Resource.String.Theming_Colors_DarkGray); }
        }

        /// <summary>
        /// DefaultColor is one more identifier in the run; the getter has no special handling.
        /// </summary>
        public static string Theming_Colors_DefaultColor
        {
            get { return GetString(Resource.String.Theming_Colors_DefaultColor); }
        }

        public static string Theming_Colors_Gray
        {
            get { return GetString(Resource.String.Theming_Colors_Gray); }
        }

        public static string Theming_Colors_White
        {
            get { return GetString(Resource.String.Theming_Colors_White); }
        }

        /// <summary>
        /// CopyLink and ShareLink are separate reads; WebBrowser_ContextMenu_ShareImage earlier
        /// follows the same pattern.
        /// </summary>
        public static string WebBrowser_ContextMenu_CopyLink
        {
            get { return GetString(Resource.String.WebBrowser_ContextMenu_CopyLink); }
        }

        public static string WebBrowser_ContextMenu_ShareLink
        {
            get { return GetString(Resource.String.WebBrowser_ContextMenu_ShareLink); }
        }

        /// <summary>
        /// Controls_ToggleSwitch_Off and Controls_ToggleSwitch_On are two identifiers; the getters
        /// hold no switch state.
        /// </summary>
        public static string Controls_ToggleSwitch_Off
        {
            get { return GetString(Resource.String.Controls_ToggleSwitch_Off); }
        }

        public static string Controls_ToggleSwitch_On
        {
            get { return GetString(Resource.String.Controls_ToggleSwitch_On); }
        }

        public static string Options_RoundedCornersOnBrowserTabs_Title
        {
            get { return GetString(Resource.String.Options_RoundedCornersOnBrowserTabs_Title); }
        }

        /// <summary>
        /// AppBar_Button_LaunchPad and AppBar_MenuItem_Hub read different identifiers, and the
        /// names are used as they stand.
        /// </summary>
        public static string AppBar_Button_LaunchPad
        {
            get { return GetString(Resource.String.AppBar_Button_LaunchPad); }
        }

        public static string AppBar_MenuItem_Hub
        {
            get { return GetString(Resource.String.AppBar_MenuItem_Hub); }
        }

        public static string Global_FieldTitles_SelectColor
        {
            get { return GetString(Resource.String.Global_FieldTitles_SelectColor); }
        }

        /// <summary>
        /// Dialogs_EditPageTile_ has a caption here and Color, Title and Url headings below, four
        /// independent reads in all.
        /// </summary>
        public static string Dialogs_EditPageTile_Caption
        {
            get { return GetString(Resource.String.Dialogs_EditPageTile_Caption); }
        }

        /// <summary>
        /// The FavouritesViewModel and FavouritesView getters use the same one-identifier pattern
        /// as the rest.
        /// </summary>
        public static string FavouritesViewModel_Toasts_AddedToLaunchPad_Title
        {
            get { return GetString(Resource.String.FavouritesViewModel_Toasts_AddedToLaunchPad_Title); }
        }

        public static string FavouritesView_ContextMenu_AddToLaunchPad
        {
            get { return GetString(Resource.String.FavouritesView_ContextMenu_AddToLaunchPad); }
        }

        public static string Dialogs_EditPageTile_ColorHeading
        {
            get { return GetString(Resource.String.Dialogs_EditPageTile_ColorHeading); }
        }

        public static string Dialogs_EditPageTile_TitleHeading
        {
            get { return GetString(Resource.String.Dialogs_EditPageTile_TitleHeading); }
        }

        public static string Dialogs_EditPageTile_UrlHeading
        {
            get { return GetString(Resource.String.Dialogs_EditPageTile_UrlHeading); }
        }

        /// <summary>
        /// The two LaunchPad_SectionTitle_ getters read separate identifiers.
        /// </summary>
        public static string LaunchPad_SectionTitle_HtmlGames
        {
            get { return GetString(Resource.String.LaunchPad_SectionTitle_HtmlGames); }
        }

        public static string LaunchPad_SectionTitle_Pages
        {
            get { return GetString(Resource.String.LaunchPad_SectionTitle_Pages); }
        }

        /// <summary>
        /// This is the second run of Theming_Colors_ getters. Red and Red700 are separate
        /// identifiers, so each can be edited without touching the other.
        /// </summary>
        public static string Theming_Colors_Blue
        {
            get { return GetString(Resource.String.Theming_Colors_Blue); }
        }

        public static string Theming_Colors_Brown
        {
            get { return GetString(Resource.String.Theming_Colors_Brown); }
        }

        public static string Theming_Colors_Green
        {
            get { return GetString(Resource.String.Theming_Colors_Green); }
        }

        public static string Theming_Colors_Lime
        {
            get { return GetString(Resource.String.Theming_Colors_Lime); }
        }

        public static string Theming_Colors_Magenta
        {
            get { return GetString(Resource.String.Theming_Colors_Magenta); }
        }

        public static string Theming_Colors_Orange
        {
            get { return GetString(Resource.String.Theming_Colors_Orange); }
        }

        public static string Theming_Colors_Pink
        {
            get { return GetString(Resource.String.Theming_Colors_Pink); }
        }

        public static string Theming_Colors_Purple
        {
            get { return GetString(Resource.String.Theming_Colors_Purple); }
        }

        public static string Theming_Colors_Red
        {
            get { return GetString(Resource.String.Theming_Colors_Red); }
        }

        public static string Theming_Colors_Red700
        {
            get { return GetString(Resource.String.Theming_Colors_Red700); }
        }

        public static string Theming_Colors_Teal
        {
            get { return GetString(Resource.String.Theming_Colors_Teal); }
        }

        /// <summary>
        /// Like the other MainView_ getters, this is a plain stored-text read.
        /// </summary>
        public static string MainView_AddressBarLocationBubble
        {
            get { return GetString(Resource.String.MainView_AddressBarLocationBubble); }
        }

        /// <summary>
        /// The FreeUpgrade_ getters here and below each read their own identifier, and the
        /// _Format01 one returns its text without inserting any values.
        /// </summary>
        public static string Commands_GetFullVersionForFree
        {
            get { return GetString(Resource.String.Commands_GetFullVersionForFree); }
        }

        public static string FreeUpgrade_InstallRequest_ShareLink_Message_Format01
        {
            get { return GetString(Resource.String.FreeUpgrade_InstallRequest_ShareLink_Message_Format01); }
        }

        public static string FreeUpgrade_InstallRequest_ShareLink_Title
        {
            get { return GetString(Resource.String.FreeUpgrade_InstallRequest_ShareLink_Title); }
        }

        public static string FreeUpgrade_ShareWithFriendsView_Button_SendRequest
        {
            get { return GetString(Resource.String.FreeUpgrade_ShareWithFriendsView_Button_SendRequest); }
        }

        public static string FreeUpgrade_ShareWithFriendsView_FinePrint
        {
            get { return GetString(Resource.String.FreeUpgrade_ShareWithFriendsView_FinePrint); }
        }

        public static string FreeUpgrade_ShareWithFriendsView_Instructions
        {
            get { return GetString(Resource.String.FreeUpgrade_ShareWithFriendsView_Instructions); }
        }

        public static string FreeUpgrade_ShareWithFriendsView_Caption
        {
            get { return GetString(Resource.String.FreeUpgrade_ShareWithFriendsView_Caption); }
        }

        /// <summary>
        /// Only a _Body getter exists for this dialog name; no matching caption property is
        /// declared.
        /// </summary>
        public static string Dialogs_UnableToSaveSettingsNotEnoughFreeSpace_Body
        {
            get { return GetString(Resource.String.Dialogs_UnableToSaveSettingsNotEnoughFreeSpace_Body); }
        }

        /// <summary>
        /// Another _Body/_Caption pair, read through two identifiers.
        /// </summary>
        public static string FreeUpgrade_YouveQualifiedDialog_Body
        {
            get { return GetString(Resource.String.FreeUpgrade_YouveQualifiedDialog_Body); }
        }

        public static string FreeUpgrade_YouveQualifiedDialog_Caption
        {
            get { return GetString(Resource.String.FreeUpgrade_YouveQualifiedDialog_Caption); }
        }

        public static string FreeUpgrade_ShareWithFriendsView_OfferExpires
        {
            get { return GetString(Resource.String.FreeUpgrade_ShareWithFriendsView_OfferExpires); }
        }

        /// <summary>
        /// The four A_IAP_ getters form Message/Title pairs for two names, each read with its own
        /// GetString call.
        /// </summary>
        public static string A_IAP_FreeUpgradeToStandardVersion_Message
        {
            get { return GetString(Resource.String.A_IAP_FreeUpgradeToStandardVersion_Message); }
        }

        public static string A_IAP_FreeUpgradeToStandardVersion_Title
        {
            get { return GetString(Resource.String.A_IAP_FreeUpgradeToStandardVersion_Title); }
        }

        public static string A_IAP_UpgradeToStandardVersion_Message
        {
            get { return GetString(Resource.String.A_IAP_UpgradeToStandardVersion_Message); }
        }

        public static string A_IAP_UpgradeToStandardVersion_Title
        {
            get { return GetString(Resource.String.A_IAP_UpgradeToStandardVersion_Title); }
        }

        /// <summary>
        /// This getter, like the other LaunchPad_ getters, returns stored text only.
        /// </summary>
        public static string LaunchPad_HtmlApps_Disclaimer
        {
            get { return GetString(Resource.String.LaunchPad_HtmlApps_Disclaimer); }
        }

        public static string FreeUpgrade_PreviouslyInstalled_Dialog_Body
        {
            get { return GetString(Resource.String.FreeUpgrade_PreviouslyInstalled_Dialog_Body); }
        }

        /// <summary>
        /// The _Format01 body comes back with any placeholders unfilled; the matching _Caption
        /// below is a separate read.
        /// </summary>
        public static string LaunchPad_Dialogs_ConfirmHtmlAppInstall_Body_Format01
        {
            get { return GetString(Resource.String.LaunchPad_Dialogs_ConfirmHtmlAppInstall_Body_Format01); }
        }

        public static string LaunchPad_Dialogs_ConfirmHtmlAppInstall_Caption
        {
            get { return GetString(Resource.String.LaunchPad_Dialogs_ConfirmHtmlAppInstall_Caption); }
        }

        public static string DownloadsView_ContextMenu_SaveFileTo
        {
            get { return GetString(Resource.String.DownloadsView_ContextMenu_SaveFileTo); }
        }

        /// <summary>
        /// This is a plain read, like every other property in the class.
        /// </summary>
        public static string AboutView_Translators
        {
            get { return GetString(Resource.String.AboutView_Translators); }
        }

        public static string Share_UsingOtherMeans
        {
            get { return GetString(Resource.String.Share_UsingOtherMeans); }
        }

        public static string DownloadsView_ContextMenu_ShareFile
        {
            get { return GetString(Resource.String.DownloadsView_ContextMenu_ShareFile); }
        }

        /// <summary>
        /// A single stored string with no inputs.
        /// </summary>
        public static string FilePickerView_Title
        {
            get { return GetString(Resource.String.FilePickerView_Title); }
        }

        public static string BrowserViewModel_Toast_LinkCopiedToClipboard
        {
            get { return GetString(Resource.String.BrowserViewModel_Toast_LinkCopiedToClipboard); }
        }

        public static string Options_ShowLaunchPadAtStartup_Title
        {
            get { return GetString(Resource.String.Options_ShowLaunchPadAtStartup_Title); }
        }

        /// <summary>
        /// Server_FreeUpgrade_Toasts_Qualified_Body and Server_FreeUpgrade_Toasts_Qualified_Caption
        /// are two separate identifiers.
        /// </summary>
        public static string Server_FreeUpgrade_Toasts_Qualified_Body
        {
            get { return GetString(Resource.String.Server_FreeUpgrade_Toasts_Qualified_Body); }
        }

        public static string Server_FreeUpgrade_Toasts_Qualified_Caption
        {
            get { return GetString(Resource.String.Server_FreeUpgrade_Toasts_Qualified_Caption); }
        }

        /// <summary>
        /// The toast text is returned as stored, and any value is supplied by the caller.
        /// </summary>
        public static string LaunchPad_AppUninstalled_Toast_Format01
        {
            get { return GetString(Resource.String.LaunchPad_AppUninstalled_Toast_Format01); }
        }

        /// <summary>
        /// A _Body/_Caption pair followed by a _Body_Format01 getter and a context-menu item, four
        /// independent reads.
        /// </summary>
        public static string DownloadsViewModel_OkayToChangeFileExtension_Body
        {
            get { return GetString(Resource.String.DownloadsViewModel_OkayToChangeFileExtension_Body); }
        }

        public static string DownloadsViewModel_OkayToChangeFileExtension_Caption
        {
            get { return GetString(Resource.String.DownloadsViewModel_OkayToChangeFileExtension_Caption); }
        }

        public static string DownloadsViewModel_RenameFile_Body_Format01
        {
            get { return GetString(Resource.String.DownloadsViewModel_RenameFile_Body_Format01); }
        }

        public static string DownloadsView_ContextMenu_RenameFile
        {
            get { return GetString(Resource.String.DownloadsView_ContextMenu_RenameFile); }
        }

        /// <summary>
        /// Read through GetString like the rest, so its value is whatever that call returns at the
        /// time of the read.
        /// </summary>
        public static string A_Translation_Version
        {
            get { return GetString(Resource.String.A_Translation_Version); }
        }

        /// <summary>
        /// The two Enum_CloseLastTabBehavior_ getters read their own identifiers; the Options_
        /// title after them is separate.
        /// </summary>
        public static string Enum_CloseLastTabBehavior_ExitApp
        {
            get { return GetString(Resource.String.Enum_CloseLastTabBehavior_ExitApp); }
        }

        public static string Enum_CloseLastTabBehavior_OpenHomepage
        {
            get { return GetString(Resource.String.Enum_CloseLastTabBehavior_OpenHomepage); }
        }

        public static string Options_CloseLastTabBehavior_Title
        {
            get { return GetString(Resource.String.Options_CloseLastTabBehavior_Title); }
        }

        public static string Options_ShowHtmlAppsInLaunchpad
        {
            get { return GetString(Resource.String.Options_ShowHtmlAppsInLaunchpad); }
        }

        public static string MainView_Initializing
        {
            get { return GetString(Resource.String.MainView_Initializing); }
        }

        /// <summary>
        /// The Passcode-related getters from here to the end of the class are independent reads
        /// with no state shared between them.
        /// </summary>
        public static string Option_RequirePasscodeAtLaunch
        {
            get { return GetString(Resource.String.Option_RequirePasscodeAtLaunch); }
        }

        public static string Option_SetPasscode
        {
            get { return GetString(Resource.String.Option_SetPasscode); }
        }

        public static string PasscodeEntryViewModel_EnterPasscode_Title
        {
            get { return GetString(Resource.String.PasscodeEntryViewModel_EnterPasscode_Title); }
        }

        public static string PasscodeEntryViewModel_Launch_Description
        {
            get { return GetString(Resource.String.PasscodeEntryViewModel_Launch_Description); }
        }

        public static string PasscodeEntryViewModel_ReenterPasscode_Title
        {
            get { return GetString(Resource.String.PasscodeEntryViewModel_ReenterPasscode_Title); }
        }

        /// <summary>
        /// The last getter in the class follows the same pattern: one Resource.String identifier
        /// with the same name, one GetString call, and the result returned unchanged.
        /// </summary>
        public static string PasscodeOption_Dialog_SetPasscodeAreYouSureConfirmation_Body
        {
            get { return GetString(Resource.String.PasscodeOption_Dialog_SetPasscodeAreYouSureConfirmation_Body); }
        }
    }
}
