#pragma warning disable 1591

namespace Lanrabex.Browser {
	
	
	public partial class Resource {
		
		public Resource() {
		}
		
		public class Animation {
			
			// aapt resource value: 0x7f010000
			public const int abc_fade_in = 2130771968;
			
			// aapt resource value: 0x7f010001
			public const int abc_fade_out = 2130771969;
			
			// aapt resource value: 0x7f010002
			public const int abc_grow_fade_in_from_bottom = 2130771970;
			
			// aapt resource value: 0x7f010003
			public const int abc_popup_enter = 2130771971;
			
			// aapt resource value: 0x7f010004
			public const int abc_popup_exit = 2130771972;
			
			// aapt resource value: 0x7f010005
			public const int abc_shrink_fade_out_from_bottom = 2130771973;
			
			// aapt resource value: 0x7f010006
			public const int abc_slide_in_bottom = 2130771974;
			
			// aapt resource value: 0x7f010007
			public const int abc_slide_in_top = 2130771975;
			
			// aapt resource value: 0x7f010008
			public const int abc_slide_out_bottom = 2130771976;
			
			// aapt resource value: 0x7f010009
			public const int abc_slide_out_top = 2130771977;
			
			// aapt resource value: 0x7f01000a
			public const int coach_mark_hide = 2130771978;
			
			// aapt resource value: 0x7f01000b
			public const int coach_mark_overshoot_interpolator = 2130771979;
			
			// aapt resource value: 0x7f01000c
			public const int coach_mark_show = 2130771980;
			
			// aapt resource value: 0x7f01000d
			public const int tooltip_enter = 2130771981;
			
			// aapt resource value: 0x7f01000e
			public const int tooltip_exit = 2130771982;
			
			static Animation() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Animation() {
			}
		}
		
		public class Array {
			
			public const int array_dot_active = 2130837504;
			
			public const int array_dot_inactive = 2130837505;

			static Array() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Array() {
			}
		}
		
		public partial class Attribute {
			
			public const int actionBarDivider = 2130903048;
			
			public const int actionBarItemBackground = 2130903049;
			
			public const int actionBarPopupTheme = 2130903050;
			
			public const int actionBarSize = 2130903051;
			
			public const int actionBarSplitStyle = 2130903052;
			
			public const int actionBarStyle = 2130903053;
			
			public const int actionBarTabBarStyle = 2130903054;
			
			public const int actionBarTabStyle = 2130903055;
			
			public const int actionBarTabTextStyle = 2130903056;
			
			public const int actionBarTheme = 2130903057;
			
			public const int actionBarWidgetTheme = 2130903058;
			
			public const int actionButtonStyle = 2130903059;
			
			public const int actionDropDownStyle = 2130903060;
			
			public const int actionLayout = 2130903061;
			
			public const int actionMenuTextAppearance = 2130903062;
			
			public const int actionMenuTextColor = 2130903063;
			
			public const int actionModeBackground = 2130903064;
			
			public const int actionModeCloseButtonStyle = 2130903065;
			
			public const int actionModeCloseDrawable = 2130903066;
			
			public const int actionModeCopyDrawable = 2130903067;
			
			public const int actionModeCutDrawable = 2130903068;
			
			public const int actionModeFindDrawable = 2130903069;
			
			public const int actionModePasteDrawable = 2130903070;
			
			public const int actionModePopupWindowStyle = 2130903071;
			
			public const int actionModeSelectAllDrawable = 2130903072;
			
			public const int actionModeShareDrawable = 2130903073;
			
			public const int actionModeSplitBackground = 2130903074;
			
			public const int actionModeStyle = 2130903075;
			
			public const int actionModeWebSearchDrawable = 2130903076;
			
			public const int actionOverflowButtonStyle = 2130903077;
			
			public const int actionOverflowMenuStyle = 2130903078;
			
			public const int actionProviderClass = 2130903079;
			
			public const int actionViewClass = 2130903080;
			
			public const int activityChooserViewStyle = 2130903081;
			
			public const int alertDialogButtonGroupStyle = 2130903082;
			
			public const int alertDialogCenterButtons = 2130903083;
			
			public const int alertDialogStyle = 2130903084;
			
			public const int alertDialogTheme = 2130903085;
			
			public const int allowStacking = 2130903086;
			
			public const int alpha = 2130903087;
			
			public const int alphabeticModifiers = 2130903088;
			
			public const int animateExpand = 2130903089;
			
			public const int arrowHeadLength = 2130903090;
			
			public const int arrowShaftLength = 2130903091;
			
			public const int autoCompleteTextViewStyle = 2130903092;
			
			public const int autoSizeMaxTextSize = 2130903093;
			
			public const int autoSizeMinTextSize = 2130903094;
			
			public const int autoSizePresetSizes = 2130903095;
			
			public const int autoSizeStepGranularity = 2130903096;
			
			public const int autoSizeTextType = 2130903097;
			
			public const int background = 2130903098;
			
			public const int backgroundColor = 2130903099;
			
			public const int backgroundSplit = 2130903100;
			
			public const int backgroundStacked = 2130903101;
			
			public const int backgroundTint = 2130903102;
			
			public const int backgroundTintMode = 2130903103;
			
			public const int barLength = 2130903104;
			
			public const int behindOffset = 2130903105;
			
			public const int behindScrollScale = 2130903106;
			
			public const int behindWidth = 2130903107;
			
			public const int Binding = 2130903040;
			
			public const int blockNumber = 2130903108;
			
			public const int blockSpacing = 2130903109;
			
			public const int borderlessButtonStyle = 2130903110;
			
			public const int buttonBarButtonStyle = 2130903111;
			
			public const int buttonBarNegativeButtonStyle = 2130903112;
			
			public const int buttonBarNeutralButtonStyle = 2130903113;
			
			public const int buttonBarPositiveButtonStyle = 2130903114;
			
			public const int buttonBarStyle = 2130903115;
			
			public const int buttonGravity = 2130903116;
			
			public const int buttonPanelSideLayout = 2130903117;
			
			public const int buttonStyle = 2130903118;
			
			public const int buttonStyleSmall = 2130903119;
			
			public const int buttonTint = 2130903120;
			
			public const int buttonTintMode = 2130903121;
			
			public const int cal_choices = 2130903122;
			
			public const int cal_itemLayout = 2130903123;
			
			public const int cal_numColumns = 2130903124;
			
			public const int checkboxStyle = 2130903125;
			
			public const int checkedTextViewStyle = 2130903126;
			
			public const int closeIcon = 2130903127;
			
			public const int closeItemLayout = 2130903128;
			
			public const int collapseContentDescription = 2130903129;
			
			public const int collapseIcon = 2130903130;
			
			public const int color = 2130903131;
			
			public const int colorAccent = 2130903132;
			
			public const int colorBackgroundFloating = 2130903133;
			
			public const int colorButtonNormal = 2130903134;
			
			public const int colorControlActivated = 2130903135;
			
			public const int colorControlHighlight = 2130903136;
			
			public const int colorControlNormal = 2130903137;
			
			public const int colorError = 2130903138;
			
			public const int colorPrimary = 2130903139;
			
			public const int colorPrimaryDark = 2130903140;
			
			public const int colorSwitchThumbNormal = 2130903141;
			
			public const int commitIcon = 2130903142;
			
			public const int contentDescription = 2130903143;
			
			public const int contentInsetEnd = 2130903144;
			
			public const int contentInsetEndWithActions = 2130903145;
			
			public const int contentInsetLeft = 2130903146;
			
			public const int contentInsetRight = 2130903147;
			
			public const int contentInsetStart = 2130903148;
			
			public const int contentInsetStartWithNavigation = 2130903149;
			
			public const int controlBackground = 2130903150;
			
			public const int customNavigationLayout = 2130903151;
			
			public const int defaultQueryHint = 2130903152;
			
			public const int dialogPreferredPadding = 2130903153;
			
			public const int dialogTheme = 2130903154;
			
			public const int DigitReceivedIndicator_State_DigitNotReceived = 2130903041;
			
			public const int DigitReceivedIndicator_State_DigitReceived = 2130903042;
			
			public const int displayOptions = 2130903155;
			
			public const int divider = 2130903156;
			
			public const int dividerHorizontal = 2130903157;
			
			public const int dividerPadding = 2130903158;
			
			public const int dividerVertical = 2130903159;
			
			public const int drawableSize = 2130903160;
			
			public const int drawerArrowStyle = 2130903161;
			
			public const int dropdownListPreferredItemHeight = 2130903163;
			
			public const int dropDownListViewStyle = 2130903162;
			
			public const int DropDownMenu_ListBackgroundColor = 2130903043;
			
			public const int editTextBackground = 2130903164;
			
			public const int editTextColor = 2130903165;
			
			public const int editTextStyle = 2130903166;
			
			public const int elevation = 2130903167;
			
			public const int expandActivityOverflowButtonDrawable = 2130903168;
			
			public const int fadeDegree = 2130903169;
			
			public const int fadeEnabled = 2130903170;
			
			public const int fastScrollEnabled = 2130903171;
			
			public const int fastScrollHorizontalThumbDrawable = 2130903172;
			
			public const int fastScrollHorizontalTrackDrawable = 2130903173;
			
			public const int fastScrollVerticalThumbDrawable = 2130903174;
			
			public const int fastScrollVerticalTrackDrawable = 2130903175;
			
			public const int font = 2130903176;
			
			public const int fontFamily = 2130903177;
			
			public const int fontProviderAuthority = 2130903178;
			
			public const int fontProviderCerts = 2130903179;
			
			public const int fontProviderFetchStrategy = 2130903180;
			
			public const int fontProviderFetchTimeout = 2130903181;
			
			public const int fontProviderPackage = 2130903182;
			
			public const int fontProviderQuery = 2130903183;
			
			public const int fontStyle = 2130903184;
			
			public const int fontWeight = 2130903185;
			
			public const int gapBetweenBars = 2130903186;
			
			public const int goIcon = 2130903187;
			
			public const int height = 2130903188;
			
			public const int hideOnContentScroll = 2130903189;
			
			public const int homeAsUpIndicator = 2130903190;
			
			public const int homeLayout = 2130903191;
			
			public const int icon = 2130903192;
			
			public const int iconifiedByDefault = 2130903195;
			
			public const int iconTint = 2130903193;
			
			public const int iconTintMode = 2130903194;
			
			public const int imageButtonStyle = 2130903196;
			
			public const int indeterminateProgressStyle = 2130903197;
			
			public const int initialActivityCount = 2130903198;
			
			public const int isLightTheme = 2130903199;
			
			public const int itemPadding = 2130903200;
			
			public const int keycharacter = 2130903201;
			
			public const int LabelPosition = 2130903044;
			
			public const int layout = 2130903202;
			
			public const int layoutManager = 2130903203;
			
			public const int listChoiceBackgroundIndicator = 2130903204;
			
			public const int listDividerAlertDialog = 2130903205;
			
			public const int listItemLayout = 2130903206;
			
			public const int listLayout = 2130903207;
			
			public const int listMenuViewStyle = 2130903208;
			
			public const int listPopupWindowStyle = 2130903209;
			
			public const int listPreferredItemHeight = 2130903210;
			
			public const int listPreferredItemHeightLarge = 2130903211;
			
			public const int listPreferredItemHeightSmall = 2130903212;
			
			public const int listPreferredItemPaddingLeft = 2130903213;
			
			public const int listPreferredItemPaddingRight = 2130903214;
			
			public const int logo = 2130903215;
			
			public const int logoDescription = 2130903216;
			
			public const int maxButtonHeight = 2130903217;
			
			public const int measureWithLargestChild = 2130903218;
			
			public const int Minimized = 2130903045;
			
			public const int mode = 2130903219;
			
			public const int multiChoiceItemLayout = 2130903220;
			
			public const int multiLineEditTextBackground = 2130903221;
			
			public const int navigationContentDescription = 2130903222;
			
			public const int navigationIcon = 2130903223;
			
			public const int navigationMode = 2130903224;
			
			public const int numericModifiers = 2130903225;
			
			public const int overlapAnchor = 2130903226;
			
			public const int paddingBottomNoButtons = 2130903227;
			
			public const int paddingEnd = 2130903228;
			
			public const int paddingStart = 2130903229;
			
			public const int paddingTopNoTitle = 2130903230;
			
			public const int panelBackground = 2130903231;
			
			public const int panelMenuListTheme = 2130903232;
			
			public const int panelMenuListWidth = 2130903233;
			
			public const int popupMenuStyle = 2130903234;
			
			public const int popupTheme = 2130903235;
			
			public const int popupWindowStyle = 2130903236;
			
			public const int preserveIconSpacing = 2130903237;
			
			public const int progressBarPadding = 2130903238;
			
			public const int progressBarStyle = 2130903239;
			
			public const int pstsDividerColor = 2130903240;
			
			public const int pstsDividerPadding = 2130903241;
			
			public const int pstsDividerWidth = 2130903242;
			
			public const int pstsIndicatorColor = 2130903243;
			
			public const int pstsIndicatorHeight = 2130903244;
			
			public const int pstsPaddingMiddle = 2130903245;
			
			public const int pstsScrollOffset = 2130903246;
			
			public const int pstsShouldExpand = 2130903247;
			
			public const int pstsTabBackground = 2130903248;
			
			public const int pstsTabPaddingLeftRight = 2130903249;
			
			public const int pstsTextAllCaps = 2130903250;
			
			public const int pstsTextAlpha = 2130903251;
			
			public const int pstsTextColorSelected = 2130903252;
			
			public const int pstsTextSelectedStyle = 2130903253;
			
			public const int pstsTextStyle = 2130903254;
			
			public const int pstsUnderlineColor = 2130903255;
			
			public const int pstsUnderlineHeight = 2130903256;
			
			public const int queryBackground = 2130903257;
			
			public const int queryHint = 2130903258;
			
			public const int radioButtonStyle = 2130903259;
			
			public const int ratingBarStyle = 2130903260;
			
			public const int ratingBarStyleIndicator = 2130903261;
			
			public const int ratingBarStyleSmall = 2130903262;
			
			public const int reverseLayout = 2130903263;
			
			public const int searchHintIcon = 2130903264;
			
			public const int searchIcon = 2130903265;
			
			public const int searchViewStyle = 2130903266;
			
			public const int seekBarStyle = 2130903267;
			
			public const int selectableItemBackground = 2130903268;
			
			public const int selectableItemBackgroundBorderless = 2130903269;
			
			public const int selectorDrawable = 2130903270;
			
			public const int selectorEnabled = 2130903271;
			
			public const int shadowDrawable = 2130903272;
			
			public const int shadowWidth = 2130903273;
			
			public const int showAsAction = 2130903274;
			
			public const int showDividers = 2130903275;
			
			public const int showText = 2130903276;
			
			public const int showTitle = 2130903277;
			
			public const int singleChoiceItemLayout = 2130903278;
			
			public const int spanCount = 2130903279;
			
			public const int speed = 2130903280;
			
			public const int spinBars = 2130903281;
			
			public const int spinnerDropDownItemStyle = 2130903282;
			
			public const int spinnerStyle = 2130903283;
			
			public const int splitTrack = 2130903284;
			
			public const int srcCompat = 2130903285;
			
			public const int stackFromEnd = 2130903286;
			
			public const int startOff = 2130903287;
			
			public const int state_above_anchor = 2130903288;
			
			public const int stopSize = 2130903289;
			
			public const int subMenuArrow = 2130903290;
			
			public const int submitBackground = 2130903291;
			
			public const int subtitle = 2130903292;
			
			public const int subtitleTextAppearance = 2130903293;
			
			public const int subtitleTextColor = 2130903294;
			
			public const int subtitleTextStyle = 2130903295;
			
			public const int suggestionRowLayout = 2130903296;
			
			public const int switchMinWidth = 2130903297;
			
			public const int switchPadding = 2130903298;
			
			public const int switchStyle = 2130903299;
			
			public const int switchTextAppearance = 2130903300;
			
			public const int TabHeader_State_Active = 2130903046;
			
			public const int TabHeader_State_Inactive = 2130903047;
			
			public const int textAllCaps = 2130903301;
			
			public const int textAppearanceLargePopupMenu = 2130903302;
			
			public const int textAppearanceListItem = 2130903303;
			
			public const int textAppearanceListItemSecondary = 2130903304;
			
			public const int textAppearanceListItemSmall = 2130903305;
			
			public const int textAppearancePopupMenuHeader = 2130903306;
			
			public const int textAppearanceSearchResultSubtitle = 2130903307;
			
			public const int textAppearanceSearchResultTitle = 2130903308;
			
			public const int textAppearanceSmallPopupMenu = 2130903309;
			
			public const int textColorAlertDialogListItem = 2130903310;
			
			public const int textColorSearchUrl = 2130903311;
			
			public const int theme = 2130903312;
			
			public const int thickness = 2130903313;
			
			public const int thumbTextPadding = 2130903314;
			
			public const int thumbTint = 2130903315;
			
			public const int thumbTintMode = 2130903316;
			
			public const int tickMark = 2130903317;
			
			public const int tickMarkTint = 2130903318;
			
			public const int tickMarkTintMode = 2130903319;
			
			public const int tint = 2130903320;
			
			public const int tintMode = 2130903321;
			
			public const int title = 2130903322;
			
			public const int titleMargin = 2130903323;
			
			public const int titleMarginBottom = 2130903324;
			
			public const int titleMarginEnd = 2130903325;
			
			public const int titleMargins = 2130903328;
			
			public const int titleMarginStart = 2130903326;
			
			public const int titleMarginTop = 2130903327;
			
			public const int titleTextAppearance = 2130903329;
			
			public const int titleTextColor = 2130903330;
			
			public const int titleTextStyle = 2130903331;
			
			public const int toolbarNavigationButtonStyle = 2130903332;
			
			public const int toolbarStyle = 2130903333;
			
			public const int tooltipForegroundColor = 2130903334;
			
			public const int tooltipFrameBackground = 2130903335;
			
			public const int tooltipText = 2130903336;
			
			public const int touchModeAbove = 2130903337;
			
			public const int touchModeBehind = 2130903338;
			
			public const int track = 2130903339;
			
			public const int trackTint = 2130903340;
			
			public const int trackTintMode = 2130903341;
			
			public const int viewAbove = 2130903342;
			
			public const int viewBehind = 2130903343;
			
			public const int voiceIcon = 2130903344;
			
			public const int windowActionBar = 2130903345;
			
			public const int windowActionBarOverlay = 2130903346;
			
			public const int windowActionModeOverlay = 2130903347;
			
			public const int windowFixedHeightMajor = 2130903348;
			
			public const int windowFixedHeightMinor = 2130903349;
			
			public const int windowFixedWidthMajor = 2130903350;
			
			public const int windowFixedWidthMinor = 2130903351;
			
			public const int windowMinWidthMajor = 2130903352;
			
			public const int windowMinWidthMinor = 2130903353;
			
			public const int windowNoTitle = 2130903354;
			
			static Attribute() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute() {
			}
		}
		
		public class Boolean {
			
			public const int abc_action_bar_embed_tabs = 2130968576;
			
			public const int abc_allow_stacked_button_bar = 2130968577;
			
			public const int abc_config_actionMenuItemAllCaps = 2130968578;
			
			public const int abc_config_closeDialogWhenTouchOutside = 2130968579;
			
			public const int abc_config_showMenuShortcutsWhenKeyboardPresent = 2130968580;
			
			static Boolean() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Boolean() {
			}
		}
		
		public class Color {
			
			public const int abc_background_cache_hint_selector_material_dark = 2131034141;
			
			public const int abc_background_cache_hint_selector_material_light = 2131034142;
			
			public const int abc_btn_colored_borderless_text_material = 2131034143;
			
			public const int abc_btn_colored_text_material = 2131034144;
			
			public const int abc_color_highlight_material = 2131034145;
			
			public const int abc_hint_foreground_material_dark = 2131034146;
			
			public const int abc_hint_foreground_material_light = 2131034147;
			
			public const int abc_input_method_navigation_guard = 2131034148;
			
			public const int abc_primary_text_disable_only_material_dark = 2131034149;
			
			public const int abc_primary_text_disable_only_material_light = 2131034150;
			
			public const int abc_primary_text_material_dark = 2131034151;
			
			public const int abc_primary_text_material_light = 2131034152;
			
			public const int abc_search_url_text = 2131034153;
			
			public const int abc_search_url_text_normal = 2131034154;
			
			public const int abc_search_url_text_pressed = 2131034155;
			
			public const int abc_search_url_text_selected = 2131034156;
			
			public const int abc_secondary_text_material_dark = 2131034157;
			
			public const int abc_secondary_text_material_light = 2131034158;
			
			public const int abc_tint_btn_checkable = 2131034159;
			
			public const int abc_tint_default = 2131034160;
			
			public const int abc_tint_edittext = 2131034161;
			
			public const int abc_tint_seek_thumb = 2131034162;
			
			public const int abc_tint_spinner = 2131034163;
			
			public const int abc_tint_switch_track = 2131034164;
			
			public const int accent_material_dark = 2131034165;
			
			public const int accent_material_light = 2131034166;
			
			public const int AddressBar_TextColor = 2131034167;
			
			public const int AlternateAccent = 2131034112;
			
			public const int ApplicationBar_Background = 2131034113;
			
			public const int ApplicationBar_Foreground = 2131034114;
			
			public const int ApplicationBar_Menu_Background = 2131034115;
			
			public const int ApplicationBar_MinimizeButton_Background = 2131034116;
			
			public const int ApplicationBar_Toolbar_Background = 2131034117;
			
			public const int ApplicationBar_TopContent_Background = 2131034118;
			
			public const int background_floating_material_dark = 2131034168;
			
			public const int background_floating_material_light = 2131034169;
			
			public const int background_material_dark = 2131034170;
			
			public const int background_material_light = 2131034171;
			
			public const int banana = 2131034172;
			
			public const int bell_teal = 2131034173;
			
			public const int bg_screen1 = 2131034174;
			
			public const int bg_screen2 = 2131034175;
			
			public const int bg_screen3 = 2131034176;
			
			public const int bg_screen4 = 2131034177;
			
			public const int bright_foreground_disabled_material_dark = 2131034178;
			
			public const int bright_foreground_disabled_material_light = 2131034179;
			
			public const int bright_foreground_inverse_material_dark = 2131034180;
			
			public const int bright_foreground_inverse_material_light = 2131034181;
			
			public const int bright_foreground_material_dark = 2131034182;
			
			public const int bright_foreground_material_light = 2131034183;
			
			public const int Browser_TabHeader_Background_Active = 2131034119;
			
			public const int Browser_TabHeader_Background_Inactive = 2131034120;
			
			public const int button_material_dark = 2131034184;
			
			public const int button_material_light = 2131034185;
			
			public const int colorAccent = 2131034186;
			
			public const int colorPrimary = 2131034187;
			
			public const int colorPrimaryDark = 2131034188;
			
			public const int DefaultAccent = 2131034121;
			
			public const int DialogBackground = 2131034122;
			
			public const int dim_foreground_disabled_material_dark = 2131034189;
			
			public const int dim_foreground_disabled_material_light = 2131034190;
			
			public const int dim_foreground_material_dark = 2131034191;
			
			public const int dim_foreground_material_light = 2131034192;
			
			public const int dot_dark_screen1 = 2131034193;
			
			public const int dot_dark_screen2 = 2131034194;
			
			public const int dot_dark_screen3 = 2131034195;
			
			public const int dot_dark_screen4 = 2131034196;
			
			public const int dot_light_screen1 = 2131034197;
			
			public const int dot_light_screen2 = 2131034198;
			
			public const int dot_light_screen3 = 2131034199;
			
			public const int dot_light_screen4 = 2131034200;
			
			public const int error_color_material = 2131034201;
			
			public const int Foreground = 2131034123;
			
			public const int ForegroundDisabled = 2131034124;
			
			public const int foreground_material_dark = 2131034202;
			
			public const int foreground_material_light = 2131034203;
			
			public const int green = 2131034204;
			
			public const int greenDark = 2131034205;
			
			public const int GroupHeader_Background = 2131034125;
			
			public const int highlighted_text_material_dark = 2131034206;
			
			public const int highlighted_text_material_light = 2131034207;
			
			public const int Hub_Background = 2131034126;
			
			public const int Hub_TabHeader_Active_Text = 2131034127;
			
			public const int Hub_TabHeader_Background_Active = 2131034128;
			
			public const int Hub_TabHeader_Background_Inactive = 2131034129;
			
			public const int Hub_TabHeader_Inactive_Text = 2131034130;
			
			public const int KeypadButton_BackgroundColorSelector = 2131034208;
			
			public const int Launchpad_Background = 2131034131;
			
			public const int material_blue_grey_800 = 2131034209;
			
			public const int material_blue_grey_900 = 2131034210;
			
			public const int material_blue_grey_950 = 2131034211;
			
			public const int material_deep_teal_200 = 2131034212;
			
			public const int material_deep_teal_500 = 2131034213;
			
			public const int material_grey_100 = 2131034214;
			
			public const int material_grey_300 = 2131034215;
			
			public const int material_grey_50 = 2131034216;
			
			public const int material_grey_600 = 2131034217;
			
			public const int material_grey_800 = 2131034218;
			
			public const int material_grey_850 = 2131034219;
			
			public const int material_grey_900 = 2131034220;
			
			public const int notification_action_color_filter = 2131034221;
			
			public const int notification_icon_bg_color = 2131034222;
			
			public const int notification_material_background_media_default_color = 2131034223;
			
			public const int primary_dark_material_dark = 2131034224;
			
			public const int primary_dark_material_light = 2131034225;
			
			public const int primary_material_dark = 2131034226;
			
			public const int primary_material_light = 2131034227;
			
			public const int primary_text_default_material_dark = 2131034228;
			
			public const int primary_text_default_material_light = 2131034229;
			
			public const int primary_text_disabled_material_dark = 2131034230;
			
			public const int primary_text_disabled_material_light = 2131034231;
			
			public const int ProgressBar_Circular_Center = 2131034132;
			
			public const int ProgressBar_Circular_End = 2131034133;
			
			public const int ProgressBar_Circular_Start = 2131034134;
			
			public const int psts_background_tab_pressed = 2131034232;
			
			public const int ripple_material_dark = 2131034233;
			
			public const int ripple_material_light = 2131034234;
			
			public const int RoundButtonWithEmphasis_BackgroundColorSelector = 2131034235;
			
			public const int ScrollbarThumb = 2131034135;
			
			public const int ScrollbarThumbBright = 2131034136;
			
			public const int secondary_text_default_material_dark = 2131034236;
			
			public const int secondary_text_default_material_light = 2131034237;
			
			public const int secondary_text_disabled_material_dark = 2131034238;
			
			public const int secondary_text_disabled_material_light = 2131034239;
			
			public const int SplashScreenBackground = 2131034137;
			
			public const int SubtleForeground = 2131034138;
			
			public const int switch_thumb_disabled_material_dark = 2131034240;
			
			public const int switch_thumb_disabled_material_light = 2131034241;
			
			public const int switch_thumb_material_dark = 2131034242;
			
			public const int switch_thumb_material_light = 2131034243;
			
			public const int switch_thumb_normal_material_dark = 2131034244;
			
			public const int switch_thumb_normal_material_light = 2131034245;
			
			public const int tooltip_background_dark = 2131034246;
			
			public const int tooltip_background_light = 2131034247;
			
			public const int transluscent_background = 2131034248;
			
			public const int WindowBackground = 2131034139;
			
			public const int WindowBackgroundLight = 2131034140;
			
			static Color() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Color() {
			}
		}
	}
}
#pragma warning restore 1591
