#pragma warning disable 1591

namespace Lanrabex.Browser {
	/// <summary>
	/// Helper class that contains information about the application's resources.
	/// </summary>
	public partial class Resource {
		/// <summary>
		/// Helper class that contains information for all available resource identifiers.
		/// For each resource, the value of the associated resource identifier is the same
		/// value that was used when the resource was compiled. However, for declared resources
		/// that app developers create and that are dependent on the project platform, libraries,
		/// and packages, the value is <c>0</c>.
		/// </summary>
		public partial class Id {
			static Id() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id() {}
		}
		
		/// <summary>
		/// Helper class that contains information about the application's resource <c>integer</c> elements.
		/// Each <c>integer</c> resource element has an associated member in the <see cref="global::Lanrabex.Browser.Launcher.Resource.Integer"/>
		/// class, with its value containing the corresponding <c>integer</c> literal value.
		/// The <see cref="global::Lanrabex.Browser.Launcher.Resource.Integer"/> class is updated anytime its
		/// associated resource backing file is updated, and reflects resources found in the application
		/// and all dependent class libraries. Any resource elements that are dependent on the
		/// project platform, libraries, or packages for their values do not have literal <c>integer</c> values.
		/// </summary>
		public class Integer {
			// aapt resource value: 0x7f090000
			public const int abc_config_activityDefaultDur = 2131296256;
			
			// aapt resource value: 0x7f090001
			public const int abc_config_activityShortDur = 2131296257;
			
			// aapt resource value: 0x7f090002
			public const int cancel_button_image_alpha = 2131296258;
			
			// aapt resource value: 0x7f090003
			public const int config_tooltipAnimTime = 2131296259;
			
			// aapt resource value: 0x7f090004
			public const int num_cols = 2131296260;
			
			// aapt resource value: 0x7f090005
			public const int status_bar_notification_info_maxnum = 2131296261;
			
			static Integer() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Integer() {}
		}
		
		/// <summary>
		/// Helper class that contains information about the application's resource <c>layout</c> elements.
		/// Each <c>layout</c> resource element has an associated member in the <see cref="global::Lanrabex.Browser.Launcher.Resource.Layout"/>
		/// class, with its value containing an index that can be passed to the <c>SetContentView()</c>
		/// method of an <c>Activity</c>, or the <c>Inflate()</c> method of a <c>LayoutInflater</c>.
		/// The <see cref="global::Lanrabex.Browser.Launcher.Resource.Layout"/> class is updated anytime its
		/// associated resource backing file is updated, and reflects resources found in the application
		/// and all dependent class libraries. Any resource elements that are dependent on the
		/// project platform, libraries, or packages for their values do not have literal <c>layout</c> values.
		/// </summary>
		public partial class Layout {
			// aapt resource value: 0x7f0a0000
			public const int abc_action_bar_title_item = 2131361792;
			
			// aapt resource value: 0x7f0a0001
			public const int abc_action_bar_up_container = 2131361793;
			
			// aapt resource value: 0x7f0a0002
			public const int abc_action_menu_item_layout = 2131361794;
			
			// aapt resource value: 0x7f0a0003
			public const int abc_action_menu_layout = 2131361795;
			
			// aapt resource value: 0x7f0a0004
			public const int abc_action_mode_bar = 2131361796;
			
			// aapt resource value: 0x7f0a0005
			public const int abc_action_mode_close_item_material = 2131361797;
			
			// aapt resource value: 0x7f0a0006
			public const int abc_activity_chooser_view = 2131361798;
			
			// aapt resource value: 0x7f0a0007
			public const int abc_activity_chooser_view_list_item = 2131361799;
			
			// aapt resource value: 0x7f0a0008
			public const int abc_alert_dialog_button_bar_material = 2131361800;
			
			// aapt resource value: 0x7f0a0009
			public const int abc_alert_dialog_material = 2131361801;
			
			// aapt resource value: 0x7f0a000a
			public const int abc_alert_dialog_title_material = 2131361802;
			
			// aapt resource value: 0x7f0a000b
			public const int abc_dialog_title_material = 2131361803;
			
			// aapt resource value: 0x7f0a000c
			public const int abc_expanded_menu_layout = 2131361804;
			
			// aapt resource value: 0x7f0a000d
			public const int abc_list_menu_item_checkbox = 2131361805;
			
			// aapt resource value: 0x7f0a000e
			public const int abc_list_menu_item_icon = 2131361806;
			
			// aapt resource value: 0x7f0a000f
			public const int abc_list_menu_item_layout = 2131361807;
			
			// aapt resource value: 0x7f0a0010
			public const int abc_list_menu_item_radio = 2131361808;
			
			// aapt resource value: 0x7f0a0011
			public const int abc_popup_menu_header_item_layout = 2131361809;
			
			// aapt resource value: 0x7f0a0012
			public const int abc_popup_menu_item_layout = 2131361810;
			
			// aapt resource value: 0x7f0a0013
			public const int abc_screen_content_include = 2131361811;
			
			// aapt resource value: 0x7f0a0014
			public const int abc_screen_simple = 2131361812;
			
			// aapt resource value: 0x7f0a0015
			public const int abc_screen_simple_overlay_action_mode = 2131361813;
			
			// aapt resource value: 0x7f0a0016
			public const int abc_screen_toolbar = 2131361814;
			
			// aapt resource value: 0x7f0a0017
			public const int abc_search_dropdown_item_icons_2line = 2131361815;
			
			// aapt resource value: 0x7f0a0018
			public const int abc_search_view = 2131361816;
			
			// aapt resource value: 0x7f0a0019
			public const int abc_select_dialog_material = 2131361817;
			
			// aapt resource value: 0x7f0a001a
			public const int About = 2131361818;
			
			// aapt resource value: 0x7f0a001b
			public const int AddressBar = 2131361819;
			
			// aapt resource value: 0x7f0a001c
			public const int ApplicationBar = 2131361820;
			
			// aapt resource value: 0x7f0a001d
			public const int ApplicationBar_MenuItem = 2131361821;
			
			// aapt resource value: 0x7f0a001e
			public const int ApplicationBar_MenuItemButton = 2131361822;
			
			// aapt resource value: 0x7f0a001f
			public const int ApplicationBar_ToolbarItem = 2131361823;
			
			// aapt resource value: 0x7f0a0020
			public const int BarcodeDecoder = 2131361824;
			
			// aapt resource value: 0x7f0a0021
			public const int BarcodeDecoderListItem = 2131361825;
			
			// aapt resource value: 0x7f0a0022
			public const int BarcodeDecodersList = 2131361826;
			
			// aapt resource value: 0x7f0a0023
			public const int Browser = 2131361827;
			
			// aapt resource value: 0x7f0a0024
			public const int Browser_Tab_Header = 2131361828;
			
			// aapt resource value: 0x7f0a0025
			public const int bubble_coach_mark = 2131361829;
			
			// aapt resource value: 0x7f0a0026
			public const int CoachMark = 2131361830;
			
			// aapt resource value: 0x7f0a0027
			public const int ColorPicker = 2131361831;
			
			// aapt resource value: 0x7f0a0028
			public const int ColorPicker_SelectedColor = 2131361832;
			
			// aapt resource value: 0x7f0a0029
			public const int ColorPicker_Swatch = 2131361833;
			
			// aapt resource value: 0x7f0a002a
			public const int ContextMenu = 2131361834;
			
			// aapt resource value: 0x7f0a002b
			public const int Contributor = 2131361835;
			
			// aapt resource value: 0x7f0a002c
			public const int CssEditor = 2131361836;
			
			// aapt resource value: 0x7f0a002d
			public const int DeviceConfiguration = 2131361837;
			
			// aapt resource value: 0x7f0a002e
			public const int DeviceSdkChooser = 2131361838;
			
			// aapt resource value: 0x7f0a002f
			public const int DeviceSdkChooserItem = 2131361839;
			
			// aapt resource value: 0x7f0a0030
			public const int DigitReceivedIndicator = 2131361840;
			
			// aapt resource value: 0x7f0a0031
			public const int DownloadFileDialog = 2131361841;
			
			// aapt resource value: 0x7f0a0032
			public const int Downloads = 2131361842;
			
			// aapt resource value: 0x7f0a0033
			public const int DropDownMenu = 2131361843;
			
			// aapt resource value: 0x7f0a0034
			public const int DropDownMenuGrid = 2131361844;
			
			// aapt resource value: 0x7f0a0035
			public const int DropDownMenuGrid_MenuItem = 2131361845;
			
			// aapt resource value: 0x7f0a0036
			public const int DropDownMenuItemView = 2131361846;
			
			// aapt resource value: 0x7f0a0037
			public const int DummyLayout = 2131361847;
			
			// aapt resource value: 0x7f0a0038
			public const int EnterpriseAdministration = 2131361848;
			
			// aapt resource value: 0x7f0a0039
			public const int Favourite = 2131361849;
			
			// aapt resource value: 0x7f0a003a
			public const int FavouriteEditor = 2131361850;
			
			// aapt resource value: 0x7f0a003b
			public const int FavouriteEditor_Folder = 2131361851;
			
			// aapt resource value: 0x7f0a003c
			public const int Favourites = 2131361852;
			
			// aapt resource value: 0x7f0a003d
			public const int FullScreenDialog = 2131361853;
			
			// aapt resource value: 0x7f0a003e
			public const int GroupHeader = 2131361854;
			
			// aapt resource value: 0x7f0a003f
			public const int GroupHeaderWithCounter = 2131361855;
			
			// aapt resource value: 0x7f0a0040
			public const int highlight_coach_mark = 2131361856;
			
			// aapt resource value: 0x7f0a0041
			public const int History = 2131361857;
			
			// aapt resource value: 0x7f0a0042
			public const int HistoryItem = 2131361858;
			
			// aapt resource value: 0x7f0a0043
			public const int Hub = 2131361859;
			
			// aapt resource value: 0x7f0a0044
			public const int Hub_TabHeader = 2131361860;
			
			// aapt resource value: 0x7f0a0045
			public const int ImageToast = 2131361861;
			
			// aapt resource value: 0x7f0a0046
			public const int IndustrialAbout = 2131361862;
			
			// aapt resource value: 0x7f0a0047
			public const int IndustrialEula = 2131361863;
			
			// aapt resource value: 0x7f0a0048
			public const int JavaScriptItem = 2131361864;
			
			// aapt resource value: 0x7f0a0049
			public const int JavaScriptItemEditor = 2131361865;
			
			// aapt resource value: 0x7f0a004a
			public const int JavaScriptItems = 2131361866;
			
			// aapt resource value: 0x7f0a004b
			public const int JavaScriptTemplateListItem = 2131361867;
			
			// aapt resource value: 0x7f0a004c
			public const int Launchpad = 2131361868;
			
			// aapt resource value: 0x7f0a004d
			public const int layered_coach_mark = 2131361869;
			
			// aapt resource value: 0x7f0a004e
			public const int LicenseView = 2131361870;
			
			// aapt resource value: 0x7f0a004f
			public const int List = 2131361871;
			
			// aapt resource value: 0x7f0a0050
			public const int MainView = 2131361872;
			
			// aapt resource value: 0x7f0a0051
			public const int MainView_Overlay = 2131361873;
			
			// aapt resource value: 0x7f0a0052
			public const int MediaController = 2131361874;
			
			// aapt resource value: 0x7f0a0053
			public const int MenuCustomization = 2131361875;
			
			// aapt resource value: 0x7f0a0054
			public const int MenuCustomizationItem = 2131361876;
			
			// aapt resource value: 0x7f0a0055
			public const int MenuSelectorItem = 2131361877;
			
			// aapt resource value: 0x7f0a0056
			public const int MultiSelectItem = 2131361878;
			
			// aapt resource value: 0x7f0a0057
			public const int NagScreen = 2131361879;
			
			// aapt resource value: 0x7f0a0058
			public const int notification_action = 2131361880;
			
			// aapt resource value: 0x7f0a0059
			public const int notification_action_tombstone = 2131361881;
			
			// aapt resource value: 0x7f0a005a
			public const int notification_media_action = 2131361882;
			
			// aapt resource value: 0x7f0a005b
			public const int notification_media_cancel_action = 2131361883;
			
			// aapt resource value: 0x7f0a005c
			public const int notification_template_big_media = 2131361884;
			
			// aapt resource value: 0x7f0a005d
			public const int notification_template_big_media_custom = 2131361885;
			
			// aapt resource value: 0x7f0a005e
			public const int notification_template_big_media_narrow = 2131361886;
			
			// aapt resource value: 0x7f0a005f
			public const int notification_template_big_media_narrow_custom = 2131361887;
			
			// aapt resource value: 0x7f0a0060
			public const int notification_template_custom_big = 2131361888;
			
			// aapt resource value: 0x7f0a0061
			public const int notification_template_icon_group = 2131361889;
			
			// aapt resource value: 0x7f0a0062
			public const int notification_template_lines_media = 2131361890;
			
			// aapt resource value: 0x7f0a0063
			public const int notification_template_media = 2131361891;
			
			// aapt resource value: 0x7f0a0064
			public const int notification_template_media_custom = 2131361892;
			
			// aapt resource value: 0x7f0a0065
			public const int notification_template_part_chronometer = 2131361893;
			
			// aapt resource value: 0x7f0a0066
			public const int notification_template_part_time = 2131361894;
			
			// aapt resource value: 0x7f0a0068
			public const int OptionList = 2131361896;
			
			// aapt resource value: 0x7f0a0069
			public const int OptionListExpandable = 2131361897;
			
			// aapt resource value: 0x7f0a006a
			public const int OptionListTabs = 2131361898;
			
			// aapt resource value: 0x7f0a006b
			public const int Options = 2131361899;
			
			// aapt resource value: 0x7f0a0080
			public const int OptionsTab = 2131361920;
			
			// aapt resource value: 0x7f0a0081
			public const int OptionsTabs = 2131361921;
			
			// aapt resource value: 0x7f0a006c
			public const int Options_AllowedUrls = 2131361900;
			
			// aapt resource value: 0x7f0a006d
			public const int Options_Boolean = 2131361901;
			
			// aapt resource value: 0x7f0a006e
			public const int Options_BooleanWithConfigureButton = 2131361902;
			
			// aapt resource value: 0x7f0a006f
			public const int Options_Button = 2131361903;
			
			// aapt resource value: 0x7f0a0070
			public const int Options_Command = 2131361904;
			
			// aapt resource value: 0x7f0a0071
			public const int Options_Enum = 2131361905;
			
			// aapt resource value: 0x7f0a0072
			public const int Options_Fingerprint = 2131361906;
			
			// aapt resource value: 0x7f0a0073
			public const int Options_Int = 2131361907;
			
			// aapt resource value: 0x7f0a0074
			public const int Options_IntPicker = 2131361908;
			
			// aapt resource value: 0x7f0a0075
			public const int Options_IntSlider = 2131361909;
			
			// aapt resource value: 0x7f0a0076
			public const int Options_Language = 2131361910;
			
			// aapt resource value: 0x7f0a0077
			public const int Options_Language_Item = 2131361911;
			
			// aapt resource value: 0x7f0a0067
			public const int Option_AllowedUrls_AllowedUrl = 2131361895;
			
			// aapt resource value: 0x7f0a0078
			public const int Options_MobilizerMode = 2131361912;
			
			// aapt resource value: 0x7f0a0079
			public const int Options_Passcode = 2131361913;
			
			// aapt resource value: 0x7f0a007a
			public const int Options_Range = 2131361914;
			
			// aapt resource value: 0x7f0a007b
			public const int Options_RangeInt = 2131361915;
			
			// aapt resource value: 0x7f0a007c
			public const int Options_String = 2131361916;
			
			// aapt resource value: 0x7f0a007d
			public const int Options_StringUpdate = 2131361917;
			
			// aapt resource value: 0x7f0a007e
			public const int Options_Theme = 2131361918;
			
			// aapt resource value: 0x7f0a007f
			public const int Options_WebsitePreference = 2131361919;
			
			// aapt resource value: 0x7f0a0082
			public const int PageTileButtons = 2131361922;
			
			// aapt resource value: 0x7f0a0083
			public const int PageTileEditor = 2131361923;
			
			// aapt resource value: 0x7f0a0084
			public const int Passcode = 2131361924;
			
			// aapt resource value: 0x7f0a0085
			public const int PasscodeDialog = 2131361925;
			
			// aapt resource value: 0x7f0a0086
			public const int PositionableCoachMark = 2131361926;
			
			// aapt resource value: 0x7f0a0087
			public const int punchhole_coach_mark = 2131361927;
			
			// aapt resource value: 0x7f0a0088
			public const int Purchase = 2131361928;
			
			// aapt resource value: 0x7f0a0089
			public const int RateAndReviewDialog = 2131361929;
			
			// aapt resource value: 0x7f0a008a
			public const int RemoteApplicationTileButtons = 2131361930;
			
			// aapt resource value: 0x7f0a008b
			public const int RemoteWebApplication = 2131361931;
			
			// aapt resource value: 0x7f0a008c
			public const int RoundButton = 2131361932;
			
			// aapt resource value: 0x7f0a008d
			public const int ScreenOrientationLock = 2131361933;
			
			// aapt resource value: 0x7f0a008e
			public const int SearchSuggestion = 2131361934;
			
			// aapt resource value: 0x7f0a008f
			public const int SearchSuggestions = 2131361935;
			
			// aapt resource value: 0x7f0a0090
			public const int select_dialog_item_material = 2131361936;
			
			// aapt resource value: 0x7f0a0091
			public const int select_dialog_multichoice_material = 2131361937;
			
			// aapt resource value: 0x7f0a0092
			public const int select_dialog_singlechoice_material = 2131361938;
			
			// aapt resource value: 0x7f0a0093
			public const int SelectFromListItem = 2131361939;
			
			// aapt resource value: 0x7f0a0094
			public const int ShareUrlDialog = 2131361940;
			
			// aapt resource value: 0x7f0a0095
			public const int SharingHistory = 2131361941;
			
			// aapt resource value: 0x7f0a0096
			public const int SharingHistoryItem = 2131361942;
			
			// aapt resource value: 0x7f0a0097
			public const int slidingmenumain = 2131361943;
			
			// aapt resource value: 0x7f0a0098
			public const int Spinner_TextItem = 2131361944;
			
			// aapt resource value: 0x7f0a0099
			public const int SplashScreen = 2131361945;
			
			// aapt resource value: 0x7f0a009a
			public const int support_simple_spinner_dropdown_item = 2131361946;
			
			// aapt resource value: 0x7f0a009b
			public const int Tab_Header = 2131361947;
			
			// aapt resource value: 0x7f0a009c
			public const int TabHeader_TextOnly = 2131361948;
			
			// aapt resource value: 0x7f0a009d
			public const int Tile = 2131361949;
			
			// aapt resource value: 0x7f0a009f
			public const int TileRegion = 2131361951;
			
			// aapt resource value: 0x7f0a009e
			public const int Tile_NewButton = 2131361950;
			
			// aapt resource value: 0x7f0a00a0
			public const int tooltip = 2131361952;
			
			// aapt resource value: 0x7f0a00a1
			public const int UrlRuleListItem = 2131361953;
			
			// aapt resource value: 0x7f0a00a2
			public const int UrlRules = 2131361954;
			
			// aapt resource value: 0x7f0a00a3
			public const int Welcome = 2131361955;
			
			// aapt resource value: 0x7f0a00a4
			public const int WelcomeDialog = 2131361956;
			
			// aapt resource value: 0x7f0a00a5
			public const int WelcomeSlide1 = 2131361957;
			
			// aapt resource value: 0x7f0a00a6
			public const int WelcomeSlide2 = 2131361958;
			
			// aapt resource value: 0x7f0a00a7
			public const int WelcomeSlide2i = 2131361959;
			
			// aapt resource value: 0x7f0a00a8
			public const int WelcomeSlide3 = 2131361960;
			
			// aapt resource value: 0x7f0a00a9
			public const int WelcomeSlide3i = 2131361961;
			
			// aapt resource value: 0x7f0a00aa
			public const int WelcomeSlide4 = 2131361962;
			
			// aapt resource value: 0x7f0a00ab
			public const int WelcomeSlide4i = 2131361963;
			
			// aapt resource value: 0x7f0a00ac
			public const int WelcomeSlideFinal = 2131361964;
			
			static Layout() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout() {}
		}
		
		/// <summary>
		/// Helper class that contains information about the application's resource <c>menu</c> elements.
		/// Each <c>menu</c> resource element has an associated member in the <see cref="global::Lanrabex.Browser.Launcher.Resource.Menu"/>
		/// class, with its value containing an index that can be passed to the <c>Inflate()</c> method of
		/// a <c>MenuInflater</c>. The <see cref="global::Lanrabex.Browser.Launcher.Resource.Menu"/>
		/// class is updated anytime its associated resource backing file is updated,
		/// and reflects resources found in the application and all dependent class libraries.
		/// Any resource elements that are dependent on the project platform, libraries,
		/// or packages for their values do not have literal <c>menu</c> values.
		/// </summary>
		public partial class Menu {
			// aapt resource value: 0x7f0b0000
			public const int menu_main = 2131427328;
			
			static Menu() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Menu() {}
		}
		
		/// <summary>
		/// Helper class that contains information about the application's resource <c>raw</c> elements.
		/// Each <c>raw</c> resource element has an associated member in the <see cref="global::Lanrabex.Browser.Launcher.Resource.Raw"/>
		/// class, with its value containing an index that can be passed to the <see cref="global::Android.Content.Res.Resources.OpenRawResource(int)"/>
		/// method. The <see cref="global::Lanrabex.Browser.Launcher.Resource.Raw"/>
		/// class is updated anytime its associated resource backing file is updated,
		/// and reflects resources found in the application and all dependent class libraries.
		/// Any resource elements that are dependent on the project platform, libraries,
		/// or packages for their values do not have literal <c>raw</c> values.
		/// </summary>
		public class Raw {
			// aapt resource value: 0x7f0c0000
			public const int com_android_billingclient_heterodyne_info = 2131492864;
			
			// aapt resource value: 0x7f0c0001
			public const int com_android_billingclient_registration_info = 2131492865;
			
			static Raw() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Raw() {}
		}
	}
}
#pragma warning restore 1591
