/*
 * Stores the settings of a remote web application as typed properties over the inherited Memento
 * slots, and converts them to and from an XML Application element. Each getter returns its slot,
 * or a constant fallback when the slot is null, and most setters go through the inherited Set
 * helper. FromXElement and the XElement constructor both lead into FromXElementCore, which needs a
 * ClassVersion element and then applies whichever optional elements are present. ToXElement writes
 * version 4, mostly from the raw slots. Enum settings live in nullable int slots that carry SQLite
 * column names, and script items and the CSS item are kept outside the Memento.
 */
using Calcium;
using Calcium.InversionOfControl;
using Calcium.IO;
using Calcium.UserOptionsModel;
using Lanrabex.Xml;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using static Lanrabex.Browser.Enterprise.RemoteWebApplication;

namespace Lanrabex.Browser.Enterprise
{
	/// <summary>
	/// Every string, bool, int and double setting is a view over its own Memento slot. The enum
	/// wrappers reach their slot only through the matching Int property, so moving a setting to
	/// another slot means changing its getter, its setter and any direct slot writes in
	/// FromXElementCore and ToXElement together.
	/// </summary>
	[System.Serializable]
	[System.Reflection.Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public class RemoteWebApplication : RemoteApplicationBase, IRemoteWebApplication
	{
		private int scanPostFixId;
		internal const string BarcodeSymbologyAll = "*";
		internal const char SymbologyDelimeter = ';';
		/// <summary>
		/// Written into the ClassVersion element by ToXElement.
		/// </summary>
		private const int formatVersion = 4;
		/// <summary>
		/// The default for string is null, so these string properties return null while their slot
		/// is unset.
		/// </summary>
		private const string startUrlDefaultValue = default;
		private const string nameDefaultValue = default;
		private const string scannedDataPostfixDefaultValue = default;
		private const string scannedDataPrefixDefaultValue = default;
		private const string passwordHashDefaultValue = default;
		private const bool logNetworkActivityDefaultValue = true;
		private const bool keepAliveDefaultValue = true;
		private const bool keyboardWedgeMoveToNextFieldDefaultValue = false;
		private const bool keyboardWedgeEnabledDefaultValue = true;
		private const bool pageHostApiEnabledDefaultValue = true;
		private const bool injectCipherLabJSShimDefaultValue = false;
		private const int scanInsertModeIntDefaultValue = 0;
		private const ScreenRotationMode screenRotationDefaultValue = ScreenRotationMode.Dynamic;
		/// <summary>
		/// Also the value that ParseWithDefault substitutes when TextZoom text in XML does not
		/// parse.
		/// </summary>
		private const double zoomLevelDefaultValue = 1;
		private const bool textZoomOverridesGlobalSettingDefaultValue = true;
		private const bool userCanZoomDefaultValue = true;
		/// <summary>
		/// The only string setting with a non-null fallback, so ScanTerminator returns "{Tab}"
		/// while its slot is null.
		/// </summary>
		private const string scanTerminatorDefaultValue = "{Tab}";
		private const string userAgentDefaultValue = default;
		/// <summary>
		/// Raised by the PreScanKeys setter only when Set returns true. Loading from XML also goes
		/// through that setter, so FromXElementCore can raise it as well.
		/// </summary>
		private bool preScanKeysDirty;
		private const string keysToInvokeBeforeScanDefaultValue = default;
		/// <summary>
		/// Raised by the PostScanKeys setter in the same way as preScanKeysDirty.
		/// </summary>
		private bool postScanKeysDirty;
		private const string keysToInvokeAfterScanDefaultValue = default;
		private const PopulationMethod populationMethodDefaultValue = PopulationMethod.SetText;
		private const TabsExceededAction tabsExceededActionDefaultValue = TabsExceededAction.OpenInCurrentTab;
		private const bool useWideViewPortDefaultValue = false;
		private const bool loadWithOverviewModeDefaultValue = false;
		private const bool nfcReceiveEnabledDefaultValue = false;

		/// <summary>
		/// Gets or sets a value indicating whether or not the <see cref="StartUrl"/> can be 
		/// modified in the UI.
		/// </summary>
		[OptionIgnore]		
		[SQLite.Ignore]
		public bool StartUrlModifiable { get; set; } = true;

		/// <summary>
		/// Kept out of the SQLite table. FromXElementCore appends to this list, and ToXElement
		/// writes it only when it has at least one item.
		/// </summary>
		[SQLite.Ignore]
		public IList<JavaScriptItem> JavaScriptItems { get; set; } = new List<JavaScriptItem>();

		/// <summary>
		/// Backing field for CssItem. ToXElement reads this field directly, so a null here writes
		/// no CSS element, even though the CssItem getter would have created one.
		/// </summary>
		private CssItem cssItem = new CssItem();

		/// <summary>
		/// Initializes a new instance of the <see cref="RemoteWebApplication"/> class.
		/// </summary>
		[InjectDependencies]
		public RemoteWebApplication() : base(null)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="RemoteWebApplication"/> class.
		/// </summary>
		/// <param name="element">
		/// An <see cref="XElement"/> to initialize this instance from.
		/// </param>
		public RemoteWebApplication(XElement element)
			: this()
		{
			// Checked first because FromXElementCore dereferences element immediately.
			AssertArg.IsNotNull(element, nameof(element));
			FromXElementCore(element);
		}

		/// <summary>
		/// Loads into the existing instance. Settings whose elements are absent keep their current
		/// values, except StartUrl and Name, which are always reassigned. Script items are added to
		/// those already in the list.
		/// </summary>
		public override void FromXElement(XElement element)
		{
			AssertArg.IsNotNull(element, nameof(element));
			FromXElementCore(element);
		}

		[Option(Title = "${l:Dialogs_EditPageTile_UrlHeading}", DefaultValue = startUrlDefaultValue)]
		public string StartUrl
		{
			// A null slot means unset, and the getter then returns the fallback, which here is
			// null.
			get => Memento.String01 ?? startUrlDefaultValue;
			// Set receives the current slot value, the new value and a callback that stores it.
			// The other Set-based setters below follow the same pattern.
			set => Set(Memento.String01, value, newValue => Memento.String01 = newValue);
		}

		[Option(Title = "${l:Dialogs_EditPageTile_TitleHeading}", DefaultValue = nameDefaultValue)]
		public string Name
		{
			get => Memento.String02 ?? nameDefaultValue;
			set => Set(Memento.String02, value, newValue => Memento.String02 = newValue);
		}

		[Option(Title = "Scanned Data Postfix", DefaultValue = scannedDataPostfixDefaultValue)]
		public string ScannedTextPostfix
		{
			get => Memento.String04 ?? scannedDataPostfixDefaultValue;
			set => Set(Memento.String04, value, newValue => Memento.String04 = newValue);
		}

		[Option(Title = "Scanned Text Prefix", DefaultValue = scannedDataPrefixDefaultValue)]
		public string ScannedTextPrefix
		{
			get => Memento.String05 ?? scannedDataPrefixDefaultValue;
			set => Set(Memento.String05, value, newValue => Memento.String05 = newValue);
		}

		/// <summary>
		/// Marked OptionIgnore, unlike its neighbours. ToXElement writes it only when it holds
		/// non-whitespace text.
		/// </summary>
		[OptionIgnore]
		public string PasswordHash
		{
			get => Memento.String06 ?? passwordHashDefaultValue;
			set => Set(Memento.String06, value, newValue => Memento.String06 = newValue);
		}

		[Option(Title = "Log Network Activity", DefaultValue = logNetworkActivityDefaultValue)]
		public bool LogNetworkActivity
		{
			get => Memento.Bool01 ?? logNetworkActivityDefaultValue;
			set => Set(Memento.Bool01, value, newValue => Memento.Bool01 = newValue);
		}

		[Option(Title = "Keep Alive", DefaultValue = keepAliveDefaultValue)]
		public bool KeepAlive
		{
			get => Memento.Bool02 ?? keepAliveDefaultValue;
			set => Set(Memento.Bool02, value, newValue => Memento.Bool02 = newValue);
		}

		[Option(Title = "${l:RemoteApplicationView_Option_MoveToNextField}", DefaultValue = keyboardWedgeMoveToNextFieldDefaultValue)]
		public bool KeyboardWedgeMoveToNextField
		{
			get => Memento.Bool03 ?? keyboardWedgeMoveToNextFieldDefaultValue;
			set => Set(Memento.Bool03, value, newValue => Memento.Bool03 = newValue);
		}

		[Option(Title = "${l:RemoteApplicationView_Option_KeyboardWedge}", DefaultValue = keyboardWedgeEnabledDefaultValue)]
		public bool KeyboardWedgeEnabled
		{
			get => Memento.Bool04 ?? keyboardWedgeEnabledDefaultValue;
			set => Set(Memento.Bool04, value, newValue => Memento.Bool04 = newValue);
		}

		[Option(Title = "Page Host API Enabled", DefaultValue = pageHostApiEnabledDefaultValue)]
		public bool PageHostApiEnabled
		{
			get => Memento.Bool05 ?? pageHostApiEnabledDefaultValue;
			set => Set(Memento.Bool05, value, newValue => Memento.Bool05 = newValue);
		}

		[Option(Title = "Support Legacy JavaScipt API", DefaultValue = injectCipherLabJSShimDefaultValue)]
		public bool InjectCipherLabJSShim
		{
			get => Memento.Bool06 ?? injectCipherLabJSShimDefaultValue;
			set => Set(Memento.Bool06, value, newValue => Memento.Bool06 = newValue);
		}

		[SQLite.Ignore]
		public CssItem CssItem
		{
			// Recreates the item whenever the field is null, so assigning null through the setter
			// still yields a fresh empty item on the next read.
			get => cssItem ?? (cssItem = new CssItem());
			set => cssItem = value;
		}

		/// <summary>
		/// Raw storage for ScanInsertMode. An unset slot reads as 0, which the wrapper turns into
		/// the ScanInsertMode member with value 0.
		/// </summary>
		[OptionIgnore]
		public int ScanInsertModeInt
		{
			get => Memento.Int01 ?? scanInsertModeIntDefaultValue;
			set => Set(Memento.Int01, value, newValue => Memento.Int01 = newValue);
		}

		/// <summary>
		/// Kept out of the table because ScanInsertModeInt already stores the same slot.
		/// </summary>
		[SQLite.Ignore]
		[Option(Title = "${l:RemoteApplicationView_Option_ScanInsertMode}", DefaultValue = scanInsertModeIntDefaultValue)]
		public ScanInsertMode ScanInsertMode
		{
			// The cast is purely numeric, so a stored 2 reads back as (ScanInsertMode)2 whether or
			// not a member has that value.
			get => (ScanInsertMode)ScanInsertModeInt;
			set => ScanInsertModeInt = (int)value;
		}

		/// <summary>
		/// Mapped to the SQLite column named ScreenRotation. Unlike ScanInsertModeInt it is
		/// nullable, and its setter writes the slot without calling Set.
		/// </summary>
		[SQLite.Column("ScreenRotation")]
		[OptionIgnore]
		public int? ScreenRotationInt
		{
			get => Memento.Int02;
			set => Memento.Int02 = value;
		}

		[SQLite.Ignore]
		[Option(Title = "ScreenRotation", DefaultValue = screenRotationDefaultValue)]
		public override ScreenRotationMode ScreenRotation
		{
			// A null slot gives Dynamic; for example, a slot holding 1 reads as
			// (ScreenRotationMode)1.
			get => (ScreenRotationMode?)ScreenRotationInt ?? screenRotationDefaultValue;
			set => Set(
				ScreenRotationInt,
				(int)value,
				newValue => ScreenRotationInt = newValue);
		}

		[Option(Title = "${l:RemoteApplicationView_Option_PageZoomPercent}", DefaultValue = zoomLevelDefaultValue)]
		public double TextZoom
		{
			get => Memento.Double01 ?? zoomLevelDefaultValue;
			set => Set(Memento.Double01, value, newValue => Memento.Double01 = newValue);
		}

		[Option(Title = "${l:Global_Phrase_OverrideGlobalSetting}", DefaultValue = textZoomOverridesGlobalSettingDefaultValue)]
		public bool TextZoomOverridesGlobalSetting
		{
			get => Memento.Bool10 ?? textZoomOverridesGlobalSettingDefaultValue;
			set => Set(
				Memento.Bool10, 
				value,
				newValue => Memento.Bool10 = newValue);
		}

		[Option(Title = "User Can Zoom", DefaultValue = userCanZoomDefaultValue)]
		public bool UserCanZoom
		{
			get => Memento.Bool11 ?? userCanZoomDefaultValue;
			set => Set(
				Memento.Bool11,
				value,
				newValue => Memento.Bool11 = newValue);
		}

		[Option(Title = "Scan Terminator", DefaultValue = scanTerminatorDefaultValue, Category = "Barcode Reader")]
		public string ScanTerminator
		{
			get => Memento.String07 ?? scanTerminatorDefaultValue;
			set => Set(
				Memento.String07,
				value,
				newValue => Memento.String07 = newValue);
		}

		[Option(Title = "User Agent", DefaultValue = userAgentDefaultValue)]
		public string UserAgent
		{
			get => Memento.String08 ?? userAgentDefaultValue;
			set => Set(
				Memento.String08,
				value,
				newValue => Memento.String08 = newValue);
		}

		[Option(Title = "Keys to invoke before scan", DefaultValue = keysToInvokeBeforeScanDefaultValue)]
		public string PreScanKeys
		{
			get => Memento.String09 ?? keysToInvokeBeforeScanDefaultValue;
			set
			{
				// Set's bool result decides whether the dirty flag is raised, so assigning the
				// value already stored leaves the flag as it was.
				if (Set(
					Memento.String09,
					value,
					newValue => Memento.String09 = newValue))
				{
					this.preScanKeysDirty = true;
				}
			}
		}

		[Option(Title = "Keys to invoke after scan", DefaultValue = keysToInvokeAfterScanDefaultValue)]
		public string PostScanKeys
		{
			get => Memento.String10 ?? keysToInvokeAfterScanDefaultValue;
			set
			{
				if (Set(
					Memento.String10,
					value,
					newValue => Memento.String10 = newValue))
				{
					this.postScanKeysDirty = true;
				}
			}
		}

		/// <summary>
		/// Mapped to the SQLite column PopulationMethod and written directly to the slot; the enum
		/// property below is the one that uses Set.
		/// </summary>
		[SQLite.Column("PopulationMethod")]
		[OptionIgnore]
		public int? PopulationMethodInt
		{
			get => Memento.Int04;
			set => Memento.Int04 = value;
		}

		[SQLite.Ignore]
		[Option(Title = "Population Method", DefaultValue = populationMethodDefaultValue)]
		public PopulationMethod PopulationMethod
		{
			// A null slot gives SetText.
			get => (PopulationMethod?)PopulationMethodInt ?? populationMethodDefaultValue;
			set => Set(
				PopulationMethodInt,
				(int)value,
				newValue => PopulationMethodInt = newValue);
		}

		/// <summary>
		/// Mapped to the SQLite column TabsExceededAction, following the same int-plus-wrapper
		/// pattern as PopulationMethodInt.
		/// </summary>
		[SQLite.Column("TabsExceededAction")]
		[OptionIgnore]
		public int? TabsExceededActionInt
		{
			get => Memento.Int05;
			set => Memento.Int05 = value;
		}

		[SQLite.Ignore]
		[Option(Title = "Tabs Exceeded Action", DefaultValue = tabsExceededActionDefaultValue)]
		public TabsExceededAction TabsExceededAction
		{
			// A null slot gives OpenInCurrentTab.
			get => (TabsExceededAction?)TabsExceededActionInt ?? tabsExceededActionDefaultValue;
			set => Set(
				TabsExceededActionInt,
				(int)value,
				newValue => TabsExceededActionInt = newValue);
		}

		[Option(Title = "Use wide view port", DefaultValue = useWideViewPortDefaultValue, Category = "Web")]
		public bool UseWideViewPort
		{
			get => Memento.Bool07 ?? useWideViewPortDefaultValue;
			set => Set(
				Memento.Bool07,
				value,
				newValue => Memento.Bool07 = newValue);
		}

		[Option(Title = "Load with overview mode", DefaultValue = loadWithOverviewModeDefaultValue, Category = "Web")]
		public bool LoadWithOverviewMode
		{
			get => Memento.Bool08 ?? loadWithOverviewModeDefaultValue;
			set => Set(
				Memento.Bool08,
				value,
				newValue => Memento.Bool08 = newValue);
		}

		[Option(Title = "NFC Receive", DefaultValue = nfcReceiveEnabledDefaultValue)]
		public bool NfcReceiveEnabled
		{
			get => Memento.Bool09 ?? nfcReceiveEnabledDefaultValue;
			set => Set(
				Memento.Bool09,
				value,
				newValue => Memento.Bool09 = newValue);
		}

		/// <summary>
		/// Applies an XML element to this instance in place. If an element throws partway through,
		/// the values applied before it remain set.
		/// </summary>
		private void FromXElementCore(XElement element)
		{
			// NOTE: We allow for the root element to be called something different just so that
			// we can save more than one kind of object in the one XML configuration file.  If the
			// element called Application is present then that is assumed to be the element 
			// containing the configuration for this class.
			XElement e = element.Element(XmlNames.Application) 
				?? element;

			// The explicit int conversion throws ArgumentNullException when ClassVersion is
			// missing and FormatException when its text is not an integer, so every loadable
			// element must carry it.
			var classVersion = (int)e.Element(XmlNames.VersionElement);

			// These two are read unconditionally. A missing element gives null, while an empty
			// element gives an empty string.
			this.StartUrl = (string)e.Element(XmlNames.StartUrl);
			this.Name = (string)e.Element(XmlNames.Name);
			// The bool conversions throw FormatException for text that is not an XML boolean, such
			// as "yes", which stops the load at that element.
			e.PerformIfElementExists(
				XmlNames.LogNetworkActivity, 
				element => this.LogNetworkActivity = (bool)element);
			e.PerformIfElementExists(
				XmlNames.KeepAlive, 
				element => this.KeepAlive = (bool)element);
			e.PerformIfElementExists(
				XmlNames.PasswordHash, 
				element => this.PasswordHash = element.Value);
			e.PerformIfElementExists(
				XmlNames.KeyboardWedgeEnabled, 
				element => this.KeyboardWedgeEnabled = (bool)element);
			// Writes the slot directly, so Set is not called for this value. The same holds for
			// every other direct Memento assignment below.
			e.PerformIfElementExists(
				XmlNames.KeyboardWedgeMoveToNextField, 
				element => this.Memento.Bool03 = (bool)element);
			// Assigned through the property, so a changed value also raises preScanKeysDirty;
			// PostScanKeys below does the same for its own flag.
			e.PerformIfElementExists(
				XmlNames.PreScanKeys, 
				element => this.PreScanKeys = element.Value);
			e.PerformIfElementExists(
				XmlNames.PostScanKeys, 
				element => this.PostScanKeys = element.Value);
			e.PerformIfElementExists(
				XmlNames.ScannedDataPreamble, 
				element => this.ScannedTextPrefix = element.Value);
			e.PerformIfElementExists(
				XmlNames.ScannedDataPostamble, 
				element => this.ScannedTextPostfix = element.Value);
			e.PerformIfElementExists(
				XmlNames.ScanTerminator, 
				element => this.ScanTerminator = element.Value);
			// An element holding 2 is stored as is and read back by ScreenRotation as
			// (ScreenRotationMode)2.
			e.PerformIfElementExists(
				XmlNames.ScreenRotation, 
				element => this.ScreenRotationInt = (int)element);
			// Zoom is parsed leniently with the invariant culture. For example, "1.5" gives 1.5,
			// while "abc" or an empty element gives 1 instead of throwing like the bool and int
			// conversions do.
			e.PerformIfElementExists(
				XmlNames.TextZoom,
				element => this.Memento.Double01 = ParseWithDefault(element, zoomLevelDefaultValue));
			e.PerformIfElementExists(
				XmlNames.UserCanZoom,
				element => this.UserCanZoom = (bool)element);
			// Converting an existing element to string returns its text, so an empty UserAgent
			// element stores an empty string rather than null.
			e.PerformIfElementExists(
				XmlNames.UserAgent, 
				element => this.Memento.String08 = (string)element);
			e.PerformIfElementExists(
				XmlNames.PageHostApiEnabled, 
				element => this.Memento.Bool05 = (bool)element);
			e.PerformIfElementExists(
				XmlNames.InjectCipherLabJSShim,
				element => this.Memento.Bool06 = (bool)element);
			e.PerformIfElementExists(
				XmlNames.ScanInsertMode, 
				element => this.ScanInsertModeInt = (int)element);
			e.PerformIfElementExists(
				XmlNames.PopulationMethod, 
				element => this.PopulationMethodInt = (int)element);
			e.PerformIfElementExists(
				XmlNames.TabsExceededAction, 
				element => this.TabsExceededActionInt = (int)element);

			// Only children named JavaScript are read. Each one becomes a new item that is
			// appended, so existing items stay in the list.
			XElement scriptsElement = e.Element(XmlNames.JavaScriptItems);

			if (scriptsElement != null)
			{
				foreach (var javaScriptElement in scriptsElement.Elements("JavaScript"))
				{
					var javaScript = new JavaScriptItem(javaScriptElement);
					
					this.JavaScriptItems.Add(javaScript);
				}
			}

			// Replaces the field outright when a Css element exists; otherwise the current CSS
			// item is kept.
			e.PerformIfElementExists(
				"Css", 
				element => this.cssItem = new CssItem(element));
			e.PerformIfElementExists(
				XmlNames.UseWideViewPort, 
				element => this.Memento.Bool07 = (bool)element);
			e.PerformIfElementExists(
				XmlNames.LoadWithOverviewMode, 
				element => this.Memento.Bool08 = (bool)element);
			e.PerformIfElementExists(
				XmlNames.NfcReceiveEnabled, 
				element => this.Memento.Bool09 = (bool)element);
		}

		/// <summary>
		/// Returns defaultValue whenever the element text does not parse as a double in the invariant
		/// culture.
		/// </summary>
		private static double ParseWithDefault(XElement element, double defaultValue)
		{
			double result;

			// NumberStyles.Float accepts surrounding whitespace, a sign, a decimal point and an
			// exponent, but no thousands separator. So " 2.5e-1 " gives 0.25, while "1,5" gives
			// the default.
			return double.TryParse(element.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out result) ? 
				result : defaultValue;
		}

		/// <summary>
		/// Builds a new Application element on each call. StartUrl and Name are always written, and
		/// a null value becomes an empty element that FromXElementCore reads back as an empty
		/// string.
		/// </summary>
		public override XElement ToXElement()
		{
			XElement element = new XElement(
				XmlNames.Application,
				new XElement(XmlNames.VersionElement, formatVersion),
				new XElement(XmlNames.StartUrl, this.StartUrl),
				new XElement(XmlNames.Name, this.Name));

			// These pass raw slots rather than properties, so the getter fallbacks are not
			// substituted here; AddElementIfHasValue decides what a null slot produces.
			element.AddElementIfHasValue(this.Memento.Bool01, XmlNames.LogNetworkActivity);
			element.AddElementIfHasValue(this.Memento.Bool02, XmlNames.KeepAlive);
			element.AddElementIfHasValue(this.Memento.Int02, XmlNames.ScreenRotation);
			element.AddElementIfHasValue(this.Memento.Double01, XmlNames.TextZoom);
			element.AddElementIfHasValue(this.Memento.Bool11, XmlNames.UserCanZoom);

			// The terminator slot is written only when it is set and not "{Tab}". Otherwise,
			// no element is written and the loaded value comes from the getter's fallback.
			if (this.Memento.String07 != null && !scanTerminatorDefaultValue.Equals(this.Memento.String07))
			{
				element.Add(new XElement(
					XmlNames.ScanTerminator,
					this.Memento.String07));
			}

			// Unlike its neighbours, this goes through the property. An unset slot is therefore
			// written as true, and reloading stores an explicit true in the slot.
			element.Add(new XElement(
				XmlNames.KeyboardWedgeEnabled,
				this.KeyboardWedgeEnabled));
			element.AddElementIfHasValue(
				this.Memento.Bool03,
				XmlNames.KeyboardWedgeMoveToNextField);
			// These are read through the properties, whose fallbacks are null, so they see the
			// same values the slots hold.
			element.AddElementIfNotNullOrWhiteSpace(
				this.PreScanKeys, XmlNames.PreScanKeys);
			element.AddElementIfNotNullOrWhiteSpace(
				this.PostScanKeys,
				XmlNames.PostScanKeys);
			element.AddElementIfNotNullOrWhiteSpace(
				this.ScannedTextPrefix,
				XmlNames.ScannedDataPreamble);
			element.AddElementIfNotNullOrWhiteSpace(
				this.ScannedTextPostfix,
				XmlNames.ScannedDataPostamble);
			// Uses the slot directly, matching the direct slot write that FromXElementCore uses
			// for UserAgent.
			element.AddElementIfNotNullOrWhiteSpace(
				this.Memento.String08, 
				XmlNames.UserAgent);
			element.AddElementIfHasValue(
				this.Memento.Bool05,
				XmlNames.PageHostApiEnabled);
			element.AddElementIfHasValue(
				this.Memento.Bool06,
				XmlNames.InjectCipherLabJSShim);
			element.AddElementIfHasValue(
				this.Memento.Bool07,
				XmlNames.UseWideViewPort);
			element.AddElementIfHasValue(
				this.Memento.Bool08,
				XmlNames.LoadWithOverviewMode);
			element.AddElementIfHasValue(
				this.Memento.Bool09,
				XmlNames.NfcReceiveEnabled);
			// The three enum settings are written as their stored ints, so the numbers in the file
			// must stay in step with the enum values.
			element.AddElementIfHasValue(
				this.Memento.Int01,
				XmlNames.ScanInsertMode);
			element.AddElementIfHasValue(
				this.Memento.Int04,
				XmlNames.PopulationMethod);
			element.AddElementIfHasValue(
				this.Memento.Int05,
				XmlNames.TabsExceededAction);

			// The JavaScriptItems element is added only when the list has items, so an empty list
			// writes nothing and loads back empty into a new instance.
			if (this.JavaScriptItems.Any())
			{
				var scriptsElement = new XElement(XmlNames.JavaScriptItems);

				foreach (var scriptItem in this.JavaScriptItems)
				{
					var itemElement = scriptItem.ToXElement();

					scriptsElement.Add(itemElement);
				}

				element.Add(scriptsElement);
			}

			// Checks the field rather than the CssItem property, so it does not create an item
			// just to serialize it.
			if (cssItem != null)
			{
				var itemElement = cssItem.ToXElement();

				element.Add(itemElement);
			}

			// Written last and only for non-whitespace text; on load the element's text is copied
			// back unchanged.
			if (!string.IsNullOrWhiteSpace(this.PasswordHash))
			{
				element.Add(new XElement(XmlNames.PasswordHash, this.PasswordHash));
			}

			return element;
		}

		/// <summary>
		/// Element names shared by FromXElementCore and ToXElement. Changing a value here changes
		/// what both read and write, so previously saved XML would no longer match.
		/// </summary>
		private static class XmlNames
		{
			internal const string Application = "Application";
			internal const string StartUrl = "StartUrl";
			internal const string Name = "Name";
			internal const string LogNetworkActivity = "LogNetworkActivity";
			internal const string KeepAlive = "KeepAlive";
			internal const string PasswordHash = "PasswordHash";
			/// <summary>
			/// The constant's name differs from the element name; saved XML uses ClassVersion.
			/// </summary>
			internal const string VersionElement = "ClassVersion";
			internal const string KeyboardWedgeEnabled = "KeyboardWedgeEnabled";
			internal const string PreScanKeys = "PreScanKeys";
			internal const string PostScanKeys = "PostScanKeys";
			internal const string ScannedDataPreamble = "ScannedDataPreamble";
			internal const string ScannedDataPostamble = "ScannedDataPostamble";
			internal const string KeyboardWedgeMoveToNextField = "KeyboardWedgeMoveToNextField";	
			internal const string ScanInsertMode = "ScanInsertMode";
			internal const string PopulationMethod = "PopulationMethod";
			internal const string TabsExceededAction = "TabsExceededAction";
			internal const string DeviceConfigurations = "DeviceConfigurations";       
			internal const string JavaScriptItems = "JavaScriptItems";
			internal const string CssItem = "CssItem";	
			internal const string HardwareBackButtonAction = "HardwareBackButtonAction";
			internal const string ScreenRotation = "ScreenRotation";
			internal const string TextZoom = "TextZoom";
			internal const string UserCanZoom = "UserCanZoom";
			internal const string InitialZoomPercent = "InitialZoomPercent";
			internal const string ScanTerminator = "ScanTerminator";
			internal const string UserAgent = "UserAgent";
			internal const string PageHostApiEnabled = "PageHostApiEnabled";
			internal const string InjectCipherLabJSShim = "InjectCipherLabJSShim";
			internal const string UseWideViewPort = "UseWideViewPort";
			internal const string LoadWithOverviewMode = "LoadWithOverviewMode";
			internal const string NfcReceiveEnabled = "NfcReceiveEnabled";
		}
	}
}
