#pragma warning disable 1591

namespace Lanrabex.Browser {
	
	
	public partial class Resource {
		
		public partial class Id {
			
			public const int About_CompanyBox_LinearLayout = 2131230721;
			
			public const int About_CompanyName_TextView = 2131230722;
			
			public const int About_Copyright_TextView = 2131230723;
			
			public const int About_Donate_Hyperlink = 2131230724;
			
			public const int About_FollowUsOnFacebook_Hyperlink = 2131230725;
			
			public const int About_HireUs_Hyperlink = 2131230726;
			
			public const int About_ReportIssue_Hyperlink = 2131230727;
			
			public const int About_RequestFeature_Hyperlink = 2131230728;
			
			public const int About_Review_Hyperlink = 2131230729;
			
			public const int About_ScrollView = 2131230730;
			
			public const int About_SpecialThanks_Title = 2131230731;
			
			public const int About_Translators_ListView = 2131230732;
			
			public const int About_Translators_Title = 2131230733;
			
			public const int About_Version_TextView = 2131230734;
			
			public const int action0 = 2131231166;
			
			public const int actions = 2131231184;
			
			public const int action_bar = 2131231167;
			
			public const int action_bar_activity_content = 2131231168;
			
			public const int action_bar_container = 2131231169;
			
			public const int action_bar_root = 2131231170;
			
			public const int action_bar_spinner = 2131231171;
			
			public const int action_bar_subtitle = 2131231172;
			
			public const int action_bar_title = 2131231173;
			
			public const int action_container = 2131231174;
			
			public const int action_context_bar = 2131231175;
			
			public const int action_divider = 2131231176;
			
			public const int action_image = 2131231177;
			
			public const int action_menu_divider = 2131231178;
			
			public const int action_menu_presenter = 2131231179;
			
			public const int action_mode_bar = 2131231180;
			
			public const int action_mode_bar_stub = 2131231181;
			
			public const int action_mode_close_button = 2131231182;
			
			public const int action_text = 2131231183;
			
			public const int activity_chooser_view_content = 2131231185;
			
			public const int @add = 2131231186;
			
			public const int AddressBar_EditText = 2131230735;
			
			public const int AddressBar_Toolbar_RecyclerView = 2131230736;
			
			public const int alertTitle = 2131231187;
			
			public const int AllowedUrls_AllowedUrl_Name_TextView = 2131230737;
			
			public const int ALT = 2131230720;
			
			public const int always = 2131231188;
			
			public const int AppBarItem_Checked_TextView = 2131230738;
			
			public const int AppBarItem_Icon_TextView = 2131230739;
			
			public const int AppBarItem_Title_TextView = 2131230740;
			
			public const int AppBar_ExpandedMenu = 2131230741;
			
			public const int AppBar_InvisibleBackground = 2131230742;
			
			public const int ApplicationBar_EllipsisButton_VisibleContent = 2131230743;
			
			public const int ApplicationBar_EllipsisCharacter_TextView = 2131230744;
			
			public const int ApplicationBar_ExpandButton_LinearLayout = 2131230745;
			
			public const int ApplicationBar_MenuItemButton_Checked_TextView = 2131230746;
			
			public const int ApplicationBar_MenuItemButton_Container_LinearLayout = 2131230747;
			
			public const int ApplicationBar_MenuItemButton_Icon_TextView = 2131230748;
			
			public const int ApplicationBar_MenuItemButton_Shortcut_TextView = 2131230749;
			
			public const int ApplicationBar_MenuItemButton_Title_TextView = 2131230750;
			
			public const int ApplicationBar_Menu_ListView = 2131230751;
			
			public const int ApplicationBar_Root_FrameLayout = 2131230752;
			
			public const int ApplicationBar_Root_LinearLayout = 2131230753;
			
			public const int ApplicationBar_ToolbarItem_Container_LinearLayout = 2131230754;
			
			public const int ApplicationBar_ToolbarItem_Icon_TextView = 2131230755;
			
			public const int ApplicationBar_Toolbar_LinearLayout = 2131230756;
			
			public const int ApplicationBar_Toolbar_RecyclerView = 2131230757;
			
			public const int ApplicationBar_TopContent_LinearLayout = 2131230758;
			
			public const int @async = 2131231189;
			
			public const int BarcodeDecoderListItem_Enabled_CheckBox = 2131230759;
			
			public const int BarcodeDecoderListItem_Name = 2131230760;
			
			public const int BarcodeDecodersList_ListView = 2131230761;
			
			public const int BarcodeDecodersList_Root_FrameLayout = 2131230762;
			
			public const int beginning = 2131231190;
			
			public const int blocking = 2131231191;
			
			public const int bold = 2131231192;
			
			public const int Bookmarks_DropDownMenu = 2131230764;
			
			public const int Bookmark_Selected_CheckBox = 2131230763;
			
			public const int bottom = 2131231193;
			
			public const int bottom_arrow = 2131231194;
			
			public const int browserTabStrip = 2131231195;
			
			public const int BrowserTab_Content_LinearLayout = 2131230765;
			
			public const int BrowserTab_FavIcon_ImageView = 2131230766;
			
			public const int BrowserTab_MenuButton = 2131230767;
			
			public const int BrowserTab_MenuButton_TextView = 2131230768;
			
			public const int BrowserTab_PrivateBrowsing_TextView = 2131230769;
			
			public const int BrowserTab_SslIndicator_TextView = 2131230770;
			
			public const int Browser_WebView = 2131230771;
			
			public const int buttonPanel = 2131231196;
			
			public const int calendar_color_view = 2131231197;
			
			public const int cancel_action = 2131231198;
			
			public const int checkbox = 2131231199;
			
			public const int chronometer = 2131231200;
			
			public const int coach_mark_content = 2131231201;
			
			public const int coach_mark_horizontalButtonsAndContent = 2131231202;
			
			public const int collapseActionView = 2131231203;
			
			public const int color_picker = 2131231204;
			
			public const int color_picker_checkmark = 2131231205;
			
			public const int color_picker_swatch = 2131231206;
			
			public const int contentPanel = 2131231207;
			
			public const int ContextMenu_DropDownMenu = 2131230773;
			
			public const int CTRL = 2131230772;
			
			public const int ContextMenu_Root_FrameLayout = 2131230774;
			
			public const int continueButton = 2131231208;
			
			public const int Contribute_RootView = 2131230775;
			
			public const int Contributor_Language = 2131230776;
			
			public const int Contributor_Name = 2131230777;
			
			public const int CssEditor_Content_EditText = 2131230778;
			
			public const int CssEditor_Enabled_Switch = 2131230779;
			
			public const int CssEditor_Enabled_Title_TextView = 2131230780;
			
			public const int CssEditor_Root_FrameLayout = 2131230781;
			
			public const int custom = 2131231209;
			
			public const int customPanel = 2131231210;
			
			public const int decor_content_parent = 2131231211;
			
			public const int default_activity_button = 2131231212;
			
			public const int DeviceConfiguration_Root_FrameLayout = 2131230782;
			
			public const int DeviceConfiguration_ViewHost_LinearLayout = 2131230783;
			
			public const int DeviceSdkChooserItem_Name_TextView = 2131230784;
			
			public const int DeviceSdkChooser_Root_View = 2131230785;
			
			public const int DeviceSdkChooser_SdkList_ListView = 2131230786;
			
			public const int Dialog_Welcome_TextView1 = 2131230787;
			
			public const int Dialogs_PromptToReview_Root = 2131230788;
			
			public const int Dialogs_PromptToReview_Stars_TextView = 2131230789;
			
			public const int DigitReceivedIndicator_Positive_View_Background = 2131230790;
			
			public const int DigitReceivedIndicator_Positive_View_Circle = 2131230791;
			
			public const int disableHome = 2131231213;
			
			public const int DownloadFileDialog_DownloadSymbol_TextView = 2131230792;
			
			public const int DownloadFileDialog_NameLabel_TextView = 2131230793;
			
			public const int DownloadFileDialog_Name_TextView = 2131230794;
			
			public const int DownloadFileDialog_SizeLabel_TextView = 2131230795;
			
			public const int DownloadFileDialog_Size_TextView = 2131230796;
			
			public const int DropDownMenuGrid_InvisibleBackground = 2131230797;
			
			public const int DropDownMenuGrid_RecyclerView = 2131230798;
			
			public const int DropDownMenu_Checked_TextView = 2131230799;
			
			public const int DropDownMenu_Icon_TextView = 2131230800;
			
			public const int DropDownMenu_InvisibleBackground = 2131230801;
			
			public const int DropDownMenu_ListView = 2131230802;
			
			public const int DropDownMenu_RootView = 2131230803;
			
			public const int DropDownMenu_Root_DropDownMenuItemView = 2131230804;
			
			public const int DropDownMenu_Shortcut_TextView = 2131230805;
			
			public const int DropDownMenu_Title_TextView = 2131230806;
			
			public const int DummyLayout = 2131230807;
			
			public const int EnterpriseAdministration_AddApplications_TextView = 2131230808;
			
			public const int edit_query = 2131231214;
			
			public const int end = 2131231215;
			
			public const int end_padder = 2131231216;
			
			public const int EnterpriseAdministration_ConfigureTheAppInThe_TextView = 2131230809;
			
			public const int EnterpriseAdministration_DisableAdministrationPassword_Button = 2131230810;
			
			public const int EnterpriseAdministration_ImportConfiguration_Button = 2131230811;
			
			public const int EnterpriseAdministration_MakeDeviceAdmin_Button = 2131230812;
			
			public const int EnterpriseAdministration_ManageLicense_Button = 2131230813;
			
			public const int EnterpriseAdministration_ResetConfiguration_Button = 2131230814;
			
			public const int EnterpriseAdministration_Root_FrameLayout = 2131230815;
			
			public const int EnterpriseAdministration_RunLaunchpad_TextView = 2131230816;
			
			public const int EnterpriseAdministration_Run_OptionsScreen_TextView = 2131230817;
			
			public const int EnterpriseAdministration_ShowSettings_Button = 2131230818;
			
			public const int EnterpriseAdministration_SignOut_Button = 2131230819;
			
			public const int EnterpriseAdministration_Step1_LinearLayout = 2131230820;
			
			public const int EnterpriseAdministration_Step2_LinearLayout = 2131230821;
			
			public const int EnterpriseAdministration_Step3_LinearLayout = 2131230822;
			
			public const int EnterpriseAdministration_Step4_LinearLayout = 2131230823;
			
			public const int expand_activities_button = 2131231217;
			
			public const int expanded_menu = 2131231218;
			
			public const int FUNCTION = 2131230824;
			
			public const int FavoritesView_ExandableListView = 2131230825;
			
			public const int Favorites_ApplicationBar = 2131230826;
			
			public const int FavouriteEditor_FolderLabel_TextView = 2131230827;
			
			public const int FavouriteEditor_Folder_BindableSpinner = 2131230828;
			
			public const int FavouriteEditor_NameLabel_EditText = 2131230829;
			
			public const int FavouriteEditor_Name_TextView = 2131230830;
			
			public const int FavouriteEditor_TextItem_TextView = 2131230831;
			
			public const int FavouriteEditor_UrlLabel_TextView = 2131230832;
			
			public const int FavouriteEditor_Url_EditText = 2131230833;
			
			public const int Favourite_Favicon_ImageView = 2131230834;
			
			public const int Favourite_Root = 2131230835;
			
			public const int Favourite_Title_TextView = 2131230836;
			
			public const int FavouritesView_BusyIndicator_ProgressBar = 2131230837;
			
			public const int FavouritesView_FilterBox_EditText = 2131230838;
			
			public const int FavouritesView_Root_FrameLayout = 2131230839;
			
			public const int FavouritesView_TopControls_RelativeLayout = 2131230840;
			
			public const int forever = 2131231219;
			
			public const int fullscreen = 2131231220;
			
			public const int GroupHeaderWithCounter_Counter_TextView = 2131230841;
			
			public const int GroupHeaderWithCounter_Root_LinearLayout = 2131230842;
			
			public const int GroupHeaderWithCounter_Selected_CheckBox = 2131230843;
			
			public const int GroupHeaderWithCounter_Title_TextView = 2131230844;
			
			public const int GroupHeader_Root_LinearLayout = 2131230845;
			
			public const int GroupHeader_Title_TextView = 2131230846;
			
			public const int HistoryItem_Favicon_ImageView = 2131230847;
			
			public const int HistoryItem_Root = 2131230848;
			
			public const int HistoryItem_Selected_CheckBox = 2131230849;
			
			public const int HistoryItem_Title_TextView = 2131230850;
			
			public const int HistoryItem_Url_TextView = 2131230851;
			
			public const int HistoryItem_VistedTime_TextView = 2131230852;
			
			public const int History_ApplicationBar = 2131230853;
			
			public const int History_BusyIndicator_ProgressBar = 2131230854;
			
			public const int History_ExandableListView = 2131230855;
			
			public const int History_FilterBox_EditText = 2131230856;
			
			public const int History_MainContent_RelativeLayout = 2131230857;
			
			public const int History_Options_ProgressBar = 2131230858;
			
			public const int History_Root_FrameLayout = 2131230859;
			
			public const int History_TopControls_RelativeLayout = 2131230860;
			
			public const int Hub_RelativeLayout = 2131230861;
			
			public const int Hub_TabHeader_HubTabHeader = 2131230862;
			
			public const int Hub_TabHeader_Icon_TextView = 2131230863;
			
			public const int Hub_TabHeader_Title_TextView = 2131230864;
			
			public const int Hub_TabStrip = 2131230865;
			
			public const int Hub_TabStripFooter = 2131230866;
			
			public const int Hub_ViewPager = 2131230867;
			
			public const int home = 2131231221;
			
			public const int homeAsUp = 2131231222;
			
			public const int icon = 2131231223;
			
			public const int icon_group = 2131231224;
			
			public const int ifRoom = 2131231225;
			
			public const int image = 2131231226;
			
			public const int ImageToast_Body_TextView = 2131230868;
			
			public const int ImageToast_CaptionAndBodyContainer_LinearLayout = 2131230869;
			
			public const int ImageToast_Caption_TextView = 2131230870;
			
			public const int ImageToast_Icon_TextView = 2131230871;
			
			public const int ImageToast_Root = 2131230872;
			
			public const int IndustrialAbout_CompanyBox_LinearLayout = 2131230873;
			
			public const int IndustrialAbout_CompanyName_TextView = 2131230874;
			
			public const int IndustrialAbout_Copyright_TextView = 2131230875;
			
			public const int IndustrialAbout_Help_Hyperlink = 2131230876;
			
			public const int IndustrialAbout_Licensed_TextView = 2131230877;
			
			public const int IndustrialAbout_ReportIssue_Hyperlink = 2131230878;
			
			public const int IndustrialAbout_RequestFeature_Hyperlink = 2131230879;
			
			public const int IndustrialAbout_ScrollView = 2131230880;
			
			public const int IndustrialAbout_ShowEula_Hyperlink = 2131230881;
			
			public const int IndustrialAbout_Version_TextView = 2131230882;
			
			public const int IndustrialEula_EulaText_TextView = 2131230883;
			
			public const int info = 2131231227;
			
			public const int italic = 2131231228;
			
			public const int item_touch_helper_previous_elevation = 2131231229;
			
			public const int JavaScriptEditor_ApplicationBar = 2131230884;
			
			public const int JavaScriptEditor_Content_EditText = 2131230885;
			
			public const int JavaScriptEditor_Enabled_Switch = 2131230886;
			
			public const int JavaScriptEditor_Enabled_Title_TextView = 2131230887;
			
			public const int JavaScriptEditor_MainContent_LinearLayout = 2131230888;
			
			public const int JavaScriptEditor_Name_EditText = 2131230889;
			
			public const int JavaScriptEditor_Root_FrameLayout = 2131230890;
			
			public const int JavaScriptItem_Enabled_CheckBox = 2131230891;
			
			public const int JavaScriptItem_ExecutionEvent_TextView = 2131230892;
			
			public const int JavaScriptItem_Name_TextView = 2131230893;
			
			public const int JavaScriptItem_Root_LinearLayout = 2131230894;
			
			public const int JavaScriptItem_TitleAndEvent_LinearLayout = 2131230895;
			
			public const int JavaScriptItems_ApplicationBar = 2131230896;
			
			public const int JavaScriptItems_MainContent_LinearLayout = 2131230897;
			
			public const int JavaScriptItems_RecyclerView = 2131230898;
			
			public const int JavaScriptItems_Root_FrameLayout = 2131230899;
			
			public const int JavaScriptTemplateListItem_Name_TextView = 2131230900;
			
			public const int Launchpad_About_IconButton = 2131230901;
			
			public const int Launchpad_ApplicationBar = 2131230902;
			
			public const int Launchpad_Background_ImageView = 2131230903;
			
			public const int Launchpad_Content_RelativeLayout = 2131230904;
			
			public const int Launchpad_Downloads_IconButton = 2131230905;
			
			public const int Launchpad_Root = 2131230906;
			
			public const int Launchpad_TileRegions_LinearLayout = 2131230907;
			
			public const int Launchpad_TopButtons_LinearLayout = 2131230908;
			
			public const int layoutDots = 2131231230;
			
			public const int left = 2131231231;
			
			public const int left_arrow = 2131231232;
			
			public const int LicenseView_ContactUs_LinearLayout = 2131230909;
			
			public const int LicenseView_CopySerial_RoundButton = 2131230910;
			
			public const int LicenseView_DeviceSerial_TextView = 2131230911;
			
			public const int LicenseView_ImportLicense_RoundButton = 2131230912;
			
			public const int LicenseView_LicenseCode_TextView = 2131230913;
			
			public const int LicenseView_RemoveLicense_RoundButton = 2131230914;
			
			public const int LicenseView_Root_FrameLayout = 2131230915;
			
			public const int LicenseView_SaveSerial_RoundButton = 2131230916;
			
			public const int LicenseView_ShareSerial_RoundButton = 2131230917;
			
			public const int line1 = 2131231233;
			
			public const int line3 = 2131231234;
			
			public const int listMode = 2131231235;
			
			public const int list_item = 2131231236;
			
			public const int List_RecyclerView = 2131230918;
			
			public const int List_Root = 2131230919;
			
			public const int META = 2131230920;
			
			public const int MainActivity_RootView = 2131230921;
			
			public const int MainView_ApplicationBar = 2131230922;
			
			public const int MainView_DropDownMenuGrid = 2131230923;
			
			public const int MainView_FullscreenVideo_View = 2131230924;
			
			public const int MainView_HideRevealAllContent = 2131230925;
			
			public const int MainView_HideRevealAllContent_ImageView = 2131230926;
			
			public const int MainView_HideRevealAllContent_ProgressBar = 2131230927;
			
			public const int MainView_MediaControl_ControllerViewAndVUMeter = 2131230928;
			
			public const int MainView_MediaControl_MediaControllerView = 2131230929;
			
			public const int MainView_MediaControl_Root = 2131230930;
			
			public const int MainView_MediaControl_ShowButton = 2131230931;
			
			public const int MainView_Overlay_DimmerOverlay = 2131230932;
			
			public const int MainView_Overlay_ScreenOrientationLock = 2131230933;
			
			public const int MainView_ProgressBar = 2131230934;
			
			public const int MainView_SearchSuggestions = 2131230935;
			
			public const int MainView_TabCloseImage = 2131230936;
			
			public const int MainView_TabContentShade_View = 2131230937;
			
			public const int MainView_TabStripFooter = 2131230938;
			
			public const int MainView_TabsContainer = 2131230939;
			
			public const int MainView_ViewPager = 2131230940;
			
			public const int margin = 2131231237;
			
			public const int media_actions = 2131231238;
			
			public const int MenuCustomizationItem_CommandText_TextView = 2131230941;
			
			public const int MenuCustomizationItem_MenuItemButton_Icon_TextView = 2131230942;
			
			public const int MenuCustomizationItem_PresentInMenu_CheckBox = 2131230943;
			
			public const int MenuCustomization_RecyclerView = 2131230944;
			
			public const int MenuCustomization_Root_FrameLayout = 2131230945;
			
			public const int MenuSelectorItem_Name = 2131230946;
			
			public const int message = 2131231239;
			
			public const int middle = 2131231240;
			
			public const int Monthly_Layout = 2131230947;
			
			public const int multiply = 2131231241;
			
			public const int MultiSelectItem_Enabled_CheckBox = 2131230948;
			
			public const int MultiSelectItem_Name = 2131230949;
			
			public const int nagMessage = 2131231242;
			
			public const int NagScreen_Root_LinearLayout = 2131230950;
			
			public const int never = 2131231243;
			
			public const int none = 2131231244;
			
			public const int normal = 2131231245;
			
			public const int notification_background = 2131231246;
			
			public const int notification_main_column = 2131231247;
			
			public const int notification_main_column_container = 2131231248;
			
			public const int OptionList_ExandableListView = 2131230951;
			
			public const int OptionList_RecyclerView = 2131230952;
			
			public const int OptionList_Root = 2131230953;
			
			public const int Option_BooleanWithConfigureButton_RoundButton = 2131230954;
			
			public const int Option_BooleanWithConfigureButton_Switch = 2131230955;
			
			public const int Option_Boolean_Switch = 2131230956;
			
			public const int Option_LaunchFingerprint_Switch = 2131230957;
			
			public const int Option_Passcode_Switch = 2131230958;
			
			public const int OptionsTab_RecyclerView = 2131230959;
			
			public const int OptionsTabs_Root_LinearLayout = 2131230960;
			
			public const int OptionsTabs_TabStrip = 2131230961;
			
			public const int OptionsTabs_TabStripFooter = 2131230962;
			
			public const int OptionsTabs_ViewPager = 2131230963;
			
			public const int OptionsView_ExandableListView = 2131230964;
			
			public const int Options_AllowedUrls_AllowedUrls_ListView = 2131230965;
			
			public const int Options_AllowedUrls_Title_TextView = 2131230966;
			
			public const int Options_BooleanWithConfigureButton_Title_TextView = 2131230967;
			
			public const int Options_Boolean_Title_TextView = 2131230968;
			
			public const int Options_Button_Button = 2131230969;
			
			public const int Options_Command_Button = 2131230970;
			
			public const int Options_Enum_BindableSpinner = 2131230971;
			
			public const int Options_Enum_Description = 2131230972;
			
			public const int Options_Enum_Title_TextView = 2131230973;
			
			public const int Options_IntPicker_Description = 2131230974;
			
			public const int Options_IntPicker_Title_TextView = 2131230975;
			
			public const int Options_Int_Description = 2131230976;
			
			public const int Options_Int_EditText = 2131230977;
			
			public const int Options_Int_NumberPicker = 2131230978;
			
			public const int Options_Int_Title_TextView = 2131230979;
			
			public const int Options_Language_BindableSpinner = 2131230980;
			
			public const int Options_Language_Item_TextView = 2131230981;
			
			public const int Options_Language_Title_TextView = 2131230982;
			
			public const int Options_LaunchFingerprint_Title_TextView = 2131230983;
			
			public const int Options_MobilizerMode_Title_TextView = 2131230984;
			
			public const int Options_Passcode_Button = 2131230985;
			
			public const int Options_Passcode_Title_TextView = 2131230986;
			
			public const int Options_RangeInt_Description = 2131230987;
			
			public const int Options_RangeInt_IntegerSeekBar = 2131230988;
			
			public const int Options_RangeInt_Setting_Value = 2131230989;
			
			public const int Options_RangeInt_Title_TextView = 2131230990;
			
			public const int Options_Range_Description = 2131230991;
			
			public const int Options_Range_SeekBarExtended = 2131230992;
			
			public const int Options_Range_Title_TextView = 2131230993;
			
			public const int Options_Root_LinearLayout = 2131230994;
			
			public const int Options_Setting_Value = 2131230995;
			
			public const int Options_StringUpdate_Button = 2131230996;
			
			public const int Options_StringUpdate_Description = 2131230997;
			
			public const int Options_StringUpdate_EditText = 2131230998;
			
			public const int Options_StringUpdate_Title_TextView = 2131230999;
			
			public const int Options_String_Description = 2131231000;
			
			public const int Options_String_EditText = 2131231001;
			
			public const int Options_String_Title_TextView = 2131231002;
			
			public const int Options_Theme_AccentColor_SelectedColor = 2131231003;
			
			public const int Options_Theme_AccentColor_Title = 2131231004;
			
			public const int Options_Theme_ApplicationBarBackground_SelectedColor = 2131231005;
			
			public const int Options_Theme_ApplicationBarBackground_Title = 2131231006;
			
			public const int Options_Theme_BackgroundImage_ImageView = 2131231007;
			
			public const int Options_Theme_BackgroundImage_Title_TextView = 2131231008;
			
			public const int Options_Theme_BrowserTabFillColor_SelectedColor = 2131231009;
			
			public const int Options_Theme_BrowserTabFillColor_Title = 2131231010;
			
			public const int Options_Theme_ResetBackgroundImage_Button = 2131231011;
			
			public const int Options_WebsitePreference_Title_TextView = 2131231012;
			
			public const int PageTileEditor_BackgroundColor_ColorPickerSelectedColor = 2131231013;
			
			public const int PageTileEditor_ColorLabel_TextView = 2131231014;
			
			public const int PageTileEditor_NameLabel_EditText = 2131231015;
			
			public const int PageTileEditor_Name_TextView = 2131231016;
			
			public const int PageTileEditor_OpenHeading_TextView = 2131231017;
			
			public const int PageTileEditor_OpenInPrivateBrowsingModeLabel_TextView = 2131231018;
			
			public const int PageTileEditor_OpenInPrivateBrowsingMode_Switch = 2131231019;
			
			public const int PageTileEditor_Open_BindableSpinner = 2131231020;
			
			public const int PageTileEditor_RequiresPasscodeLabel_TextView = 2131231021;
			
			public const int PageTileEditor_RequiresPasscode_Switch = 2131231022;
			
			public const int PageTileEditor_ShowImageLabel_TextView = 2131231023;
			
			public const int PageTileEditor_ShowImage_Switch = 2131231024;
			
			public const int PageTileEditor_TabSelectorSection_LinearLayout = 2131231025;
			
			public const int PageTileEditor_UrlLabel_TextView = 2131231026;
			
			public const int PageTileEditor_Url_EditText = 2131231027;
			
			public const int PageTileEditor_WebAddress_LinearLayout = 2131231028;
			
			public const int parentPanel = 2131231249;
			
			public const int PasscodeDialog_PasscodeView = 2131231029;
			
			public const int Passcode_Button0_PasscodeKey = 2131231030;
			
			public const int Passcode_Button1_PasscodeKey = 2131231031;
			
			public const int Passcode_Button2_PasscodeKey = 2131231032;
			
			public const int Passcode_Button3_PasscodeKey = 2131231033;
			
			public const int Passcode_Button4_PasscodeKey = 2131231034;
			
			public const int Passcode_Button5_PasscodeKey = 2131231035;
			
			public const int Passcode_Button6_PasscodeKey = 2131231036;
			
			public const int Passcode_Button7_PasscodeKey = 2131231037;
			
			public const int Passcode_Button8_PasscodeKey = 2131231038;
			
			public const int Passcode_Button9_PasscodeKey = 2131231039;
			
			public const int Passcode_Delete_Button = 2131231040;
			
			public const int Passcode_Description_TextView = 2131231041;
			
			public const int Passcode_DigitReceivedIndicator1 = 2131231042;
			
			public const int Passcode_DigitReceivedIndicator2 = 2131231043;
			
			public const int Passcode_DigitReceivedIndicator3 = 2131231044;
			
			public const int Passcode_DigitReceivedIndicator4 = 2131231045;
			
			public const int Passcode_DisabledOverlay = 2131231046;
			
			public const int Passcode_DisabledOverlay_Seconds = 2131231047;
			
			public const int Passcode_Indicators_GridLayout = 2131231048;
			
			public const int Passcode_Keypad_GridLayout = 2131231049;
			
			public const int Passcode_Submit_Button = 2131231050;
			
			public const int Passcode_TitleAndDescription_LinearLayout = 2131231051;
			
			public const int Passcode_Title_TextView = 2131231052;
			
			public const int PositionableCoachMark_Content = 2131231053;
			
			public const int PositionableCoachMark_LeftArrow = 2131231054;
			
			public const int PositionableCoachMark_RightArrow = 2131231055;
			
			public const int progress_circular = 2131231250;
			
			public const int progress_horizontal = 2131231251;
			
			public const int psts_tab_title = 2131231252;
			
			public const int Purchase_BusyIndicator_ProgressBar = 2131231056;
			
			public const int Purchase_ContactUsForLicensing_Hyperlink = 2131231057;
			
			public const int Purchase_ContactUs_ForVolumeBillingAndSupport_TextView = 2131231058;
			
			public const int Purchase_ContactUs_Layout = 2131231059;
			
			public const int Purchase_LinearLayout = 2131231060;
			
			public const int Purchase_MonthlySubscriptionPrice_TextView = 2131231061;
			
			public const int Purchase_PurchaseMonthlySubscription_Button = 2131231062;
			
			public const int Purchase_PurchaseYearlySubscription_Button = 2131231063;
			
			public const int Purchase_Root_FrameLayout = 2131231064;
			
			public const int Purchase_YearlySubscriptionPrice_TextView = 2131231065;
			
			public const int radio = 2131231253;
			
			public const int RateAndReviewDialog_ImageAndText01_LinearLayout = 2131231066;
			
			public const int RateAndReviewDialog_MessagePart01_TextView = 2131231067;
			
			public const int RateAndReviewDialog_ScrollView = 2131231068;
			
			public const int RemoteApplicationTileButtons_Button_BottomRight = 2131231069;
			
			public const int RemoteApplicationTileButtons_Button_TopRight = 2131231070;
			
			public const int RemoteApplicationTileButtons_RelativeLayout = 2131231071;
			
			public const int RemoteApplication_BackgroundColor_ColorPickerSelectedColor = 2131231072;
			
			public const int RemoteApplication_CipherLabScriptEnabled_Switch = 2131231073;
			
			public const int RemoteApplication_EditCssItem_Button = 2131231074;
			
			public const int RemoteApplication_LoadWithOverviewMode_Switch = 2131231075;
			
			public const int RemoteApplication_NfcReceiveEnabled_Switch = 2131231076;
			
			public const int RemoteApplication_Option_CipherLabScriptEnabled_Description_TextView = 2131231077;
			
			public const int RemoteApplication_Option_CipherLabScriptEnabled_Title_TextView = 2131231078;
			
			public const int RemoteApplication_PostScanKeys_EditText = 2131231079;
			
			public const int RemoteApplication_PreScanKeys_EditText = 2131231080;
			
			public const int RemoteApplication_Root_View = 2131231081;
			
			public const int RemoteApplication_ScannedTextPostfix_EditText = 2131231082;
			
			public const int RemoteApplication_ScannedTextPrefix_EditText = 2131231083;
			
			public const int RemoteApplication_Title_EditText = 2131231084;
			
			public const int RemoteApplication_Url_EditText = 2131231085;
			
			public const int RemoteApplication_UserAgent_EditText = 2131231087;
			
			public const int RemoteApplication_UserCanZoom_Switch = 2131231088;
			
			public const int RemoteApplication_UseWideViewPort_Switch = 2131231086;
			
			public const int RemoteApplication_ViewJavaScriptItems_Button = 2131231089;
			
			public const int RemoteWebApplication_PopulationMethod_BindableSpinner = 2131231090;
			
			public const int RemoteWebApplication_ScanInsertMode_BindableSpinner = 2131231091;
			
			public const int RemoteWebApplication_ScreenRotation_BindableSpinner = 2131231092;
			
			public const int RemoteWebApplication_ScrollView = 2131231093;
			
			public const int RemoteWebApplication_TabsExceededAction_BindableSpinner = 2131231094;
			
			public const int ReusableActivity_ApplicationBar = 2131231095;
			
			public const int ReusableActivity_MainContent = 2131231096;
			
			public const int right = 2131231254;
			
			public const int right_arrow = 2131231255;
			
			public const int right_icon = 2131231256;
			
			public const int right_side = 2131231257;
			
			public const int RoundButtonWithLabel_Label_TextView = 2131231097;
			
			public const int RoundButtonWithLabel_RoundButton = 2131231098;
			
			public const int SHIFT = 2131231099;
			
			public const int SYM = 2131231100;
			
			public const int screen = 2131231258;
			
			public const int ScreenOrientationLock_Caption_TextView = 2131231101;
			
			public const int ScreenOrientationLock_Root_LinearLayout = 2131231102;
			
			public const int ScreenOrientationLock_Symbol_TextView = 2131231103;
			
			public const int scrollIndicatorDown = 2131231259;
			
			public const int scrollIndicatorUp = 2131231260;
			
			public const int scrollView = 2131231261;
			
			public const int SearchSuggestion_Favicon_FaviconView = 2131231104;
			
			public const int SearchSuggestion_Root = 2131231105;
			
			public const int SearchSuggestion_Title_TextView = 2131231106;
			
			public const int SearchSuggestion_Url_TextView = 2131231107;
			
			public const int SearchSuggestions_ListView = 2131231108;
			
			public const int SearchSuggestions_Shade_LinearLayout = 2131231109;
			
			public const int search_badge = 2131231262;
			
			public const int search_bar = 2131231263;
			
			public const int search_button = 2131231264;
			
			public const int search_close_btn = 2131231265;
			
			public const int search_edit_frame = 2131231266;
			
			public const int search_go_btn = 2131231267;
			
			public const int search_mag_icon = 2131231268;
			
			public const int search_plate = 2131231269;
			
			public const int search_src_text = 2131231270;
			
			public const int search_voice_btn = 2131231271;
			
			public const int select_dialog_listview = 2131231272;
			
			public const int selected_view = 2131231273;
			
			public const int SelectFromListItem_Name = 2131231110;
			
			public const int SharingHistoryItem_Favicon_ImageView = 2131231111;
			
			public const int SharingHistoryItem_Root = 2131231112;
			
			public const int SharingHistoryItem_Selected_CheckBox = 2131231113;
			
			public const int SharingHistoryItem_Thumb_ImageView = 2131231114;
			
			public const int SharingHistoryItem_Title_TextView = 2131231115;
			
			public const int SharingHistoryItem_Url_TextView = 2131231116;
			
			public const int SharingHistoryItem_VistedTime_TextView = 2131231117;
			
			public const int SharingHistory_ApplicationBar = 2131231118;
			
			public const int SharingHistory_BusyIndicator_ProgressBar = 2131231119;
			
			public const int SharingHistory_ExandableListView = 2131231120;
			
			public const int SharingHistory_FilterBox_EditText = 2131231121;
			
			public const int SharingHistory_MainContent_RelativeLayout = 2131231122;
			
			public const int SharingHistory_Root_FrameLayout = 2131231123;
			
			public const int SharingHistory_TopControls_RelativeLayout = 2131231124;
			
			public const int shortcut = 2131231274;
			
			public const int showCustom = 2131231275;
			
			public const int showHome = 2131231276;
			
			public const int showTitle = 2131231277;
			
			public const int slidingmenumain = 2131231278;
			
			public const int spacer = 2131231279;
			
			public const int Spinner_TextItem_Root_LinearLayout = 2131231125;
			
			public const int Spinner_TextItem_TextView = 2131231126;
			
			public const int SplashScreen_Root = 2131231127;
			
			public const int Splash_Bitmap = 2131231128;
			
			public const int split_action_bar = 2131231280;
			
			public const int src_atop = 2131231281;
			
			public const int src_in = 2131231282;
			
			public const int src_over = 2131231283;
			
			public const int status_bar_latest_event_content = 2131231284;
			
			public const int submenuarrow = 2131231285;
			
			public const int submit_area = 2131231286;
			
			public const int TabHeaderView = 2131231129;
			
			public const int TabHeaderView_InactiveShade = 2131231130;
			
			public const int TabHeaderView_Title_TextView = 2131231131;
			
			public const int tabMode = 2131231287;
			
			public const int tag_transition_group = 2131231288;
			
			public const int text = 2131231289;
			
			public const int text2 = 2131231290;
			
			public const int textSpacerNoButtons = 2131231291;
			
			public const int textSpacerNoTitle = 2131231292;
			
			public const int textview = 2131231293;
			
			public const int TextToSpeechControl_Forward_TextView = 2131231132;
			
			public const int TextToSpeechControl_PauseResume_TextView = 2131231133;
			
			public const int TextToSpeechControl_Rewind_TextView = 2131231134;
			
			public const int TextToSpeechControl_Root_LinearLayout = 2131231135;
			
			public const int TextToSpeechControl_Stop_TextView = 2131231136;
			
			public const int TileRegion_NewTileButton_ImageView = 2131231137;
			
			public const int TileSection_Root_TileRegionView = 2131231138;
			
			public const int TileSection_Tiles_RecyclerView = 2131231139;
			
			public const int TileSection_Title_TextView = 2131231140;
			
			public const int Tile_Back_Icon_ImageView = 2131231141;
			
			public const int Tile_Back_LinearLayout = 2131231142;
			
			public const int Tile_Back_RequirePasscodeIndicator_TextView = 2131231143;
			
			public const int Tile_Back_Title_TextView = 2131231144;
			
			public const int Tile_Buttons_RelativeLayout = 2131231147;
			
			public const int Tile_Button_BottomRight = 2131231145;
			
			public const int Tile_Button_TopRight = 2131231146;
			
			public const int Tile_FrontAndBack_LinearLayout = 2131231148;
			
			public const int Tile_Front_Icon_ImageView = 2131231149;
			
			public const int Tile_Front_ImageOrText_LinearLayout = 2131231150;
			
			public const int Tile_Front_LargeImage_ImageView = 2131231151;
			
			public const int Tile_Front_LinearLayout = 2131231152;
			
			public const int Tile_Front_Title_TextView = 2131231153;
			
			public const int time = 2131231294;
			
			public const int title = 2131231295;
			
			public const int titleDividerNoCustom = 2131231296;
			
			public const int title_template = 2131231297;
			
			public const int top = 2131231298;
			
			public const int topPanel = 2131231299;
			
			public const int top_arrow = 2131231300;
			
			public const int uniform = 2131231301;
			
			public const int up = 2131231302;
			
			public const int UrlRuleListItem_Regex_CheckBox = 2131231154;
			
			public const int UrlRuleListItem_Root_LinearLayout = 2131231155;
			
			public const int UrlRuleListItem_UrlRuleActions_BindableSpinner = 2131231156;
			
			public const int UrlRuleListItem_Url_EditText = 2131231157;
			
			public const int UrlRules_ApplicationBar = 2131231158;
			
			public const int UrlRules_MainContent_LinearLayout = 2131231159;
			
			public const int UrlRules_RecyclerView = 2131231160;
			
			public const int UrlRules_Root_FrameLayout = 2131231161;
			
			public const int useLogo = 2131231303;
			
			public const int view_pager = 2131231304;
			
			public const int WelcomeSlide_ImageView_MainImage = 2131231162;
			
			public const int Welcome_NextButton = 2131231163;
			
			public const int Welcome_SkipButton = 2131231164;
			
			public const int withText = 2131231305;
			
			public const int wrap_content = 2131231306;
			
			public const int Yearly_LinearLayout = 2131231165;
		}
	}
}
#pragma warning restore 1591
