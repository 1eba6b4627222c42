/*
 * Holds the browser's theme: base colors, tab shape, theme types and the hub background image, all
 * as observable properties that raise change notifications through Set. Setters of the user-chosen
 * values raise a NonDefault flag only when the value actually changes, and the color setters that
 * feed derived colors also rerun RefreshCalculatedColors. The constructor registers the new object
 * as the static instance and fills the derived colors at once. Palette lists are created on first
 * read and then reused. The static parsers turn "#AARRGGBB" text and comma-separated radii into
 * values for the XML loading path.
 */
namespace Lanrabex.Browser.Theming
{
    using System;
	using System.Collections.Generic;
    using System.IO.IsolatedStorage;
	using System.Windows.Input;
	using Android.Content;
	using Android.Content.Res;
	using Android.Graphics;
	using Android.Graphics.Drawables;
	using Android.Util;
	using Calcium;
	using Calcium.ComponentModel;
	using Calcium.IO;
	using Calcium.Logging;
	using Calcium.Reflection;
    using Lanrabex.Storage;
    using Lanrabex.UI;
    using Lanrabex.UI.Xaml;
	using System.Xml.Linq;
	using System.Reflection;

	using Browser.Windows;
	using UI;
	using Views;

    [System.Reflection.Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public partial class Theme : ObservableBase, IXmlConvertible
	{
		/// <summary>
		/// Both tile backgrounds share the same semi-transparent white; Glass uses the dark one.
		/// </summary>
		static readonly Color tileBackgroundLightThemeColor = new Color(255, 255, 255, 70);
		/// <summary>
		/// Same value as the light variant.
		/// </summary>
		static readonly Color tileBackgroundDarkThemeColor = new Color(255, 255, 255, 70);
		/// <summary>
		/// URLs starting with this prefix name files in the app's isolated storage;
		/// CreateViewBackground strips it to get the file path.
		/// </summary>
		static readonly string isoStorePrefix = WellKnownUrls.IsolatedStorageScheme;

		/// <summary>
		/// Compared against the app bar color by AppBarTransparentBackgroundColor.
		/// </summary>
		static readonly Color appDefaultColor = Color.Argb(255, 51, 147, 208);
        static readonly Color appBarDefaultTransparentColor = Color.Argb(255, 0, 53, 113);
        static readonly Color appDefaultForegroundColor = Color.White;

        /// <summary>
        /// Shared tolerance passed to ColorUtility.ColorsSimilar by the accent, button and
        /// safe-accent calculations; raising it swaps the accent out more often.
        /// </summary>
        const int colorSimilarityTolerance = 70;

        /// <summary>
        /// Sentinel URL meaning no custom image; CreateViewBackground shows the bundled resource
        /// image for it, and ClearHubBackgroundImageUrl resets to it.
        /// </summary>
        public static readonly string DefaultHubBackgroundImageUrl = "/Views/Dashboard/Images/PivotBackground.jpg";
        /// <summary>
        /// All four radii zero; a radius equal to this is treated as unset both when loading and
        /// when saving.
        /// </summary>
        public static readonly CornerRadius BrowserTabDefaultCornerRadius = new CornerRadius(0, 0, 0, 0);

        /// <summary>
        /// Readonly instances, so the light/dark variants picked in the refresh methods are always
        /// these same objects.
        /// </summary>
        readonly ThemeColor lightThemeCollisionAccentColor = new ThemeColor("lightThemeCollisionAccentColor", Color.Gray, null, ColorSource.SpecifiedColor);
		readonly ThemeColor lightThemeCollisionForegroundColor = new ThemeColor("Light Grey", ColorUtility.ToColor("#BBBBBB"), null, ColorSource.SpecifiedColor);
		readonly ThemeColor lightThemeSubtleForegroundColor = new ThemeColor("lightThemeSubtleForegroundColor", ColorUtility.ToColor("#888888"), null, ColorSource.SpecifiedColor);
		readonly ThemeColor darkThemeSubtleForegroundColor = new ThemeColor("darkThemeSubtleForegroundColor", ColorUtility.ToColor("#BBFFFFFF"), null, ColorSource.SpecifiedColor);
		readonly ThemeColor lightThemeForegroundDisabledColor = new ThemeColor("lightThemeForegroundDisabledColor", ColorUtility.ToColor("#AAAAAA"), null, ColorSource.SpecifiedColor);
		readonly ThemeColor darkThemeForegroundDisabledColor = new ThemeColor("darkThemeForegroundDisabledColor", ColorUtility.ToColor("#BBAAAAAA"), null, ColorSource.SpecifiedColor);
		/// <summary>
		/// Refers to shared KnownColors instances rather than creating new ThemeColor objects.
		/// </summary>
		readonly ThemeColor lightThemeForegroundColor = KnownColors.GrayConcrete;
		readonly ThemeColor darkThemeForegroundColor = KnownColors.White;
		readonly ThemeColor lightThemeBackgroundChromeColor = new ThemeColor("lightBackgroundChromeColor", ColorUtility.ToColor("#a5a5a5"), null, ColorSource.SpecifiedColor);
		readonly ThemeColor darkThemeBackgroundChromeColor = KnownColors.Black;
		readonly ThemeColor statusBarColorWhenTabsBlack = KnownColors.BlackAlmost;

		/// <summary>
		/// Derived colors have no initializer and are null until RefreshCalculatedColors fills
		/// them, which the constructor does.
		/// </summary>
		ThemeColor subtleForegroundColor;
        ThemeColor backgroundColor;
        /// <summary>
        /// Base colors start at these defaults, with their NonDefault flags false, until a setter
        /// or FromXElement replaces them.
        /// </summary>
        ThemeColor appBarForegroundColor = KnownColors.White;
        bool appBarForegroundColorNonDefault;
        ThemeColor appBarSubtleForegroundColor;
        ThemeColor appBarForegroundDisabledColor;
        ThemeColor tabAccentColor;
        ThemeColor appBarAccentColor;
        ThemeColor backgroundChromeColor;
        ThemeColor systemTrayColor;
        ThemeColor secondaryFillColor;
        ThemeColor tileFillColor;
        ThemeColor overlayForegroundColor;
        ThemeColor buttonForegroundColor;
        ThemeColor buttonFillColor;
        ThemeColor safeAccentColor;
        ThemeColor appBarBackgroundColor = KnownColors.Black;
        ThemeColor foregroundColor = KnownColors.White;
        ThemeColor browserTabFillColor = KnownColors.Black;
        ThemeColor browserTabForegroundColor = KnownColors.White;
        CornerRadius browserTabCornerRadius = BrowserTabDefaultCornerRadius;
        ThemeColor accentColor = KnownColors.AppDefaultColor;
        Drawable viewBackground;
        ThemeType themeType;

        /// <summary>
        /// Only these two ThemeType values are offered as choices.
        /// </summary>
        public IList<ThemeType> ThemeTypes { get; } = EnumToListConverter.CreateEnumValueList(new[] { ThemeType.LightAndTransparent, ThemeType.Industrial });
        readonly ErrorHandlingCommand clearHubBackgroundImageUrlCommand;
        /// <summary>
        /// Written into the ClassVersion element by ToXElement and exposed through ClassVersion.
        /// </summary>
        const int classVersion = 1;
        /// <summary>
        /// Starts at the default, so the bundled image is shown until a URL is set or loaded.
        /// </summary>
        string backgroundImageUrl = DefaultHubBackgroundImageUrl;
        /// <summary>
        /// Filled only by FromXElement and read by CreateViewBackground to restore a missing local
        /// image file.
        /// </summary>
        string backgroundImageBase64;
        ColorDrawable mainViewDropDownMenuActiveTabBackground = new ColorDrawable(new Color(68, 68, 68));
        ColorDrawable mainView_DropDownMenu_InactiveTab_Background = new ColorDrawable(new Color(51, 51, 51));

        /// <summary>
        /// One converter per theme loads both URLs and base64 data for the background.
        /// </summary>
        readonly UrlToImageConverter urlToImageConverter = new UrlToImageConverter();
        /// <summary>
        /// Refers to whichever Theme was constructed last.
        /// </summary>
        static Theme instance;

        /// <summary>
        /// Fixed color returned by SslLockColor; it has no setter and is not saved.
        /// </summary>
        readonly Color sllLockColor = new Color(149, 192, 120);

		/// <summary>
		/// Constructing a Theme replaces the static instance. Derived colors are filled in here so
		/// no derived property is null after construction.
		/// </summary>
		public Theme()
			: base(true)
		{
			// Assigned first, so the static instance refers to this object even before setup
			// finishes.
			instance = this;
            var clearHubBackgroundImageUrlErrorMessage = "Clear Hub Background Image URL";
            // The command calls ClearHubBackgroundImageUrl, with the message string passed to
            // ErrorHandlingCommand along with it.
            this.clearHubBackgroundImageUrlCommand = new ErrorHandlingCommand(clearHubBackgroundImageUrlErrorMessage, ClearHubBackgroundImageUrl);

            // Without this, the derived color properties would read null until some base color
            // changed.
            this.RefreshCalculatedColors();
        }

		public ICommand ClearHubBackgroundImageUrlCommand
		{
			get { return this.clearHubBackgroundImageUrlCommand; }
		}

        void ClearHubBackgroundImageUrl(object arg)
        {
            // Goes through the setter, so a real change sets the flag and reloads the bundled
            // image; if the URL is already the default, nothing happens.
            this.BackgroundImageUrl = DefaultHubBackgroundImageUrl;
        }

		/// <summary>
		/// Returns the compile-time constant, so it is the same for every Theme.
		/// </summary>
		public int ClassVersion
		{
			get { return classVersion; }
		}

        /// <summary>
        /// Derived color properties only call Set and have no NonDefault flag, so ToXElement never
        /// writes them.
        /// </summary>
        public ThemeColor SubtleForegroundColor
        {
            get { return this.subtleForegroundColor; }
            set { Set(ref this.subtleForegroundColor, value); }
        }

        public ThemeColor BackgroundColor
        {
            get { return this.backgroundColor; }
            set { Set(ref this.backgroundColor, value); }
        }

        public ThemeColor AppBarForegroundColor
        {
            get { return this.appBarForegroundColor; }
            set { Set(ref this.appBarForegroundColor, value); }
        }

        public ThemeColor AppBarSubtleForegroundColor
        {
            get { return this.appBarSubtleForegroundColor; }
            set { Set(ref this.appBarSubtleForegroundColor, value); }
        }

        public ThemeColor AppBarForegroundDisabledColor
        {
            get { return this.appBarForegroundDisabledColor; }
            set { Set(ref this.appBarForegroundDisabledColor, value); }
        }

        public ThemeColor TabAccentColor
        {
            get { return this.tabAccentColor; }
            set { Set(ref this.tabAccentColor, value); }
        }

        public ThemeColor AppBarAccentColor
        {
            get { return this.appBarAccentColor; }
            set { Set(ref this.appBarAccentColor, value); }
        }

        public ThemeColor BackgroundChromeColor
        {
            get { return this.backgroundChromeColor; }
            set { Set(ref this.backgroundChromeColor, value); }
        }

        public ThemeColor SystemTrayColor
        {
            get { return this.systemTrayColor; }
            set { Set(ref this.systemTrayColor, value); }
        }

        /// <summary>
        /// Private setter, so only code inside Theme assigns these derived colors.
        /// </summary>
        public ThemeColor SecondaryFillColor
        {
            get { return this.secondaryFillColor; }
            private set { Set(ref this.secondaryFillColor, value); }
        }

        public ThemeColor TileFillColor
        {
            get { return this.tileFillColor; }
            private set { Set(ref this.tileFillColor, value); }
        }

        public ThemeColor OverlayForegroundColor
        {
            get { return this.overlayForegroundColor; }
            private set { Set(ref this.overlayForegroundColor, value); }
        }

        public ThemeColor ButtonForegroundColor
        {
            get { return this.buttonForegroundColor; }
            set { Set(ref this.buttonForegroundColor, value); }
        }

        public ThemeColor ButtonFillColor
        {
            get { return this.buttonFillColor; }
            set { Set(ref this.buttonFillColor, value); }
        }

        public ThemeColor SafeAccentColor
        {
            get { return this.safeAccentColor; }
            set { Set(ref this.safeAccentColor, value); }
        }

		/// <summary>
		/// Each *NonDefault flag marks a value the user has set, and ToXElement writes only flagged
		/// values; a value that never changed keeps its default and is left out of the XML.
		/// </summary>
		bool appBarBackgroundColorNonDefault;
		public ThemeColor AppBarBackgroundColor
		{
			get { return this.appBarBackgroundColor; }
			set
			{
				var result = Set(ref this.appBarBackgroundColor, value);

				// Set reports Assigned only when the value actually changed, so reassigning the
				// same color neither flags it nor triggers a refresh.
				if (result == AssignmentResult.Assigned)
				{
					this.appBarBackgroundColorNonDefault = true;
					this.RefreshCalculatedColors();
				}
			}
		}

        /// <summary>
        /// Both branches return AppBarBackgroundColor's color.
        /// </summary>
        public Color AppBarTransparentBackgroundColor
        {
            get
            {
                // Compares the underlying Color values, not the ThemeColor objects.
                if (this.AppBarBackgroundColor.Color.Equals(appDefaultColor))
                {
                    return appDefaultColor;
                }
                else
                {
                    return this.AppBarBackgroundColor.Color;
                }
            }
        }

		/// <summary>
		/// Flag for ForegroundColor; ToXElement also requires the value to be non-null before
		/// writing it.
		/// </summary>
		bool foregroundColorNonDefault;
		public ThemeColor ForegroundColor
		{
			get
			{
				return this.foregroundColor;
			}
			set
			{
				var result = this.Set(ref this.foregroundColor, value);

				if (result == AssignmentResult.Assigned)
				{
					this.foregroundColorNonDefault = true;
					this.RefreshCalculatedColors();
				}
			}
		}

		bool browserTabFillColorNonDefault;
		public ThemeColor BrowserTabFillColor
		{
			get { return this.browserTabFillColor; }
			set
			{
				var result = Set(ref this.browserTabFillColor, value);

				if (result == AssignmentResult.Assigned)
				{
					this.browserTabFillColorNonDefault = true;
					this.RefreshCalculatedColors();
				}
			}
		}

		bool browserTabForegroundColorNonDefault;
		/// <summary>
		/// Tab foreground and corner radius have no derived colors, so no refresh is triggered.
		/// </summary>
		public ThemeColor BrowserTabForegroundColor
		{
			get { return this.browserTabForegroundColor; }
			set
			{
				var result = Set(ref this.browserTabForegroundColor, value);

				if (result == AssignmentResult.Assigned)
				{
					this.browserTabForegroundColorNonDefault = true;
				}
			}
		}

		bool browserTabCornerRadiusNonDefault;
		public CornerRadius BrowserTabCornerRadius
		{
			get { return this.browserTabCornerRadius; }
			set
			{
				var result = Set(ref this.browserTabCornerRadius, value);

				if (result == AssignmentResult.Assigned)
				{
					this.browserTabCornerRadiusNonDefault = true;
				}
			}
		}

        /// <summary>
        /// Built on first read and kept, so every later read returns the same list object.
        /// </summary>
        List<ThemeColor> browserTabBackgroundColors;
		public IEnumerable<ThemeColor> BrowserTabBackgroundColors
		{
			get
			{
				if (this.browserTabBackgroundColors == null)
				{
                    this.browserTabBackgroundColors = new List<ThemeColor>() 
                    {
                        KnownColors.White,
                        KnownColors.Gray,
                        KnownColors.BlueGrey,
                        KnownColors.DarkGray,
                        KnownColors.DarkChrome,
                        KnownColors.Black,
                        KnownColors.Brown,
                        KnownColors.Red,
                        KnownColors.Red700,
                        KnownColors.Pink,
                        KnownColors.Magenta,
                        KnownColors.Purple,
                        KnownColors.DeepPurple,
                        KnownColors.Indigo,
                        KnownColors.BlueOcean,
                        KnownColors.Blue,
                        KnownColors.LightBlue,
                        KnownColors.Cyan,
                        KnownColors.Teal,
                        KnownColors.Green,
                        KnownColors.LightGreen,
                        KnownColors.Lime,
                        KnownColors.Yellow,
                        KnownColors.Amber,
                        KnownColors.Orange,
                        KnownColors.DeepOrange
                    };
				}

				return this.browserTabBackgroundColors;
			}
		}

		bool accentColorNonDefault;
		public ThemeColor AccentColor
		{
			get { return this.accentColor; }
			set
			{
				var result = Set(ref this.accentColor, value);

				if (result == AssignmentResult.Assigned)
				{
					this.accentColorNonDefault = true;
					this.RefreshCalculatedColors();
				}
			}
		}

		/// <summary>
		/// Reads the platform colorAccent attribute from the resolved Context, falling back to 0 if
		/// it is missing. The typed array is recycled because Android pools these arrays.
		/// </summary>
		static Color GetBuiltInAccentColor()
		{
			var context = Dependency.Resolve<Context>();
			var typedValue = new TypedValue();
			// A single-attribute array, so index 0 in the GetColor call below is ColorAccent.
			var arr = context.ObtainStyledAttributes(typedValue.Data, new int[] { Android.Resource.Attribute.ColorAccent });
			var result = arr.GetColor(0, 0);

			arr.Recycle();
			return result;
		}

		public bool IsSameColorAsBuiltInAccent(Color color)
		{
			// Compares the full ARGB value, so a color that differs only in alpha does not match.
			return GetBuiltInAccentColor().Equals(color);
		}

        List<ThemeColor> accentColors = null;
        /// <summary>
        /// Accent choices: the same kind of list as the tab colors but with White last and without
        /// Black, Gray, BlueGrey, DarkChrome or Brown.
        /// </summary>
        public IEnumerable<ThemeColor> AccentColors
        {
            get
            {
                if (this.accentColors == null)
                {
                    this.accentColors = new List<ThemeColor>()
                    {
                        KnownColors.DarkGray,
                        KnownColors.Red,
                        KnownColors.Red700,
                        KnownColors.Pink,
                        KnownColors.Magenta,
                        KnownColors.Purple,
                        KnownColors.DeepPurple,
                        KnownColors.Indigo,
                        KnownColors.BlueOcean,
                        KnownColors.Blue,
                        KnownColors.LightBlue,
                        KnownColors.Cyan,
                        KnownColors.Teal,
                        KnownColors.Green,
                        KnownColors.LightGreen,
                        KnownColors.Lime,
                        KnownColors.Yellow,
                        KnownColors.Amber,
                        KnownColors.Orange,
                        KnownColors.DeepOrange,
                        KnownColors.White
                    };
                }

                return this.accentColors;
            }
        }

        List<ThemeColor> tileColors = null;
        /// <summary>
        /// Tile choices begin with Glass, which the tile background notes pair with the dark tile
        /// color.
        /// </summary>
        public IEnumerable<ThemeColor> TileColors
        {
            get
            {
                if (this.tileColors == null)
                {
                    this.tileColors = new List<ThemeColor>()
                    {
                        KnownColors.Glass,
                        KnownColors.DarkGray,
                        KnownColors.DarkChrome,
                        KnownColors.Purple,
                        KnownColors.Magenta,
                        KnownColors.Teal,
                        KnownColors.Lime,
                        KnownColors.Brown,
                        KnownColors.Pink,
                        KnownColors.Orange,
                        KnownColors.BlueOcean,
                        KnownColors.Blue,
                        KnownColors.Red,
                        KnownColors.Red700,
                        KnownColors.Green,
                        KnownColors.Gray
                    };
                }

                return this.tileColors;
            }
        }

        /// <summary>
        /// Expects four comma-separated numbers, e.g. "4, 4, 0, 0" gives (4,4,0,0). Fractions are
        /// truncated toward zero, and fewer than four parts throws.
        /// </summary>
        static CornerRadius ConvertStringToCornerRadius(string resultValue)
        {
            // Parts beyond the fourth are ignored; whitespace around each number is trimmed before
            // parsing.
            var splitValue = resultValue.Split(',');
            var topLeft = double.Parse(splitValue[0].Trim());
            var topRight = double.Parse(splitValue[1].Trim());
            var bottomRight = double.Parse(splitValue[2].Trim());
            var bottomLeft = double.Parse(splitValue[3].Trim());

            return new CornerRadius((int)topLeft, (int)topRight, (int)bottomRight, (int)bottomLeft);
        }

        private string ConvertCornerRadiusToString(CornerRadius cornerRadius)
        {
            // Written without spaces; ConvertStringToCornerRadius trims each part, so both this
            // form and the spaced form parse.
            return string.Format("{0},{1},{2},{3}", cornerRadius.TopLeft, cornerRadius.TopRight, cornerRadius.BottomRight, cornerRadius.BottomLeft);
        }

        internal static Color? ConvertStringToColor(XElement rootElement, string key)
        {
            // A missing element casts to null, which the overload below turns into a null color
            // instead of an exception.
            var colorValue = (string)rootElement.Element(key);
            return ConvertStringToColor(colorValue);
        }

        internal static Color? ConvertStringToColor(string colorValue)
        {
            // Empty or whitespace text means no color; any other text goes to GetColorFromHexCode,
            // which throws if it is malformed.
            if (string.IsNullOrWhiteSpace(colorValue))
            {
                return null;
            }
            else
            {
                return GetColorFromHexCode(colorValue);
            }
        }

        /// <summary>
        /// Expects "#AARRGGBB", e.g. "#FF3393D0" gives alpha 255, red 51, green 147, blue 208. The
        /// character at index 0 is skipped unchecked, and a shorter string throws.
        /// </summary>
        internal static Color GetColorFromHexCode(string hexColor)
        {
            // Pairs are read in the order alpha, red, green, blue, matching the argument order of
            // Color.Argb.
            return Color.Argb(Convert.ToByte(hexColor.Substring(1, 2), 16),
                              Convert.ToByte(hexColor.Substring(3, 2), 16),
                              Convert.ToByte(hexColor.Substring(5, 2), 16),
                              Convert.ToByte(hexColor.Substring(7, 2), 16));
        }

        /// <summary>
        /// Plain observable drawables with no flag, so they are not part of the saved XML.
        /// </summary>
        public ColorDrawable MainView_DropDownMenu_ActiveTab_Background
        {
            get { return this.mainViewDropDownMenuActiveTabBackground; }
            set { Set(ref this.mainViewDropDownMenuActiveTabBackground, value); }
        }

        public ColorDrawable MainView_DropDownMenu_InactiveTab_Background
        {
            get { return this.mainView_DropDownMenu_InactiveTab_Background; }
            set { Set(ref this.mainView_DropDownMenu_InactiveTab_Background, value); }
        }

        /// <summary>
        /// Created lazily on first read, so the image is not decoded until a view needs it.
        /// </summary>
        public Drawable ViewBackground
        {
            get
            {
                if (this.viewBackground == null)
                {
                    this.CreateViewBackground();
                }

                return this.viewBackground;
            }
            // CreateViewBackground assigns through this setter, so a reload raises a change
            // notification for bound views.
            set { Set(ref this.viewBackground, value); }
        }

        public Color SslLockColor
        {
            get { return this.sllLockColor; }
        }

        public ThemeType ThemeType
        {
            get { return this.themeType; }
            private set { Set(ref this.themeType, value); }
        }

        /// <summary>
        /// Nullable, with no flag; FromXElement sets it from the XML, and ToXElement writes no
        /// element for it or for HomeThemeType.
        /// </summary>
        ThemeType? hubThemeType;
        public ThemeType? HubThemeType
        {
            get { return this.hubThemeType; }
            set { Set(ref this.hubThemeType, value); }
        }

        ThemeType? homeThemeType;
        public ThemeType? HomeThemeType
        {
            get { return this.homeThemeType; }
            set { Set(ref this.homeThemeType, value); }
        }

        bool backgroundImageUrlNonDefault;
        /// <summary>
        /// Any actual change reloads the background drawable immediately.
        /// </summary>
        public string BackgroundImageUrl
        {
            get { return this.backgroundImageUrl; }
            set
            {
                // An unchanged value returns early without reloading the image.
                var result = Set(ref this.backgroundImageUrl, value);

                if (result == AssignmentResult.Assigned)
                {
                    // Set even when the new value is the default URL, so ToXElement still writes
                    // the URL and embeds the current image.
                    this.backgroundImageUrlNonDefault = true;
                    // Reloads at once; failures are logged inside CreateViewBackground, so this
                    // setter does not throw because of them.
                    this.CreateViewBackground();
                }
            }
        }

        List<ThemeColor> appBarBackgroundColors;
        /// <summary>
        /// A separate list object holding the same 26 entries, in the same order, as
        /// BrowserTabBackgroundColors.
        /// </summary>
        public IEnumerable<ThemeColor> AppBarBackgroundColors
        {
            get
            {
                if (this.appBarBackgroundColors == null)
                {
                    this.appBarBackgroundColors = new List<ThemeColor>() 
                    {
                        KnownColors.White,
                        KnownColors.Gray,
                        KnownColors.BlueGrey,
                        KnownColors.DarkGray,
                        KnownColors.DarkChrome,
                        KnownColors.Black,
                        KnownColors.Brown,
                        KnownColors.Red,
                        KnownColors.Red700,
                        KnownColors.Pink,
                        KnownColors.Magenta,
                        KnownColors.Purple,
                        KnownColors.DeepPurple,
                        KnownColors.Indigo,
                        KnownColors.BlueOcean,
                        KnownColors.Blue,
                        KnownColors.LightBlue,
                        KnownColors.Cyan,
                        KnownColors.Teal,
                        KnownColors.Green,
                        KnownColors.LightGreen,
                        KnownColors.Lime,
                        KnownColors.Yellow,
                        KnownColors.Amber,
                        KnownColors.Orange,
                        KnownColors.DeepOrange
                    };
                }

                return this.appBarBackgroundColors;
            }
        }
    }
}
