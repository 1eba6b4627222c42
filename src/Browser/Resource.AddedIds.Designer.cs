#pragma warning disable 1591
// The ids the code uses that the generated parts lack, numbered on from each kind's last id.
namespace Lanrabex.Browser
{
	public partial class Resource
	{
		public partial class Attribute
		{
			public const int state_active = 2130903355;
			public const int state_activeTab = 2130903356;
			public const int state_inactive = 2130903357;
			public const int state_inactiveTab = 2130903358;
		}
		public partial class Dimension
		{
			public const int AddressBar_Normal_Height = 2131099869;
			public const int ApplicationBarHeight = 2131099870;
			public const int ApplicationBarLandscapeMenuWidth = 2131099871;
			public const int ApplicationBarMinimizedHeight = 2131099872;
			public const int ApplicationBar_Width_Normal_Portrait = 2131099873;
			public const int Grid_Tile_Padding_Horizontal = 2131099874;
			public const int HubSecondaryMenu_Normal_BehindOffset = 2131099875;
			public const int HubTile_Normal_Size_Internal_Padding = 2131099876;
			public const int ToolbarItemHeight = 2131099877;
			public const int appBar_paddingTop_normal = 2131099878;
			public const int menuItemInsetHorizontal = 2131099879;
			public const int menuItemInsetVertical = 2131099880;
			public const int tileControlSmallTileWidth = 2131099881;
			public const int toolbarItemPadding = 2131099882;
		}
		public partial class Drawable
		{
			public const int icon = 2131165374;
		}
		public partial class Id
		{
			public const int ApplicationBar = 2131231307;
			public const int ApplicationBar_ExpandButton = 2131231308;
			public const int ApplicationBar_ExpandedView = 2131231309;
			public const int ApplicationBar_ExpandedView_MenuRecyclerView = 2131231310;
			public const int ApplicationBar_ExpandedView_ToolbarItemsLayout = 2131231311;
			public const int ApplicationBar_InvisibleBackgroundView = 2131231312;
			public const int ApplicationBar_MinimizedContent = 2131231313;
			public const int ApplicationBar_MinimizedToolbar = 2131231314;
			public const int ApplicationBar_ToolbarItemsListView = 2131231315;
			public const int ApplicationBar_TopContentLayout = 2131231316;
			public const int BackgroundImage = 2131231317;
			public const int BrowserView_TabHeader = 2131231318;
			public const int BrowserView_WebView = 2131231319;
			public const int Dialogs_DownloadPrompt_Name = 2131231320;
			public const int Dialogs_DownloadPrompt_NameLabel = 2131231321;
			public const int Dialogs_DownloadPrompt_Size = 2131231322;
			public const int Dialogs_DownloadPrompt_SizeLabel = 2131231323;
			public const int Dialogs_DownloadPrompt_Symbol = 2131231324;
			public const int FavouritesApplicationBar = 2131231325;
			public const int FavouritesListView = 2131231326;
			public const int FavouritesThemeRootLayout = 2131231327;
			public const int HistoryApplicationBar = 2131231328;
			public const int HistoryContentLayout = 2131231329;
			public const int HistoryExpandableListView = 2131231330;
			public const int HistorySearchEditText = 2131231331;
			public const int HistoryThemeRootLayout = 2131231332;
			public const int HubTabHeaderIconView = 2131231333;
			public const int HubTabHeaderTitleView = 2131231334;
			public const int ListView = 2131231335;
			public const int MainViewModelCommands_TtsForward = 2131231336;
			public const int MainViewModelCommands_TtsPause = 2131231337;
			public const int MainViewModelCommands_TtsResume = 2131231338;
			public const int MainViewModelCommands_TtsStop = 2131231339;
			public const int MainView_ClearHistory = 2131231340;
			public const int MainView_ClearSharingHistory = 2131231341;
			public const int MainView_DownloadPage = 2131231342;
			public const int MainView_Favourites = 2131231343;
			public const int MainView_History = 2131231344;
			public const int MainView_Mobilization = 2131231345;
			public const int MainView_PrintPage = 2131231346;
			public const int MainView_Settings = 2131231347;
			public const int MainView_SharingHistory = 2131231348;
			public const int MainView_ShowEnterpriseAdministration = 2131231349;
			public const int MainView_ToggleAppBarExpanded = 2131231350;
			public const int MainView_ToggleDesktopMode = 2131231351;
			public const int MainView_ToggleShowImagesOnWebsites = 2131231352;
			public const int PageViewPager = 2131231353;
			public const int RecyclerView = 2131231354;
			public const int ScrollView = 2131231355;
			public const int ScrollViewMain = 2131231356;
			public const int TabStrip = 2131231357;
			public const int TileRegions = 2131231358;
			public const int View_EnterpriseAdministrationView = 2131231359;
			public const int View_LicenseView = 2131231360;
			public const int WindowLayout = 2131231361;
			public const int appBar = 2131231362;
			public const int clear_shade = 2131231363;
			public const int coach_mark_arrow_left = 2131231364;
			public const int coach_mark_arrow_right = 2131231365;
			public const int dropDownMenu = 2131231366;
			public const int fullScreenView = 2131231367;
			public const int header_lock_image = 2131231368;
			public const int header_menu_image = 2131231369;
			public const int header_menu_view = 2131231370;
			public const int header_text_view = 2131231371;
			public const int hideRevealAllContent = 2131231372;
			public const int hideRevealAllContent_image = 2131231373;
			public const int hideRevealAllContent_progress = 2131231374;
			public const int icon_textview = 2131231375;
			public const int list_view = 2131231376;
			public const int mainContent = 2131231377;
			public const int main_content_view_group = 2131231378;
			public const int mediaControllerRoot = 2131231379;
			public const int mediaControllerView = 2131231380;
			public const int multipleFormFactorOrientationLock = 2131231381;
			public const int option_list = 2131231382;
			public const int progressBar = 2131231383;
			public const int recyclerView = 2131231384;
			public const int rootLayout = 2131231385;
			public const int roundButton = 2131231386;
			public const int tabCloseImage = 2131231387;
			public const int tabFooter = 2131231388;
			public const int tabShadeView = 2131231389;
			public const int tabWebViewsContainer = 2131231390;
			public const int tabsContainer = 2131231391;
			public const int tileGrid = 2131231392;
			public const int vuMeter = 2131231393;
			public const int vuMeterAndControllerContainer = 2131231394;
		}
		public partial class Layout
		{
			public const int Control_BrowserView = 2131361965;
			public const int Control_BrowserView_TabHeader = 2131361966;
			public const int Control_FavouriteEditor = 2131361967;
			public const int FavouriteListItem = 2131361968;
			public const int FavouritesView = 2131361969;
			public const int HistoryListItem = 2131361970;
			public const int HistoryView = 2131361971;
			public const int LaunchpadView = 2131361972;
			public const int MainActivity = 2131361973;
			public const int PageView = 2131361974;
			public const int TileBoardNewTile = 2131361975;
			public const int TileBoardTile = 2131361976;
			public const int ToolbarRecyclerViewItem = 2131361977;
			public const int View_EnterpriseAdministrationView = 2131361978;
			public const int View_LicenseView = 2131361979;
			public const int about = 2131361980;
			public const int coach_mark_1 = 2131361981;
			public const int industrial_about = 2131361982;
			public const int javascriptitems_editor = 2131361983;
			public const int javascriptitems_items = 2131361984;
			public const int javascriptitems_itemview = 2131361985;
			public const int launch_option_allowed_urls = 2131361986;
			public const int launch_option_boolean = 2131361987;
			public const int launch_option_boolean_with_command = 2131361988;
			public const int launch_option_button = 2131361989;
			public const int launch_option_command = 2131361990;
			public const int launch_option_enum = 2131361991;
			public const int launch_option_fingerprint = 2131361992;
			public const int launch_option_int = 2131361993;
			public const int launch_option_int_picker = 2131361994;
			public const int launch_option_int_slider = 2131361995;
			public const int launch_option_language = 2131361996;
			public const int launch_option_mobilizer_mode = 2131361997;
			public const int launch_option_passcode = 2131361998;
			public const int launch_option_range = 2131361999;
			public const int launch_option_range_int = 2131362000;
			public const int launch_option_string = 2131362001;
			public const int launch_option_string_update = 2131362002;
			public const int launch_option_theme = 2131362003;
			public const int launch_option_website_preferences = 2131362004;
			public const int media_controller_view = 2131362005;
			public const int menu_customization = 2131362006;
			public const int menu_customization_list_item = 2131362007;
			public const int nag_screen = 2131362008;
			public const int recycler_view = 2131362009;
			public const int roundButton2 = 2131362010;
			public const int translation_image = 2131362011;
			public const int view_tileControl = 2131362012;
			public const int LogView = 2131362040;
			public const int LogViewItem = 2131362041;
		}
		public partial class Menu
		{
			public const int main = 2131427329;
		}
		public partial class Style
		{
			public const int Black_Dialog = 2131623936;
			public const int DialogFullScreenStyle = 2131623937;
			public const int IndustrialTheme = 2131623938;
			public const int Theme_Lanrabex_Browser = 2131623939;
			public const int Theme_Lanrabex_Browser_Transparent = 2131623940;
			public const int ToolbarLogoButton = 2131623941;
			public const int White_Dialog = 2131623942;
		}
		public partial class Styleable
		{
			public const int FaviconView_AnimateExpand = 0;
			public const int VUMeter_vu_meter_block_number = 1;
			public const int VUMeter_vu_meter_block_spacing = 2;
			public const int VUMeter_vu_meter_color = 0;
			public const int VUMeter_vu_meter_speed = 3;
			public const int VUMeter_vu_meter_start_off = 4;
			public const int VUMeter_vu_meter_stop_size = 5;
		}
	}
}
#pragma warning restore 1591
