/*
 * A tile that groups other tiles; launching it opens the URLs of all its child tiles at once. It
 * saves and loads itself and its children as XML. Its colors follow the current theme until they
 * are set explicitly, after which they are kept and saved. The constructor subscribes the instance
 * to the messenger for theme changes, and the XElement constructor runs the default constructor
 * first, so the command, AddedOn and the subscription exist before FromXElement overwrites fields.
 * Launch may stop at a passcode prompt or a private-browsing request before it publishes the
 * open-pages and performed-action messages.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using System.Xml.Linq;
using Calcium;
using Calcium.Collections;
using Calcium.ComponentModel;
using Calcium.IO;
using Calcium.Messaging;
using Calcium.Services;
using Lanrabex.Browser.Services;
using Lanrabex.Browser.Theming;
using Lanrabex.Browser.Views;
using Lanrabex.UI.Xaml;

namespace Lanrabex.Browser.MenuModel
{
    public class TileFolder : ObservableBase, ITile, IXmlConvertible, IMessageSubscriber<ThemePropertyChangedMessage>
	{
		#region Private fields

		/// <summary>
		/// ToXElement writes this as ClassVersion. FromXElement reads TileType only when the stored
		/// version is 1 or higher.
		/// </summary>
		private const int classVersion = 1;

		/// <summary>
		/// A new folder gets a fresh GUID string. FromXElement replaces it with the stored Id, or
		/// with null if that element is absent.
		/// </summary>
		private string id = Guid.NewGuid().ToString();
		private ICommand command;
		/// <summary>
		/// Initial colors come from the current theme and are not marked as user-set, so ToXElement
		/// omits them and theme messages keep updating them.
		/// </summary>
		private ThemeColor backgroundColor = AppSettings.Instance.Theme.BrowserTabFillColor;
		private ThemeColor foregroundColor = AppSettings.Instance.Theme.ForegroundColor;
		private string frontImageUrl;
		private double progress;
		private bool progressVisible;

		private TileDisplayModes displayModes;

		/// <summary>
		/// These flags become true once a color is set through its property or loaded from XML.
		/// From then on that color is saved and no longer follows theme changes.
		/// </summary>
		private bool backgroundNonDefault;
		private bool foregroundNonDefault;
		private string title;
        private bool requirePasscode;
        private bool openInPrivateBrowsingMode;

		#endregion

		#region Constructors

		public TileFolder() : base (defaultThreadSafety: true)
		{
			command = new ErrorHandlingCommand("Tile Folder", Launch, CanLaunch);
			// This UTC creation time remains unless FromXElement finds an AddedOn value it can
			// parse.
			AddedOn = DateTime.UtcNow;

			// When the theme changes, refresh the background/foreground
			// of tiles that don't have user-customized colors.
			Dependency.Resolve<IMessenger>().Subscribe(this);
		}

		public TileFolder(XElement element) : this()
		{
			FromXElement(element);
		}

		#endregion

		#region Properties

		public DateTime AddedOn { get; private set; }

		public string Category { get; internal set; }

		public TileType TileType { get; set; }

		public string RegionId { get; set; }

		#endregion

		#region ITile Members

		public ICommand Command
		{
			get
			{
				return command;
			}
			set
			{
				Set(ref command, value);
			}
		}

		public string Id
		{
			get
			{
				return id;
			}
			set
			{
				Set(ref id, value);
			}
		}

		public Guid FavoriteId { get; set; }

		public string Url { get; set; }

		public string FrontImageUrl
		{
			get
			{
				return frontImageUrl;
			}
			set
			{
				Set(ref frontImageUrl, value);
			}
		}

		public double Progress
		{
			get
			{
				return progress;
			}
			set
			{
				Set(ref progress, value);
			}
		}

		public bool ProgressVisible
		{
			get
			{
				return progressVisible;
			}
			set
			{
				Set(ref progressVisible, value);
			}
		}

		/// <summary>
		/// Accepts either a wrapper holding a TileFolder element or the TileFolder element itself.
		/// ClassVersion is read with an int cast, so it must be present. Title, Id, Category and
		/// RegionId become null when their elements are missing. Other missing elements leave the
		/// current values in place, and child tiles are appended to any already in Tiles.
		/// </summary>
		public void FromXElement(XElement element)
		{
			AssertArg.IsNotNull(element, nameof(element));

			XElement rootElement = element.Element(XmlNames.Root);

			if (rootElement == null)
			{
				rootElement = element;
			}

			var version = (int)rootElement.Element(nameof(XmlNames.ClassVersion));

			var fgColorX = rootElement.Element(nameof(XmlNames.ForegroundColor));
			if (fgColorX != null)
			{
				// Assigning through the property and setting the flag marks the loaded color as
				// user-set, so it is written back on save and theme messages leave it alone.
				this.ForegroundColor = new ThemeColor(fgColorX);
				this.foregroundNonDefault = true;
			}

			var bgColorX = rootElement.Element(nameof(XmlNames.BackgroundColor));
			if (bgColorX != null)
			{
				this.BackgroundColor = new ThemeColor(bgColorX);
				this.backgroundNonDefault = true;
			}

			this.title = (string)rootElement.Element(nameof(XmlNames.Title));
			this.id = (string)rootElement.Element(nameof(XmlNames.Id));

			var frontImageUrlX = rootElement.Element(nameof(XmlNames.FrontImageUrl));
			if (frontImageUrlX != null)
			{
				this.frontImageUrl = (string)frontImageUrlX;
			}

			// ToXElement stores this in the round-trip "o" format. An unparseable value keeps the
			// constructor's UTC time.
			var addedOnX = (string)rootElement.Element(nameof(XmlNames.AddedOn));
			if (!string.IsNullOrWhiteSpace(addedOnX))
			{
				if (DateTime.TryParse(addedOnX, out var addedOnDt))
				{
					this.AddedOn = addedOnDt;
				}
			}

			this.Category = (string)rootElement.Element(nameof(XmlNames.Category));
			// nameof(RegionId) yields the same text as XmlNames.RegionId, which matches what
			// ToXElement writes.
			this.RegionId = (string)rootElement.Element(nameof(RegionId));

			if (version >= 1)
			{
				AssignIfElementNotNull(rootElement, nameof(XmlNames.TileType), delegate (XElement e)
				{
					var tileType = e.Value;
					if (!string.IsNullOrWhiteSpace(tileType))
					{
						// Enum.Parse throws on a name that is not a TileType member. Blank text
						// leaves TileType unchanged.
						this.TileType = (TileType)Enum.Parse(typeof(TileType), tileType);
					}
				});
			}

			var tilesX = rootElement.Element(nameof(XmlNames.Tiles));
			if (tilesX != null)
			{
				// Only children named Tile are loaded, each as a Tile; elements with other names
				// under Tiles are ignored.
				foreach (var xTile in tilesX.Elements(nameof(Tile)))
				{
					var tile = new Tile(xTile);
					this.Tiles.Add(tile);
				}
			}

			// These flags are assigned only when their elements exist, so ShowImage keeps its true
			// default when the element is absent.
			AssignIfElementNotNull(rootElement, nameof(XmlNames.ShowImage), delegate (XElement e)
			{
				this.ShowImage = (bool)e;
			});
            
			AssignIfElementNotNull(rootElement, nameof(XmlNames.OpenInPrivateBrowsingMode), delegate (XElement e)
			{
				this.OpenInPrivateBrowsingMode = (bool)e;
			});

			AssignIfElementNotNull(rootElement, nameof(XmlNames.RequirePasscode), delegate (XElement e)
			{
				this.RequirePasscode = (bool)e;
			});
		}

		private void AssignIfElementNotNull(XElement rootElement, string elementName,
			Action<XElement> assignAction)
		{
			var retrievedElement = rootElement.Element(elementName);
			if (retrievedElement != null)
			{
				assignAction(retrievedElement);
			}
		}

		/// <summary>
		/// Writes a TileFolder root with ClassVersion first. Colors are written only when user-set,
		/// and Title, Id and FrontImageUrl only when not blank. Every other property is always
		/// written, followed by the child tiles under a Tiles element, using the element names
		/// FromXElement reads.
		/// </summary>
		public XElement ToXElement()
		{
			var tileFolder = new XElement(
				XmlNames.Root,
				new XElement(
					nameof(XmlNames.ClassVersion),
					classVersion));

			if (this.backgroundColor != null && this.backgroundNonDefault)
			{
				var xBgColor = this.backgroundColor.ToXElement();
				tileFolder.Add(new XElement(nameof(XmlNames.BackgroundColor), xBgColor));
			}

			if (this.foregroundColor != null && this.foregroundNonDefault)
			{
				var xFgColor = this.foregroundColor.ToXElement();
				tileFolder.Add(new XElement(nameof(XmlNames.ForegroundColor), xFgColor));
			}

			this.AddIfNotNull(tileFolder, nameof(XmlNames.Title), ref this.title);
			this.AddIfNotNull(tileFolder, nameof(XmlNames.Id), ref this.id);
			this.AddIfNotNull(tileFolder, nameof(XmlNames.FrontImageUrl), ref this.frontImageUrl);

			tileFolder.Add(new XElement(nameof(XmlNames.Category), this.Category));
			tileFolder.Add(new XElement(nameof(XmlNames.AddedOn), this.AddedOn.ToString("o")));

			tileFolder.Add(new XElement(nameof(XmlNames.TileType), this.TileType));
			tileFolder.Add(new XElement(nameof(this.RegionId), this.RegionId));

			tileFolder.Add(new XElement(nameof(XmlNames.OpenInPrivateBrowsingMode), this.OpenInPrivateBrowsingMode));
			tileFolder.Add(new XElement(nameof(XmlNames.RequirePasscode), this.RequirePasscode));
			tileFolder.Add(new XElement(nameof(XmlNames.ShowImage), this.ShowImage));

			var tiles = new XElement(nameof(XmlNames.Tiles));

			foreach (var tile in this.Tiles)
			{
				var xTile = tile.ToXElement();
				tiles.Add(xTile);
			}

			tileFolder.Add(tiles);

			return tileFolder;
		}

		/// <summary>
		/// The ref parameter is only read. A blank or whitespace value produces no element, so
		/// FromXElement later reads Title or Id back as null and leaves FrontImageUrl at its
		/// current value.
		/// </summary>
		private void AddIfNotNull(XElement element, string elementName, ref string fieldValue)
		{
			if (!string.IsNullOrWhiteSpace(fieldValue))
			{
				element.Add(new XElement(elementName, fieldValue));
			}
		}

		/// <summary>
		/// Reacts only when the changed theme property is the one that a non-user-set color
		/// follows. The field is written directly instead of through the setter so the non-default
		/// flag stays false, and the change notification is raised by hand.
		/// </summary>
		async Task IMessageSubscriber<ThemePropertyChangedMessage>.ReceiveMessageAsync(ThemePropertyChangedMessage message)
		{
			// Update FavoriteTiles that don't set these colors
			// when the theme has changed.
			if (!this.backgroundNonDefault && message.Payload == nameof(Theme.BrowserTabFillColor))
			{
				this.backgroundColor = AppSettings.Instance.Theme.BrowserTabFillColor;
				OnPropertyChanged(nameof(BackgroundColor));
			}

			if (!this.foregroundNonDefault && message.Payload == nameof(Theme.ForegroundColor))
			{
				this.foregroundColor = AppSettings.Instance.Theme.ForegroundColor;
				OnPropertyChanged(nameof(ForegroundColor));
			}

			await Task.CompletedTask;
		}

		public TileDisplayModes DisplayModes
		{
			get
			{
				return this.displayModes;
			}
			set
			{
				this.Set(ref this.displayModes, value);
			}
		}

		public ThemeColor BackgroundColor
		{
			get
			{
				return this.backgroundColor;
			}
			set
			{
				// The color is marked user-set only when Set reports Success. After that it is
				// serialized and ignored by theme messages.
				if (this.Set(ref this.backgroundColor, value) == AssignmentResult.Success)
				{
					this.backgroundNonDefault = true;
				}
			}
		}

		public ThemeColor ForegroundColor
		{
			get
			{
				return this.foregroundColor;
			}
			set
			{
				if (this.Set(ref this.foregroundColor, value) == AssignmentResult.Success)
				{
					this.foregroundNonDefault = true;
				}
			}
		}

		public string Title
		{
			get
			{
				return this.title;
			}
			set
			{
				this.Set(ref this.title, value);
			}
		}

		public void AddTile(ITile tile)
		{
			this.Tiles.Add(tile);
		}

		public void AddTiles(IEnumerable<ITile> tiles)
		{
			this.Tiles.AddRange(tiles);
		}

		public bool RemoveTile(ITile tile)
		{
			return this.Tiles.Remove(tile);
		}

		public bool RequirePasscode
		{
			get
			{
				return this.requirePasscode;
			}
			set
			{
				this.Set(ref this.requirePasscode, value);
			}
		}

		public bool OpenInPrivateBrowsingMode
		{
			get
			{
				return this.openInPrivateBrowsingMode;
			}
			set
			{
				this.Set(ref this.openInPrivateBrowsingMode, value);
			}
		}

		/// <summary>
		/// Starts true, so a folder loaded from XML without a ShowImage element still shows its
		/// image.
		/// </summary>
		private bool showImage = true; // Default = true
		public bool ShowImage
		{
			get
			{
				return showImage;
			}
			set
			{
				this.Set(ref this.showImage, value);
			}
		}

		/// <summary>
		/// Child tiles in display order; Launch reads their Url values and ToXElement saves them in
		/// this order.
		/// </summary>
		public ObservableCollection<ITile> Tiles { get; } = new ObservableCollection<ITile>();

		/// <summary>
		/// TileType, Category, AddedOn, FavoriteId, Url, Command and the launch actions are not
		/// copied either.
		/// </summary>
		public void CopyValuesToTile(ITile tile)
		{
			// NOTE: The tiles collection is not copied.
			tile.Id = id;
			tile.BackgroundColor = backgroundColor;
			tile.DisplayModes = displayModes;
			tile.ForegroundColor = foregroundColor;
			tile.FrontImageUrl = frontImageUrl;
			tile.OpenInPrivateBrowsingMode = openInPrivateBrowsingMode;
			tile.RequirePasscode = requirePasscode;
			tile.RegionId = this.RegionId;
			tile.ShowImage = showImage;
			tile.Title = title;
		}

		#endregion

		#region Command impl and helper methods

		protected virtual bool CanLaunch(object arg)
		{
			return true;
		}

		public Action PreLaunchAction { get; set; }
		public Action PostLaunchAction { get; set; }

		/// <summary>
		/// Runs in this order: pre-launch action, passcode check, private-browsing request, URL
		/// collection, then the publishes. Any early return skips PostLaunchAction even though
		/// PreLaunchAction has already run. Example: child tiles with Url values "a", " " and null
		/// publish one OpenPagesRequest containing only "a".
		/// </summary>
		protected virtual async void Launch(object arg)
		{
			if (this.PreLaunchAction != null)
			{
				SafeExecutor.ExecuteSafely(this.PreLaunchAction);
			}

			var messenger = Dependency.Resolve<IMessenger>();

			// Check Passcode
			if (requirePasscode)
			{
				var passcodeService = Dependency.Resolve<IPasscodeService>();
				if (!await passcodeService.RequestPasscodeFromUserAsync())
				{
					// Bailout
					return;
				}
			}

			// Check for PrivateBrowsing
			if (openInPrivateBrowsingMode)
			{
				// Cancel is read only after PublishAsync completes, so a subscriber must set it
				// while handling the request.
				var message = new PrivateBrowsingRequest(this);
				await messenger.PublishAsync(message);
				if (message.Cancel)
				{
					// Bailout
					return;
				}
			}

			var urls = new List<string>();

			foreach (var tile in this.Tiles)
			{
				var url = tile.Url;

				if (!string.IsNullOrWhiteSpace(url))
				{
					urls.Add(url);
				}
			}

			if (urls.Count < 1)
			{
				// Bailout
				return;
			}

			// Neither publish is awaited, so PostLaunchAction runs without waiting for them to
			// complete.
			messenger.PublishAsync(new BrowserModel.OpenPagesRequest(this, urls));
			messenger.PublishAsync(new TilePerformedActionEventArgs(this, this));

			if (this.PostLaunchAction != null)
			{
				SafeExecutor.ExecuteSafely(this.PostLaunchAction);
			}
		}

		#endregion

		#region Private helper methods

		/// <summary>
		/// FromXElement and ToXElement share these names. Both use nameof on the constants, which
		/// gives the same text as each value, while Root is used by its value.
		/// </summary>
		internal static class XmlNames
		{
			internal const string Root = "TileFolder";
			internal const string ClassVersion = "ClassVersion";
			internal const string Id = "Id";
			internal const string Title = "Title";
			internal const string BackgroundColor = "BackgroundColor";
			internal const string ForegroundColor = "ForegroundColor";
			internal const string TileType = "TileType";
			internal const string Category = "Category";
			internal const string AddedOn = "AddedOn";
			internal const string FrontImageUrl = "FrontImageUrl";
			internal const string RegionId = "RegionId";
			internal const string Tiles = "Tiles";
            internal const string RequirePasscode = "RequirePasscode";
            internal const string OpenInPrivateBrowsingMode = "OpenInPrivateBrowsingMode";
			internal const string ShowImage = "ShowImage";
		}

		#endregion
	}
}
