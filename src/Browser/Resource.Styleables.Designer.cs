#pragma warning disable 1591

namespace Lanrabex.Browser {
	
	
	public partial class Resource {
		
		public partial class Styleable {
			/// <summary>
			/// Attributes that can be used with a ActionBar.
			/// </summary>
			public static int[] ActionBar = new int[] {
					2130903098,
					2130903100,
					2130903101,
					2130903144,
					2130903145,
					2130903146,
					2130903147,
					2130903148,
					2130903149,
					2130903151,
					2130903155,
					2130903156,
					2130903167,
					2130903188,
					2130903189,
					2130903190,
					2130903191,
					2130903192,
					2130903197,
					2130903200,
					2130903215,
					2130903224,
					2130903235,
					2130903238,
					2130903239,
					2130903292,
					2130903295,
					2130903322,
					2130903331};

			/// <summary>
			/// Attributes that can be used with a ActionBarLayout.
			/// </summary>
			public static int[] ActionBarLayout = new int[] {
					16842931};

			/// <summary>
			/// Attributes that can be used with a ActionMenuItemView.
			/// </summary>
			public static int[] ActionMenuItemView = new int[] {
					16843071};

			/// <summary>
			/// Attributes that can be used with a ActionMenuView.
			/// </summary>
			public static int[] ActionMenuView = new int[] {
					-1};

			/// <summary>
			/// Attributes that can be used with a ActionMode.
			/// </summary>
			public static int[] ActionMode = new int[] {
					2130903098,
					2130903100,
					2130903128,
					2130903188,
					2130903295,
					2130903331};

			/// <summary>
			/// Attributes that can be used with a ActivityChooserView.
			/// </summary>
			public static int[] ActivityChooserView = new int[] {
					2130903168,
					2130903198};

			/// <summary>
			/// Attributes that can be used with a AlertDialog.
			/// </summary>
			public static int[] AlertDialog = new int[] {
					16842994,
					2130903117,
					2130903206,
					2130903207,
					2130903220,
					2130903277,
					2130903278};

			/// <summary>
			/// Attributes that can be used with a AppCompatImageView.
			/// </summary>
			public static int[] AppCompatImageView = new int[] {
					16843033,
					2130903285,
					2130903320,
					2130903321};

			/// <summary>
			/// Attributes that can be used with a AppCompatSeekBar.
			/// </summary>
			public static int[] AppCompatSeekBar = new int[] {
					16843074,
					2130903317,
					2130903318,
					2130903319};

			/// <summary>
			/// Attributes that can be used with a AppCompatTextHelper.
			/// </summary>
			public static int[] AppCompatTextHelper = new int[] {
					16842804,
					16843117,
					16843118,
					16843119,
					16843120,
					16843666,
					16843667};

			/// <summary>
			/// Attributes that can be used with a AppCompatTextView.
			/// </summary>
			public static int[] AppCompatTextView = new int[] {
					16842804,
					2130903093,
					2130903094,
					2130903095,
					2130903096,
					2130903097,
					2130903177,
					2130903301};

			/// <summary>
			/// Attributes that can be used with a AppCompatTheme.
			/// </summary>
			public static int[] AppCompatTheme = new int[] {
					16842839,
					16842926,
					2130903048,
					2130903049,
					2130903050,
					2130903051,
					2130903052,
					2130903053,
					2130903054,
					2130903055,
					2130903056,
					2130903057,
					2130903058,
					2130903059,
					2130903060,
					2130903062,
					2130903063,
					2130903064,
					2130903065,
					2130903066,
					2130903067,
					2130903068,
					2130903069,
					2130903070,
					2130903071,
					2130903072,
					2130903073,
					2130903074,
					2130903075,
					2130903076,
					2130903077,
					2130903078,
					2130903081,
					2130903082,
					2130903083,
					2130903084,
					2130903085,
					2130903092,
					2130903110,
					2130903111,
					2130903112,
					2130903113,
					2130903114,
					2130903115,
					2130903118,
					2130903119,
					2130903125,
					2130903126,
					2130903132,
					2130903133,
					2130903134,
					2130903135,
					2130903136,
					2130903137,
					2130903138,
					2130903139,
					2130903140,
					2130903141,
					2130903150,
					2130903153,
					2130903154,
					2130903157,
					2130903159,
					2130903162,
					2130903163,
					2130903164,
					2130903165,
					2130903166,
					2130903190,
					2130903196,
					2130903204,
					2130903205,
					2130903208,
					2130903209,
					2130903210,
					2130903211,
					2130903212,
					2130903213,
					2130903214,
					2130903231,
					2130903232,
					2130903233,
					2130903234,
					2130903236,
					2130903259,
					2130903260,
					2130903261,
					2130903262,
					2130903266,
					2130903267,
					2130903268,
					2130903269,
					2130903282,
					2130903283,
					2130903299,
					2130903302,
					2130903303,
					2130903304,
					2130903305,
					2130903306,
					2130903307,
					2130903308,
					2130903309,
					2130903310,
					2130903311,
					2130903332,
					2130903333,
					2130903334,
					2130903335,
					2130903345,
					2130903346,
					2130903347,
					2130903348,
					2130903349,
					2130903350,
					2130903351,
					2130903352,
					2130903353,
					2130903354};

			/// <summary>
			/// Attributes that can be used with a ApplicationBar.
			/// </summary>
			public static int[] ApplicationBar = new int[] {
					2130903044,
					2130903045};

			/// <summary>
			/// Attributes that can be used with a BindingExpression.
			/// </summary>
			public static int[] BindingExpression = new int[] {
					2130903040};

			/// <summary>
			/// Attributes that can be used with a ButtonBarLayout.
			/// </summary>
			public static int[] ButtonBarLayout = new int[] {
					2130903086};

			/// <summary>
			/// Attributes that can be used with a ColorPickerPreference.
			/// </summary>
			public static int[] ColorPickerPreference = new int[] {
					2130903122,
					2130903123,
					2130903124};

			/// <summary>
			/// Attributes that can be used with a ColorStateListItem.
			/// </summary>
			public static int[] ColorStateListItem = new int[] {
					16843173,
					16843551,
					2130903087};

			/// <summary>
			/// Attributes that can be used with a CompoundButton.
			/// </summary>
			public static int[] CompoundButton = new int[] {
					16843015,
					2130903120,
					2130903121};

			/// <summary>
			/// Attributes that can be used with a DigitReceivedIndicator.
			/// </summary>
			public static int[] DigitReceivedIndicator = new int[] {
					2130903041,
					2130903042};

			/// <summary>
			/// Attributes that can be used with a DrawerArrowToggle.
			/// </summary>
			public static int[] DrawerArrowToggle = new int[] {
					2130903090,
					2130903091,
					2130903104,
					2130903131,
					2130903160,
					2130903186,
					2130903281,
					2130903313};

			/// <summary>
			/// Attributes that can be used with a DropDownMenu.
			/// </summary>
			public static int[] DropDownMenu = new int[] {
					2130903043};

			/// <summary>
			/// Attributes that can be used with a FaviconView.
			/// </summary>
			public static int[] FaviconView = new int[] {
					2130903089};

			/// <summary>
			/// Attributes that can be used with a FontFamily.
			/// </summary>
			public static int[] FontFamily = new int[] {
					2130903178,
					2130903179,
					2130903180,
					2130903181,
					2130903182,
					2130903183};

			/// <summary>
			/// Attributes that can be used with a FontFamilyFont.
			/// </summary>
			public static int[] FontFamilyFont = new int[] {
					16844082,
					16844083,
					16844095,
					2130903176,
					2130903184,
					2130903185};

			/// <summary>
			/// Attributes that can be used with a LinearLayoutCompat.
			/// </summary>
			public static int[] LinearLayoutCompat = new int[] {
					16842927,
					16842948,
					16843046,
					16843047,
					16843048,
					2130903156,
					2130903158,
					2130903218,
					2130903275};

			/// <summary>
			/// Attributes that can be used with a LinearLayoutCompat_Layout.
			/// </summary>
			public static int[] LinearLayoutCompat_Layout = new int[] {
					16842931,
					16842996,
					16842997,
					16843137};

			/// <summary>
			/// Attributes that can be used with a ListPopupWindow.
			/// </summary>
			public static int[] ListPopupWindow = new int[] {
					16843436,
					16843437};

			/// <summary>
			/// Attributes that can be used with a MenuGroup.
			/// </summary>
			public static int[] MenuGroup = new int[] {
					16842766,
					16842960,
					16843156,
					16843230,
					16843231,
					16843232};

			/// <summary>
			/// Attributes that can be used with a MenuItem.
			/// </summary>
			public static int[] MenuItem = new int[] {
					16842754,
					16842766,
					16842960,
					16843014,
					16843156,
					16843230,
					16843231,
					16843233,
					16843234,
					16843235,
					16843236,
					16843237,
					16843375,
					2130903061,
					2130903079,
					2130903080,
					2130903088,
					2130903143,
					2130903193,
					2130903194,
					2130903225,
					2130903274,
					2130903336};

			/// <summary>
			/// Attributes that can be used with a MenuView.
			/// </summary>
			public static int[] MenuView = new int[] {
					16842926,
					16843052,
					16843053,
					16843054,
					16843055,
					16843056,
					16843057,
					2130903237,
					2130903290};

			/// <summary>
			/// Attributes that can be used with a passcodekey.
			/// </summary>
			public static int[] passcodekey = new int[] {
					2130903201};

			/// <summary>
			/// Attributes that can be used with a PopupWindow.
			/// </summary>
			public static int[] PopupWindow = new int[] {
					16843126,
					16843465,
					2130903226};

			/// <summary>
			/// Attributes that can be used with a PopupWindowBackgroundState.
			/// </summary>
			public static int[] PopupWindowBackgroundState = new int[] {
					2130903288};

			/// <summary>
			/// Attributes that can be used with a RecycleListView.
			/// </summary>
			public static int[] RecycleListView = new int[] {
					2130903227,
					2130903230};

			/// <summary>
			/// Attributes that can be used with a RecyclerView.
			/// </summary>
			public static int[] RecyclerView = new int[] {
					16842948,
					16842993,
					2130903171,
					2130903172,
					2130903173,
					2130903174,
					2130903175,
					2130903203,
					2130903263,
					2130903279,
					2130903286};

			/// <summary>
			/// Attributes that can be used with a SearchView.
			/// </summary>
			public static int[] SearchView = new int[] {
					16842970,
					16843039,
					16843296,
					16843364,
					2130903127,
					2130903142,
					2130903152,
					2130903187,
					2130903195,
					2130903202,
					2130903257,
					2130903258,
					2130903264,
					2130903265,
					2130903291,
					2130903296,
					2130903344};

			/// <summary>
			/// Attributes that can be used with a SlidingMenu.
			/// </summary>
			public static int[] SlidingMenu = new int[] {
					2130903105,
					2130903106,
					2130903107,
					2130903169,
					2130903170,
					2130903219,
					2130903270,
					2130903271,
					2130903272,
					2130903273,
					2130903337,
					2130903338,
					2130903342,
					2130903343};

			/// <summary>
			/// Attributes that can be used with a Spinner.
			/// </summary>
			public static int[] Spinner = new int[] {
					16842930,
					16843126,
					16843131,
					16843362,
					2130903235};

			/// <summary>
			/// Attributes that can be used with a SwitchCompat.
			/// </summary>
			public static int[] SwitchCompat = new int[] {
					16843044,
					16843045,
					16843074,
					2130903276,
					2130903284,
					2130903297,
					2130903298,
					2130903300,
					2130903314,
					2130903315,
					2130903316,
					2130903339,
					2130903340,
					2130903341};

			/// <summary>
			/// Attributes that can be used with a TabHeader.
			/// </summary>
			public static int[] TabHeader = new int[] {
					2130903046,
					2130903047};

			/// <summary>
			/// Attributes that can be used with a TabStrip.
			/// </summary>
			public static int[] TabStrip = new int[] {
					2130903240,
					2130903241,
					2130903242,
					2130903243,
					2130903244,
					2130903245,
					2130903246,
					2130903247,
					2130903248,
					2130903249,
					2130903250,
					2130903251,
					2130903252,
					2130903253,
					2130903254,
					2130903255,
					2130903256};

			/// <summary>
			/// Attributes that can be used with a TextAppearance.
			/// </summary>
			public static int[] TextAppearance = new int[] {
					16842901,
					16842902,
					16842903,
					16842904,
					16842906,
					16842907,
					16843105,
					16843106,
					16843107,
					16843108,
					16843692,
					2130903177,
					2130903301};

			/// <summary>
			/// Attributes that can be used with a Toolbar.
			/// </summary>
			public static int[] Toolbar = new int[] {
					16842927,
					16843072,
					2130903116,
					2130903129,
					2130903130,
					2130903144,
					2130903145,
					2130903146,
					2130903147,
					2130903148,
					2130903149,
					2130903215,
					2130903216,
					2130903217,
					2130903222,
					2130903223,
					2130903235,
					2130903292,
					2130903293,
					2130903294,
					2130903322,
					2130903323,
					2130903324,
					2130903325,
					2130903326,
					2130903327,
					2130903328,
					2130903329,
					2130903330};

			/// <summary>
			/// Attributes that can be used with a View.
			/// </summary>
			public static int[] View = new int[] {
					16842752,
					16842970,
					2130903228,
					2130903229,
					2130903312};

			/// <summary>
			/// Attributes that can be used with a ViewBackgroundHelper.
			/// </summary>
			public static int[] ViewBackgroundHelper = new int[] {
					16842964,
					2130903102,
					2130903103};

			/// <summary>
			/// Attributes that can be used with a ViewStubCompat.
			/// </summary>
			public static int[] ViewStubCompat = new int[] {
					16842960,
					16842994,
					16842995};

			/// <summary>
			/// Attributes that can be used with a VUMeter.
			/// </summary>
			public static int[] VUMeter = new int[] {
					2130903099,
					2130903108,
					2130903109,
					2130903280,
					2130903287,
					2130903289};
			
			static Styleable()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Styleable()
			{
			}
		}
		
		public partial class Xml {
			
			// aapt resource value: 0x7F100000
			public const int com_android_billingclient_phenotype = 2131755008;
			
			// aapt resource value: 0x7F100001
			public const int device_admin = 2131755009;
			
			// aapt resource value: 0x7F100002
			public const int network_security_config = 2131755010;
			
			static Xml() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Xml() {
			}
		}
	}
}
#pragma warning restore 1591
