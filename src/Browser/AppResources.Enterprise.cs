using System;
using Android.Content;
using Android.Content.Res;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Calcium.Messaging;

namespace Lanrabex.Browser
{
    public partial class AppResources : IMessageSubscriber<UICultureChangingMessage>
    {
        // PasscodeOption_Dialog_SetPasscodeAreYouSureConfirmation_Caption
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string PasscodeOption_Dialog_SetPasscodeAreYouSureConfirmation_Caption
        {
            // Every property in this class reads through GetString on each access and keeps no
            // copy. The text therefore follows the UI culture at the moment of the call. A caller
            // that stores the result keeps the old language after a culture change. This
            // confirmation caption is a separate resource from the plain "are you sure" caption
            // further down, so each must be translated on its own.
            get { return GetString(Resource.String.PasscodeOption_Dialog_SetPasscodeAreYouSureConfirmation_Caption); }
        }

        // PasscodeOption_Dialog_SetPasscodeAreYouSure_Body
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string PasscodeOption_Dialog_SetPasscodeAreYouSure_Body
        {
            // This body and the caption below form one confirmation dialog. The property name and
            // the Resource.String identifier must stay identical. The identifier is generated from
            // the resource name, so renaming only one side breaks the build.
            get { return GetString(Resource.String.PasscodeOption_Dialog_SetPasscodeAreYouSure_Body); }
        }

        // PasscodeOption_Dialog_SetPasscodeAreYouSure_Caption
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string PasscodeOption_Dialog_SetPasscodeAreYouSure_Caption
        {
            // This caption has no "Confirmation" in its name, which separates it from the caption
            // above. Swapping the two would show the wrong heading without any build error.
            get { return GetString(Resource.String.PasscodeOption_Dialog_SetPasscodeAreYouSure_Caption); }
        }

        // PasscodeOption_PasscodesMismatch_Body
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string PasscodeOption_PasscodesMismatch_Body
        {
            // This is the body of the mismatch dialog. Its caption is a separate entry further
            // down, so the two must be kept in step when wording changes.
            get { return GetString(Resource.String.PasscodeOption_PasscodesMismatch_Body); }
        }

        // PasscodeOption_Toast_PasscodeSet
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string PasscodeOption_Toast_PasscodeSet
        {
            // The value is fetched fresh on each access. If a toast is built from it, the toast
            // shows the language in effect when it is built.
            get { return GetString(Resource.String.PasscodeOption_Toast_PasscodeSet); }
        }

        // PasscodeOption_PasscodesMismatch_Caption
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string PasscodeOption_PasscodesMismatch_Caption
        {
            // This caption pairs with PasscodeOption_PasscodesMismatch_Body above. Both resolve
            // independently, so a missing translation for one does not affect the other.
            get { return GetString(Resource.String.PasscodeOption_PasscodesMismatch_Caption); }
        }

        // DonateView_BubbleText_Old
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string DonateView_BubbleText_Old
        {
            // The "_Old" entries sit beside the current DonateView_BubbleText and DonateView_Title
            // entries further down. They are distinct resources, and removing one does not affect
            // the other.
            get { return GetString(Resource.String.DonateView_BubbleText_Old); }
        }

        // DonateView_DonateOption01_Title
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string DonateView_DonateOption01_Title
        {
            // The four donate option titles are numbered 01 to 04. Each maps to its own resource,
            // so adding a fifth option needs both a new resource and a new property here.
            get { return GetString(Resource.String.DonateView_DonateOption01_Title); }
        }

        // DonateView_DonateOption02_Title
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string DonateView_DonateOption02_Title
        {
            get { return GetString(Resource.String.DonateView_DonateOption02_Title); }
        }

        // DonateView_DonateOption03_Title
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string DonateView_DonateOption03_Title
        {
            get { return GetString(Resource.String.DonateView_DonateOption03_Title); }
        }

        // DonateView_DonateOption04_Title
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string DonateView_DonateOption04_Title
        {
            get { return GetString(Resource.String.DonateView_DonateOption04_Title); }
        }

        // DonateView_FeaturesUnlockedWithAnyDonation
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string DonateView_FeaturesUnlockedWithAnyDonation
        {
            // This is resolved through the same GetString path as every other entry. It carries no
            // formatting, so any placeholders in the translated text are returned as-is.
            get { return GetString(Resource.String.DonateView_FeaturesUnlockedWithAnyDonation); }
        }

        // DonateView_IfYouHaveTheAppSupportUs
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string DonateView_IfYouHaveTheAppSupportUs
        {
            get { return GetString(Resource.String.DonateView_IfYouHaveTheAppSupportUs); }
        }

        // DonateView_ThanksForYourSupport
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string DonateView_ThanksForYourSupport
        {
            get { return GetString(Resource.String.DonateView_ThanksForYourSupport); }
        }

        // DonateView_ThankYouAfterDonationMade_Message
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string DonateView_ThankYouAfterDonationMade_Message
        {
            get { return GetString(Resource.String.DonateView_ThankYouAfterDonationMade_Message); }
        }

        // DonateView_ThankYouAfterDonationMade_Title
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string DonateView_ThankYouAfterDonationMade_Title
        {
            get { return GetString(Resource.String.DonateView_ThankYouAfterDonationMade_Title); }
        }

        // DonateView_Title_PayWhatYouWant
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string DonateView_Title_PayWhatYouWant
        {
            get { return GetString(Resource.String.DonateView_Title_PayWhatYouWant); }
        }

        // DonateView_Title_Old
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string DonateView_Title_Old
        {
            // This is the older title, distinct from DonateView_Title_PayWhatYouWant and
            // DonateView_Title. The three are separate resources and are resolved independently.
            get { return GetString(Resource.String.DonateView_Title_Old); }
        }

        // Enum_SwipeGestureBehavior_None
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string Enum_SwipeGestureBehavior_None
        {
            // The Enum_ entries follow the pattern Enum_<TypeName>_<MemberName>. A display lookup
            // that builds the key from an enum member will fail to find a match if either part is
            // renamed without the other.
            get { return GetString(Resource.String.Enum_SwipeGestureBehavior_None); }
        }

        // Enum_SwipeGestureBehavior_SwitchTabs
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string Enum_SwipeGestureBehavior_SwitchTabs
        {
            // This pairs with Enum_SwipeGestureBehavior_None. Adding an enum member needs a
            // matching resource and property, or that member has no localized label.
            get { return GetString(Resource.String.Enum_SwipeGestureBehavior_SwitchTabs); }
        }

        // Options_SwipeGestureBehavior_Title
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string Options_SwipeGestureBehavior_Title
        {
            get { return GetString(Resource.String.Options_SwipeGestureBehavior_Title); }
        }

        // Options_SwipeGestureSensitivity_Title
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string Options_SwipeGestureSensitivity_Title
        {
            get { return GetString(Resource.String.Options_SwipeGestureSensitivity_Title); }
        }

        // Options_SendAnalytics_Title
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string Options_SendAnalytics_Title
        {
            get { return GetString(Resource.String.Options_SendAnalytics_Title); }
        }

        // DonateView_DonatedShareLink_Body
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string DonateView_DonatedShareLink_Body
        {
            get { return GetString(Resource.String.DonateView_DonatedShareLink_Body); }
        }

        // DonateView_DonatedShareLink_Title
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string DonateView_DonatedShareLink_Title
        {
            get { return GetString(Resource.String.DonateView_DonatedShareLink_Title); }
        }

        // DonateView_LetFriendsKnow_Body
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string DonateView_LetFriendsKnow_Body
        {
            get { return GetString(Resource.String.DonateView_LetFriendsKnow_Body); }
        }

        // DonateView_LetFriendsKnow_Caption
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string DonateView_LetFriendsKnow_Caption
        {
            get { return GetString(Resource.String.DonateView_LetFriendsKnow_Caption); }
        }

        // AppBar_MenuItem_SwipeGestureDisable
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string AppBar_MenuItem_SwipeGestureDisable
        {
            // The Disable and Enable menu texts are separate resources. A toggle must pick one of
            // them from its current state, because neither string is derived from the other.
            get { return GetString(Resource.String.AppBar_MenuItem_SwipeGestureDisable); }
        }

        // AppBar_MenuItem_SwipeGestureEnable
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string AppBar_MenuItem_SwipeGestureEnable
        {
            get { return GetString(Resource.String.AppBar_MenuItem_SwipeGestureEnable); }
        }

        // DownloadsViewModel_DeleteFileAreYouSure_Body
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string DownloadsViewModel_DeleteFileAreYouSure_Body
        {
            // This is the body text of the delete-file confirmation. The undo body and caption
            // below are a separate pair shown after deletion.
            get { return GetString(Resource.String.DownloadsViewModel_DeleteFileAreYouSure_Body); }
        }

        // DownloadsViewModel_DeleteFileAreYouSure_Caption
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string DownloadsViewModel_DeleteFileAreYouSure_Caption
        {
            get { return GetString(Resource.String.DownloadsViewModel_DeleteFileAreYouSure_Caption); }
        }

        // DownloadsViewModel_DeleteFileUndo_Body
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string DownloadsViewModel_DeleteFileUndo_Body
        {
            // This undo text is separate from Global_Phrase_Undo and AppBar_UndoCloseTab. Changing
            // one translation does not change the others.
            get { return GetString(Resource.String.DownloadsViewModel_DeleteFileUndo_Body); }
        }

        // DownloadsViewModel_DeleteFileUndo_Caption
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string DownloadsViewModel_DeleteFileUndo_Caption
        {
            get { return GetString(Resource.String.DownloadsViewModel_DeleteFileUndo_Caption); }
        }

        // LaunchPad_SectionDescription_Sponsors
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string LaunchPad_SectionDescription_Sponsors
        {
            get { return GetString(Resource.String.LaunchPad_SectionDescription_Sponsors); }
        }

        // LaunchPad_SectionTitle_Sponsors
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string LaunchPad_SectionTitle_Sponsors
        {
            get { return GetString(Resource.String.LaunchPad_SectionTitle_Sponsors); }
        }

        // Options_ShowSponsorsInLaunchpad
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string Options_ShowSponsorsInLaunchpad
        {
            get { return GetString(Resource.String.Options_ShowSponsorsInLaunchpad); }
        }

        // LaunchPad_Dialogs_Sponsor_Body
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string LaunchPad_Dialogs_Sponsor_Body
        {
            get { return GetString(Resource.String.LaunchPad_Dialogs_Sponsor_Body); }
        }

        // LaunchPad_Dialogs_Sponsor_Caption
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string LaunchPad_Dialogs_Sponsor_Caption
        {
            get { return GetString(Resource.String.LaunchPad_Dialogs_Sponsor_Caption); }
        }

        // Options_MinimizeAppBarOnScroll
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string Options_MinimizeAppBarOnScroll
        {
            get { return GetString(Resource.String.Options_MinimizeAppBarOnScroll); }
        }

        // Enum_CloseTabGesture_DoubleTap
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string Enum_CloseTabGesture_DoubleTap
        {
            // This follows the Enum_CloseTabGesture_ key pattern and pairs with the None entry
            // below.
            get { return GetString(Resource.String.Enum_CloseTabGesture_DoubleTap); }
        }

        // Enum_CloseTabGesture_None
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string Enum_CloseTabGesture_None
        {
            get { return GetString(Resource.String.Enum_CloseTabGesture_None); }
        }

        // Options_CloseTabGesture_Title
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string Options_CloseTabGesture_Title
        {
            get { return GetString(Resource.String.Options_CloseTabGesture_Title); }
        }

        // AppBar_UndoCloseTab
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string AppBar_UndoCloseTab
        {
            get { return GetString(Resource.String.AppBar_UndoCloseTab); }
        }

        // Options_ShowCloseButtonOnTabs_Title
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string Options_ShowCloseButtonOnTabs_Title
        {
            get { return GetString(Resource.String.Options_ShowCloseButtonOnTabs_Title); }
        }

        // MainView_TabContextMenuItem_CloseAllButSelected
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string MainView_TabContextMenuItem_CloseAllButSelected
        {
            get { return GetString(Resource.String.MainView_TabContextMenuItem_CloseAllButSelected); }
        }

        // MainView_TabContextMenuItem_DuplicateTab
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string MainView_TabContextMenuItem_DuplicateTab
        {
            get { return GetString(Resource.String.MainView_TabContextMenuItem_DuplicateTab); }
        }

        // Option_DownloadImages_Title
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string Option_DownloadImages_Title
        {
            get { return GetString(Resource.String.Option_DownloadImages_Title); }
        }

        // AppBar_MenuItem_DisableImages
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string AppBar_MenuItem_DisableImages
        {
            // The Disable and Enable image menu entries are independent resources.
            // TabMenu_ShowImages and Option_DownloadImages_Title are two more separate strings for
            // related settings.
            get { return GetString(Resource.String.AppBar_MenuItem_DisableImages); }
        }

        // AppBar_MenuItem_EnableImages
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string AppBar_MenuItem_EnableImages
        {
            get { return GetString(Resource.String.AppBar_MenuItem_EnableImages); }
        }

        // TabMenu_ShowImages
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string TabMenu_ShowImages
        {
            get { return GetString(Resource.String.TabMenu_ShowImages); }
        }

        // WebBrowser_LoadingIndicatorMessage
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string WebBrowser_LoadingIndicatorMessage
        {
            get { return GetString(Resource.String.WebBrowser_LoadingIndicatorMessage); }
        }

        // Theming_Colors_Charcoal
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string Theming_Colors_Charcoal
        {
            // The theme colour names are looked up by resource id only. The colour values
            // themselves do not come from these strings.
            get { return GetString(Resource.String.Theming_Colors_Charcoal); }
        }

        // Theming_Colors_Gray60
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string Theming_Colors_Gray60
        {
            get { return GetString(Resource.String.Theming_Colors_Gray60); }
        }

        // Theming_Colors_GrayLondon
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string Theming_Colors_GrayLondon
        {
            get { return GetString(Resource.String.Theming_Colors_GrayLondon); }
        }

        // Enum_TabVirtualizationCondition_CriticalMemory
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string Enum_TabVirtualizationCondition_CriticalMemory
        {
            // The three TabVirtualizationCondition entries (CriticalMemory, LowMemory, Never) each
            // need a resource for every enum member shown in options.
            get { return GetString(Resource.String.Enum_TabVirtualizationCondition_CriticalMemory); }
        }

        // Enum_TabVirtualizationCondition_LowMemory
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string Enum_TabVirtualizationCondition_LowMemory
        {
            get { return GetString(Resource.String.Enum_TabVirtualizationCondition_LowMemory); }
        }

        // Enum_TabVirtualizationCondition_Never
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string Enum_TabVirtualizationCondition_Never
        {
            get { return GetString(Resource.String.Enum_TabVirtualizationCondition_Never); }
        }

        // Options_TabVirtualization_Description
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string Options_TabVirtualization_Description
        {
            get { return GetString(Resource.String.Options_TabVirtualization_Description); }
        }

        // Options_TabVirtualization_Title
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string Options_TabVirtualization_Title
        {
            get { return GetString(Resource.String.Options_TabVirtualization_Title); }
        }

        // LaunchPad_SectionTitle_Applications
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string LaunchPad_SectionTitle_Applications
        {
            get { return GetString(Resource.String.LaunchPad_SectionTitle_Applications); }
        }

        // EnterpriseAdministrationView_Title
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string EnterpriseAdministrationView_Title
        {
            get { return GetString(Resource.String.EnterpriseAdministrationView_Title); }
        }

        // AppBar_MenuItem_ShowAddressBar
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string AppBar_MenuItem_ShowAddressBar
        {
            get { return GetString(Resource.String.AppBar_MenuItem_ShowAddressBar); }
        }

        // Option_AllowAddressBar_Title
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string Option_AllowAddressBar_Title
        {
            get { return GetString(Resource.String.Option_AllowAddressBar_Title); }
        }

        // Options_AllowedUrls_Title
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string Options_AllowedUrls_Title
        {
            get { return GetString(Resource.String.Options_AllowedUrls_Title); }
        }

        // ExportConfigurationView_Title
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string ExportConfigurationView_Title
        {
            get { return GetString(Resource.String.ExportConfigurationView_Title); }
        }

        // RemoteApplication_Title
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string RemoteApplication_Title
        {
            get { return GetString(Resource.String.RemoteApplication_Title); }
        }

        // AboutView_Testers
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string AboutView_Testers
        {
            get { return GetString(Resource.String.AboutView_Testers); }
        }

        // Options_PreventAppExit_Title
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string Options_PreventAppExit_Title
        {
            get { return GetString(Resource.String.Options_PreventAppExit_Title); }
        }

        // AppBar_MenuItem_CloseTab
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string AppBar_MenuItem_CloseTab
        {
            get { return GetString(Resource.String.AppBar_MenuItem_CloseTab); }
        }

        // EnterpriseAdminViewModel_ConfigurationImported_Message
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string EnterpriseAdminViewModel_ConfigurationImported_Message
        {
            // This is the view-model message, distinct from Options_ConfigurationImported_Message
            // further down. Both exist as separate resources, and each call site picks its own.
            get { return GetString(Resource.String.EnterpriseAdminViewModel_ConfigurationImported_Message); }
        }

        // Enterprise_UnableToImportConfigurationFile_Message
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string Enterprise_UnableToImportConfigurationFile_Message
        {
            get { return GetString(Resource.String.Enterprise_UnableToImportConfigurationFile_Message); }
        }

        // Options_ConfigurationImported_Message
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string Options_ConfigurationImported_Message
        {
            get { return GetString(Resource.String.Options_ConfigurationImported_Message); }
        }

        // Options_RetrievingConfigurationFile_Message
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string Options_RetrievingConfigurationFile_Message
        {
            get { return GetString(Resource.String.Options_RetrievingConfigurationFile_Message); }
        }

        // AppBar_MenuItem_NewTab
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string AppBar_MenuItem_NewTab
        {
            get { return GetString(Resource.String.AppBar_MenuItem_NewTab); }
        }

        // Option_BarcodeBeep_Title
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string Option_BarcodeBeep_Title
        {
            get { return GetString(Resource.String.Option_BarcodeBeep_Title); }
        }

        // Option_BarcodeVibrate_Title
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string Option_BarcodeVibrate_Title
        {
            get { return GetString(Resource.String.Option_BarcodeVibrate_Title); }
        }

        // EnterpriseAdministrationView_Button_ImportConfiguration
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string EnterpriseAdministrationView_Button_ImportConfiguration
        {
            get { return GetString(Resource.String.EnterpriseAdministrationView_Button_ImportConfiguration); }
        }

        // EnterpriseAdministrationView_Button_ManageLicense
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string EnterpriseAdministrationView_Button_ManageLicense
        {
            get { return GetString(Resource.String.EnterpriseAdministrationView_Button_ManageLicense); }
        }

        // EnterpriseAdministrationView_Run_AddApplicationsToThe
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string EnterpriseAdministrationView_Run_AddApplicationsToThe
        {
            // The "_Run_" entries are fragments of one composed sentence: AddApplicationsToThe,
            // Launchpad, ConfigureTheAppInThe, OptionsScreen, and so on. Translators see them one
            // by one, so word order across them is fixed by how the view joins them.
            get { return GetString(Resource.String.EnterpriseAdministrationView_Run_AddApplicationsToThe); }
        }

        // EnterpriseAdministrationView_Run_AndThenApplyItToOtherDevices
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string EnterpriseAdministrationView_Run_AndThenApplyItToOtherDevices
        {
            get { return GetString(Resource.String.EnterpriseAdministrationView_Run_AndThenApplyItToOtherDevices); }
        }

        // EnterpriseAdministrationView_Run_ConfigureTheAppInThe
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string EnterpriseAdministrationView_Run_ConfigureTheAppInThe
        {
            get { return GetString(Resource.String.EnterpriseAdministrationView_Run_ConfigureTheAppInThe); }
        }

        // EnterpriseAdministrationView_Run_ExportTheConfiguration
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string EnterpriseAdministrationView_Run_ExportTheConfiguration
        {
            get { return GetString(Resource.String.EnterpriseAdministrationView_Run_ExportTheConfiguration); }
        }

        // EnterpriseAdministrationView_Run_Launchpad
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string EnterpriseAdministrationView_Run_Launchpad
        {
            // This is a fragment used inside the Run_ sentence. Renaming the resource without
            // updating the view that assembles the fragments leaves a gap in the text.
            get { return GetString(Resource.String.EnterpriseAdministrationView_Run_Launchpad); }
        }

        // EnterpriseAdministrationView_Run_OptionsScreen
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string EnterpriseAdministrationView_Run_OptionsScreen
        {
            get { return GetString(Resource.String.EnterpriseAdministrationView_Run_OptionsScreen); }
        }

        // EnterpriseAdministrationView_Run_SetAConfigurationPassword
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string EnterpriseAdministrationView_Run_SetAConfigurationPassword
        {
            get { return GetString(Resource.String.EnterpriseAdministrationView_Run_SetAConfigurationPassword); }
        }

        // EnterpriseAdministrationView_Run_WhichWillBeAppliedAcrossAllDevices
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string EnterpriseAdministrationView_Run_WhichWillBeAppliedAcrossAllDevices
        {
            get { return GetString(Resource.String.EnterpriseAdministrationView_Run_WhichWillBeAppliedAcrossAllDevices); }
        }

        // EnterpriseAdministrationView_SectionTitle_OtherTasks
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string EnterpriseAdministrationView_SectionTitle_OtherTasks
        {
            get { return GetString(Resource.String.EnterpriseAdministrationView_SectionTitle_OtherTasks); }
        }

        // EnterpriseAdministrationView_StepsToLockdown_Title
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string EnterpriseAdministrationView_StepsToLockdown_Title
        {
            get { return GetString(Resource.String.EnterpriseAdministrationView_StepsToLockdown_Title); }
        }

        // EnterpriseAdministrationView_Tip_YouCanImportUsingNfc
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string EnterpriseAdministrationView_Tip_YouCanImportUsingNfc
        {
            get { return GetString(Resource.String.EnterpriseAdministrationView_Tip_YouCanImportUsingNfc); }
        }

        // Enterprise_AreYouSureYouWishToSetAPassword_Message
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string Enterprise_AreYouSureYouWishToSetAPassword_Message
        {
            get { return GetString(Resource.String.Enterprise_AreYouSureYouWishToSetAPassword_Message); }
        }

        // Enterprise_EnterConfigurationPassword_Message
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string Enterprise_EnterConfigurationPassword_Message
        {
            get { return GetString(Resource.String.Enterprise_EnterConfigurationPassword_Message); }
        }

        // Enterprise_EnterPasswordDialog_Message_Format1
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string Enterprise_EnterPasswordDialog_Message_Format1
        {
            // The "_Format1" suffix follows a naming convention for text with a placeholder. The
            // getter returns the raw pattern, and any substitution happens at the call site.
            get { return GetString(Resource.String.Enterprise_EnterPasswordDialog_Message_Format1); }
        }

        // Enterprise_MustBeSignedInAsAdmin_Message
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string Enterprise_MustBeSignedInAsAdmin_Message
        {
            get { return GetString(Resource.String.Enterprise_MustBeSignedInAsAdmin_Message); }
        }

        // Enterprise_PasswordSet_Toast
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string Enterprise_PasswordSet_Toast
        {
            get { return GetString(Resource.String.Enterprise_PasswordSet_Toast); }
        }

        // Enterprise_WouldYouLikeToSetAPassword_Caption
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string Enterprise_WouldYouLikeToSetAPassword_Caption
        {
            get { return GetString(Resource.String.Enterprise_WouldYouLikeToSetAPassword_Caption); }
        }

        // Enterprise_WouldYouLikeToSetAPassword_Message
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string Enterprise_WouldYouLikeToSetAPassword_Message
        {
            get { return GetString(Resource.String.Enterprise_WouldYouLikeToSetAPassword_Message); }
        }

        // ExportConfigurationView_DismissThisDialogWhenFinished_Message
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string ExportConfigurationView_DismissThisDialogWhenFinished_Message
        {
            get { return GetString(Resource.String.ExportConfigurationView_DismissThisDialogWhenFinished_Message); }
        }

        // ExportConfigurationView_FileSaved_Toast
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string ExportConfigurationView_FileSaved_Toast
        {
            get { return GetString(Resource.String.ExportConfigurationView_FileSaved_Toast); }
        }

        // ExportConfigurationView_Option_Nfc
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string ExportConfigurationView_Option_Nfc
        {
            get { return GetString(Resource.String.ExportConfigurationView_Option_Nfc); }
        }

        // ExportConfigurationView_Option_OtherApps
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string ExportConfigurationView_Option_OtherApps
        {
            get { return GetString(Resource.String.ExportConfigurationView_Option_OtherApps); }
        }

        // ExportConfigurationView_Option_SaveFileAs
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string ExportConfigurationView_Option_SaveFileAs
        {
            get { return GetString(Resource.String.ExportConfigurationView_Option_SaveFileAs); }
        }

        // ExportConfigurationView_UnableToSendFileBecauseItsTooLarge_Message
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string ExportConfigurationView_UnableToSendFileBecauseItsTooLarge_Message
        {
            // This is returned unformatted. Any size figure shown to the user must be supplied by
            // the caller.
            get { return GetString(Resource.String.ExportConfigurationView_UnableToSendFileBecauseItsTooLarge_Message); }
        }

        // ExportConfiguration_Title
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string ExportConfiguration_Title
        {
            get { return GetString(Resource.String.ExportConfiguration_Title); }
        }

        // Global_UnknownError_Toast
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string Global_UnknownError_Toast
        {
            get { return GetString(Resource.String.Global_UnknownError_Toast); }
        }

        // LaunchPad_DeleteApplication_Caption
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string LaunchPad_DeleteApplication_Caption
        {
            get { return GetString(Resource.String.LaunchPad_DeleteApplication_Caption); }
        }

        // OptionsView_ButtonText_SignIn
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string OptionsView_ButtonText_SignIn
        {
            get { return GetString(Resource.String.OptionsView_ButtonText_SignIn); }
        }

        // OptionsView_ButtonText_SignOut
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string OptionsView_ButtonText_SignOut
        {
            get { return GetString(Resource.String.OptionsView_ButtonText_SignOut); }
        }

        // OptionsView_Options_AddAllowedUrl
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string OptionsView_Options_AddAllowedUrl
        {
            get { return GetString(Resource.String.OptionsView_Options_AddAllowedUrl); }
        }

        // OptionsView_Options_AllowedUrlAdded_Toast
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string OptionsView_Options_AllowedUrlAdded_Toast
        {
            get { return GetString(Resource.String.OptionsView_Options_AllowedUrlAdded_Toast); }
        }

        // OptionsView_Options_DeleteAllowedUrlConfirmation_Caption
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string OptionsView_Options_DeleteAllowedUrlConfirmation_Caption
        {
            get { return GetString(Resource.String.OptionsView_Options_DeleteAllowedUrlConfirmation_Caption); }
        }

        // RemoteApplicationView_Option_BarcodeReader
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string RemoteApplicationView_Option_BarcodeReader
        {
            get { return GetString(Resource.String.RemoteApplicationView_Option_BarcodeReader); }
        }

        // RemoteApplicationView_Option_PageHostApiEnabled
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string RemoteApplicationView_Option_PageHostApiEnabled
        {
            get { return GetString(Resource.String.RemoteApplicationView_Option_PageHostApiEnabled); }
        }

        // RemoteApplicationView_Option_KeyboardWedge
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string RemoteApplicationView_Option_KeyboardWedge
        {
            get { return GetString(Resource.String.RemoteApplicationView_Option_KeyboardWedge); }
        }

        // RemoteApplicationView_Option_MoveToNextField
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string RemoteApplicationView_Option_MoveToNextField
        {
            get { return GetString(Resource.String.RemoteApplicationView_Option_MoveToNextField); }
        }

        // RemoteApplicationView_Option_PostScanJavaScript
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string RemoteApplicationView_Option_PostScanJavaScript
        {
            get { return GetString(Resource.String.RemoteApplicationView_Option_PostScanJavaScript); }
        }

        // RemoteApplicationView_Option_PreScanJavaScript
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string RemoteApplicationView_Option_PreScanJavaScript
        {
            get { return GetString(Resource.String.RemoteApplicationView_Option_PreScanJavaScript); }
        }

        // ExportConfigurationView_TipProvisionMultipleDevices_Message
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string ExportConfigurationView_TipProvisionMultipleDevices_Message
        {
            get { return GetString(Resource.String.ExportConfigurationView_TipProvisionMultipleDevices_Message); }
        }

        // Options_ConfigurationFileUrl_Description
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string Options_ConfigurationFileUrl_Description
        {
            get { return GetString(Resource.String.Options_ConfigurationFileUrl_Description); }
        }

        // Options_ConfigurationFileUrl_Title
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string Options_ConfigurationFileUrl_Title
        {
            get { return GetString(Resource.String.Options_ConfigurationFileUrl_Title); }
        }

        // RemoteApplicationView_Option_ScanDataPostamble
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string RemoteApplicationView_Option_ScanDataPostamble
        {
            get { return GetString(Resource.String.RemoteApplicationView_Option_ScanDataPostamble); }
        }

        // RemoteApplicationView_Option_ScanDataPreamble
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string RemoteApplicationView_Option_ScanDataPreamble
        {
            get { return GetString(Resource.String.RemoteApplicationView_Option_ScanDataPreamble); }
        }

        // RemoteApplicationView_Option_Symbologies
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string RemoteApplicationView_Option_Symbologies
        {
            get { return GetString(Resource.String.RemoteApplicationView_Option_Symbologies); }
        }

        // RemoteApplicationView_ApplicationSaved_Toast
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string RemoteApplicationView_ApplicationSaved_Toast
        {
            get { return GetString(Resource.String.RemoteApplicationView_ApplicationSaved_Toast); }
        }

        // Enum_BackgroundTransferStatus_Canceled
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string Enum_BackgroundTransferStatus_Canceled
        {
            // The BackgroundTransferStatus entries follow the Enum_ key pattern. Each status
            // member needs its own resource, or it shows no localized label.
            get { return GetString(Resource.String.Enum_BackgroundTransferStatus_Canceled); }
        }

        // Enum_BackgroundTransferStatus_Completed
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string Enum_BackgroundTransferStatus_Completed
        {
            get { return GetString(Resource.String.Enum_BackgroundTransferStatus_Completed); }
        }

        // Enum_BackgroundTransferStatus_Error
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string Enum_BackgroundTransferStatus_Error
        {
            get { return GetString(Resource.String.Enum_BackgroundTransferStatus_Error); }
        }

        // Enum_BackgroundTransferStatus_Idle
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string Enum_BackgroundTransferStatus_Idle
        {
            get { return GetString(Resource.String.Enum_BackgroundTransferStatus_Idle); }
        }

        // Enum_BackgroundTransferStatus_PausedByApplication
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string Enum_BackgroundTransferStatus_PausedByApplication
        {
            get { return GetString(Resource.String.Enum_BackgroundTransferStatus_PausedByApplication); }
        }

        // Enum_BackgroundTransferStatus_PausedCostedNetwork
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string Enum_BackgroundTransferStatus_PausedCostedNetwork
        {
            get { return GetString(Resource.String.Enum_BackgroundTransferStatus_PausedCostedNetwork); }
        }

        // Enum_BackgroundTransferStatus_PausedNoNetwork
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string Enum_BackgroundTransferStatus_PausedNoNetwork
        {
            get { return GetString(Resource.String.Enum_BackgroundTransferStatus_PausedNoNetwork); }
        }

        // Enum_BackgroundTransferStatus_PausedSystemPolicy
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string Enum_BackgroundTransferStatus_PausedSystemPolicy
        {
            get { return GetString(Resource.String.Enum_BackgroundTransferStatus_PausedSystemPolicy); }
        }

        // Enum_BackgroundTransferStatus_Running
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string Enum_BackgroundTransferStatus_Running
        {
            get { return GetString(Resource.String.Enum_BackgroundTransferStatus_Running); }
        }

        // Options_AutoHideTabs
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string Options_AutoHideTabs
        {
            get { return GetString(Resource.String.Options_AutoHideTabs); }
        }

        // Dialogs_AppIsNowFree_Body
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string Dialogs_AppIsNowFree_Body
        {
            get { return GetString(Resource.String.Dialogs_AppIsNowFree_Body); }
        }

        // Dialogs_AppIsNowFree_Caption
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string Dialogs_AppIsNowFree_Caption
        {
            get { return GetString(Resource.String.Dialogs_AppIsNowFree_Caption); }
        }

        // DonateView_BubbleText
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string DonateView_BubbleText
        {
            // This is the current bubble text. The "_Old" variant near the top is a separate
            // resource.
            get { return GetString(Resource.String.DonateView_BubbleText); }
        }

        // DonateView_Title
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string DonateView_Title
        {
            // This is the current donate title, independent of DonateView_Title_Old and
            // DonateView_Title_PayWhatYouWant.
            get { return GetString(Resource.String.DonateView_Title); }
        }

        // Enum_ScreenMode_FullScreen
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string Enum_ScreenMode_FullScreen
        {
            get { return GetString(Resource.String.Enum_ScreenMode_FullScreen); }
        }

        // Enum_ScreenMode_Normal
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string Enum_ScreenMode_Normal
        {
            get { return GetString(Resource.String.Enum_ScreenMode_Normal); }
        }

        // Options_ScreenModeAtLaunch
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string Options_ScreenModeAtLaunch
        {
            get { return GetString(Resource.String.Options_ScreenModeAtLaunch); }
        }

        // Options_ListenToPageRate_Title
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string Options_ListenToPageRate_Title
        {
            get { return GetString(Resource.String.Options_ListenToPageRate_Title); }
        }

        // Enterprise_UnableToImportLicense_Message
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string Enterprise_UnableToImportLicense_Message
        {
            get { return GetString(Resource.String.Enterprise_UnableToImportLicense_Message); }
        }

        // Option_ImportSslCertificate_Title
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string Option_ImportSslCertificate_Title
        {
            get { return GetString(Resource.String.Option_ImportSslCertificate_Title); }
        }

        // Dialogs_CertificateInstalled_Message
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string Dialogs_CertificateInstalled_Message
        {
            get { return GetString(Resource.String.Dialogs_CertificateInstalled_Message); }
        }

        // Licensing_LicenseImportedSuccessfullyMessage_Body
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string Licensing_LicenseImportedSuccessfullyMessage_Body
        {
            get { return GetString(Resource.String.Licensing_LicenseImportedSuccessfullyMessage_Body); }
        }

        // Options_ConnectingToLicenseServer_Toast
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string Options_ConnectingToLicenseServer_Toast
        {
            get { return GetString(Resource.String.Options_ConnectingToLicenseServer_Toast); }
        }

        // Options_EnterpriseLicenseServerRefresh_Title
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string Options_EnterpriseLicenseServerRefresh_Title
        {
            get { return GetString(Resource.String.Options_EnterpriseLicenseServerRefresh_Title); }
        }

        // Options_LicenseServerUnreachableMessage
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string Options_LicenseServerUnreachableMessage
        {
            get { return GetString(Resource.String.Options_LicenseServerUnreachableMessage); }
        }

        // Options_LicenseServerUrl_Description
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string Options_LicenseServerUrl_Description
        {
            get { return GetString(Resource.String.Options_LicenseServerUrl_Description); }
        }

        // Options_LicenseServerUrl_Title
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string Options_LicenseServerUrl_Title
        {
            get { return GetString(Resource.String.Options_LicenseServerUrl_Title); }
        }

        // EnterpriseLicensingService_LicenseInvalid_Message
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string EnterpriseLicensingService_LicenseInvalid_Message
        {
            get { return GetString(Resource.String.EnterpriseLicensingService_LicenseInvalid_Message); }
        }

        // Global_ErrorCode_Format1
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string Global_ErrorCode_Format1
        {
            // This is another "_Format1" pattern. The raw string is returned, and the error code
            // is inserted by whoever formats it.
            get { return GetString(Resource.String.Global_ErrorCode_Format1); }
        }

        // Enum_ScanInsertMode_Append
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string Enum_ScanInsertMode_Append
        {
            // The ScanInsertMode entries (Append, Replace, Prepend) are spread through the file.
            // Each enum member still needs its own Enum_ScanInsertMode_ resource.
            get { return GetString(Resource.String.Enum_ScanInsertMode_Append); }
        }

        // Enum_ScanInsertMode_Replace
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string Enum_ScanInsertMode_Replace
        {
            get { return GetString(Resource.String.Enum_ScanInsertMode_Replace); }
        }

        // RemoteApplicationView_Option_ScanInsertMode
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string RemoteApplicationView_Option_ScanInsertMode
        {
            get { return GetString(Resource.String.RemoteApplicationView_Option_ScanInsertMode); }
        }

        // Enum_ScanInsertMode_Prepend
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string Enum_ScanInsertMode_Prepend
        {
            get { return GetString(Resource.String.Enum_ScanInsertMode_Prepend); }
        }

        // Favourites_AppBar_AddFolder
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string Favourites_AppBar_AddFolder
        {
            get { return GetString(Resource.String.Favourites_AppBar_AddFolder); }
        }

        // Favourites_AppBar_SelectItems
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string Favourites_AppBar_SelectItems
        {
            get { return GetString(Resource.String.Favourites_AppBar_SelectItems); }
        }

        // Global_Phrase_Delete
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string Global_Phrase_Delete
        {
            // The Global_Phrase_ entries are short shared words. Changing one translation affects
            // every screen that uses it.
            get { return GetString(Resource.String.Global_Phrase_Delete); }
        }

        // Global_Phrase_Edit
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string Global_Phrase_Edit
        {
            get { return GetString(Resource.String.Global_Phrase_Edit); }
        }

        // Global_Phrase_Enabled
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string Global_Phrase_Enabled
        {
            get { return GetString(Resource.String.Global_Phrase_Enabled); }
        }

        // Global_Phrase_Undo
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string Global_Phrase_Undo
        {
            get { return GetString(Resource.String.Global_Phrase_Undo); }
        }

        // Global_GestureHint_DoubleTap
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string Global_GestureHint_DoubleTap
        {
            get { return GetString(Resource.String.Global_GestureHint_DoubleTap); }
        }

        // AppBar_Button_Home
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string AppBar_Button_Home
        {
            get { return GetString(Resource.String.AppBar_Button_Home); }
        }

        // AddressBar_Go
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string AddressBar_Go
        {
            get { return GetString(Resource.String.AddressBar_Go); }
        }

        // Dialogs_DestinationLabel
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string Dialogs_DestinationLabel
        {
            get { return GetString(Resource.String.Dialogs_DestinationLabel); }
        }

        // Enum_DownloadDestination_ExternalStorage
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string Enum_DownloadDestination_ExternalStorage
        {
            // The DownloadDestination entries follow the Enum_ pattern, with one resource per
            // member.
            get { return GetString(Resource.String.Enum_DownloadDestination_ExternalStorage); }
        }

        // Enum_DownloadDestination_LocalStorage
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string Enum_DownloadDestination_LocalStorage
        {
            get { return GetString(Resource.String.Enum_DownloadDestination_LocalStorage); }
        }

        // Favourites_Folder_Unsorted
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string Favourites_Folder_Unsorted
        {
            get { return GetString(Resource.String.Favourites_Folder_Unsorted); }
        }

        // FavouriteEditor_Folder
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string FavouriteEditor_Folder
        {
            get { return GetString(Resource.String.FavouriteEditor_Folder); }
        }

        // FavouriteEditor_Name
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string FavouriteEditor_Name
        {
            get { return GetString(Resource.String.FavouriteEditor_Name); }
        }

        // FavouriteEditor_Url
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string FavouriteEditor_Url
        {
            get { return GetString(Resource.String.FavouriteEditor_Url); }
        }

        // Favourites_EditDialogTitle
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string Favourites_EditDialogTitle
        {
            get { return GetString(Resource.String.Favourites_EditDialogTitle); }
        }

        // Theming_Colors_Amber
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string Theming_Colors_Amber
        {
            get { return GetString(Resource.String.Theming_Colors_Amber); }
        }

        // Theming_Colors_BlueGrey
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string Theming_Colors_BlueGrey
        {
            get { return GetString(Resource.String.Theming_Colors_BlueGrey); }
        }

        // Theming_Colors_Cyan
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string Theming_Colors_Cyan
        {
            get { return GetString(Resource.String.Theming_Colors_Cyan); }
        }

        // Theming_Colors_DeepOrange
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string Theming_Colors_DeepOrange
        {
            get { return GetString(Resource.String.Theming_Colors_DeepOrange); }
        }

        // Theming_Colors_DeepPurple
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string Theming_Colors_DeepPurple
        {
            get { return GetString(Resource.String.Theming_Colors_DeepPurple); }
        }

        // Theming_Colors_Indigo
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string Theming_Colors_Indigo
        {
            get { return GetString(Resource.String.Theming_Colors_Indigo); }
        }

        // Theming_Colors_LightBlue
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string Theming_Colors_LightBlue
        {
            get { return GetString(Resource.String.Theming_Colors_LightBlue); }
        }

        // Theming_Colors_LightGreen
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string Theming_Colors_LightGreen
        {
            get { return GetString(Resource.String.Theming_Colors_LightGreen); }
        }

        // Theming_Colors_Yellow
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string Theming_Colors_Yellow
        {
            get { return GetString(Resource.String.Theming_Colors_Yellow); }
        }

        // DownloadService_SavedFileDescription
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string DownloadService_SavedFileDescription
        {
            get { return GetString(Resource.String.DownloadService_SavedFileDescription); }
        }

        // Favourites_AddFolder_FolderName_Label
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string Favourites_AddFolder_FolderName_Label
        {
            get { return GetString(Resource.String.Favourites_AddFolder_FolderName_Label); }
        }

        // MainViewModel_CloseAllTabsQuestion_Message
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string MainViewModel_CloseAllTabsQuestion_Message
        {
            get { return GetString(Resource.String.MainViewModel_CloseAllTabsQuestion_Message); }
        }

        // MainViewModel_PrivateBrowsingDisabled_Caption
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string MainViewModel_PrivateBrowsingDisabled_Caption
        {
            get { return GetString(Resource.String.MainViewModel_PrivateBrowsingDisabled_Caption); }
        }

        // Dialog_Yes
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string Dialog_Yes
        {
            // This is a single shared "yes" label. Dialogs that use it change together when the
            // translation changes.
            get { return GetString(Resource.String.Dialog_Yes); }
        }

        // MainViewModel_PrivateBrowsingDisabling_Caption
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string MainViewModel_PrivateBrowsingDisabling_Caption
        {
            get { return GetString(Resource.String.MainViewModel_PrivateBrowsingDisabling_Caption); }
        }

        // MainViewModel_PrivateBrowsingEnabling_Caption
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string MainViewModel_PrivateBrowsingEnabling_Caption
        {
            get { return GetString(Resource.String.MainViewModel_PrivateBrowsingEnabling_Caption); }
        }

        // Dialogs_EditPageTile_CreateUsingHeading
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string Dialogs_EditPageTile_CreateUsingHeading
        {
            get { return GetString(Resource.String.Dialogs_EditPageTile_CreateUsingHeading); }
        }

        // Dialogs_EditPageTile_OpenInPrivateBrowsingMode
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string Dialogs_EditPageTile_OpenInPrivateBrowsingMode
        {
            get { return GetString(Resource.String.Dialogs_EditPageTile_OpenInPrivateBrowsingMode); }
        }

        // Dialogs_EditPageTile_RequirePasscode
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string Dialogs_EditPageTile_RequirePasscode
        {
            get { return GetString(Resource.String.Dialogs_EditPageTile_RequirePasscode); }
        }

        // Dialogs_EditPageTile_ShowImage
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string Dialogs_EditPageTile_ShowImage
        {
            get { return GetString(Resource.String.Dialogs_EditPageTile_ShowImage); }
        }

        // Enum_PageTileIncludeMode_AllTabs
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string Enum_PageTileIncludeMode_AllTabs
        {
            // The PageTileIncludeMode entries pair AllTabs with CurrentTab. Each member needs a
            // matching Enum_ resource.
            get { return GetString(Resource.String.Enum_PageTileIncludeMode_AllTabs); }
        }

        // Enum_PageTileIncludeMode_CurrentTab
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string Enum_PageTileIncludeMode_CurrentTab
        {
            get { return GetString(Resource.String.Enum_PageTileIncludeMode_CurrentTab); }
        }

        // PasscodeEntry_RequirePasscode_Description
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string PasscodeEntry_RequirePasscode_Description
        {
            get { return GetString(Resource.String.PasscodeEntry_RequirePasscode_Description); }
        }

        // PasscodeEntry_EnterExistingPasscode_Description
        //
        /// <summary>
        /// ---<br />
        /// tags: aggregate<br />
        /// gender: none
        /// </summary>
        public static string PasscodeEntry_EnterExistingPasscode_Description
        {
            // This is the last entry of this part of the partial class. New strings need both a
            // resource entry and a property, because the identifier comes from the generated
            // Resource.String.
            get { return GetString(Resource.String.PasscodeEntry_EnterExistingPasscode_Description); }
        }
    }
}
