/*
 * Every icon is a one-character string constant, so it can be assigned directly as the text of a
 * button, label or menu item. The glyph appears only when that text is drawn in the Material Icons
 * font.
 */
namespace Lanrabex.Browser.Resources
{
	/// <summary>
	/// Characters of the Material Icons font, shown as command and menu icons.
	/// </summary>
	public static class MaterialIconCharacters
	{
		/// <summary>
		/// Being const, each value is copied into calling code when it is compiled, so changing one
		/// means rebuilding every project that uses it.
		/// </summary>
		public const string CheckMark = "\ue5ca";
		public const string DeleteSweep = "\ue16c";
		public const string Download = "\ue2c4";
		public const string EllipsisHorizontal = "\ue5d3";
		public const string EllipsisVertical = "\ue5d4";
		public const string Exit = "\ue879";
		public const string EyeCrossedOut = "\ue8f5";
		public const string FastForward = "\ue01f";
		public const string FastRewind = "\ue020";
		public const string Favourites = "\ue838";
		public const string Fingerprint = "\ue90d";
		public const string FolderShared = "\ue2c9";
		public const string Hamburger = "\ue5d2";
		public const string Help = "\ue887";
		public const string History = "\ue889";
		public const string Input = "\ue890";
		/// <summary>
		/// The names describe the glyph's picture rather than what it does, so they can serve any
		/// command with that look.
		/// </summary>
		public const string NewItem = "\ue145";
		public const string NewTab = "\ue8d8";
		public const string Options = "\ue8b8";
		public const string Palette = "\ue40a";
		public const string Pause = "\ue034";
		public const string PhoneAndroid = "\ue324";
		public const string Play = "\ue037";
		public const string Print = "\ue8ad";
		public const string Refresh = "\ue5d5";
		public const string Save = "\ue161";
		public const string Share = "\ue80d";
		public const string ShoppingCart = "\ue8cc";
		public const string Sort = "\ue164";
		public const string Spanner = "\ue869";
		public const string Stop = "\ue047";
		public const string SupervisorAccount = "\ue8d3";
		public const string Undo = "\ue166";
	}
}
