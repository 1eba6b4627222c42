/*
 * A tile as settable properties covering theme colours, title, URL, image, progress, type, region,
 * display modes and passcode and private-browsing switches, plus a read-only Command. Implementers
 * raise PropertyChanged and are XML-convertible. FavoriteId links a tile to a favourite by Guid,
 * and RegionId is held as a string.
 */
using System;
using System.ComponentModel;
using System.Windows.Input;
using Calcium.IO;
using Lanrabex.Browser.Theming;

namespace Lanrabex.Browser.MenuModel
{
	public interface ITile : IXmlConvertible, INotifyPropertyChanged {
		ThemeColor BackgroundColor { get; set; }
		ThemeColor ForegroundColor { get; set; }
		string Title { get; set; }
		string Url { get; set; }
		Guid FavoriteId {get; set; }
		string FrontImageUrl { get; set; }
		string Id { get; set; }
		double Progress { get; set; }
		bool ProgressVisible { get; set; }
		ICommand Command { get; }
        TileType TileType { get; set; }
		string RegionId { get; set; }
        TileDisplayModes DisplayModes { get; set; }
		bool RequirePasscode { get; set; }
			bool OpenInPrivateBrowsingMode { get; set; }
		bool ShowImage { get; set; }
	}
}
