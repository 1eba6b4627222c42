namespace Lanrabex.Browser.HtmlAppModel
{
	/// <summary>
	/// An HTML app: a package of pages the browser installs and hosts locally.
	/// </summary>
	public class HtmlApp
	{
		public string PackageId { get; set; }
		public string DisplayName { get; set; }
		public string Version { get; set; }
		public string Category { get; set; }
		public string LandingPage { get; set; }
		public string Logo150x150Path { get; set; }
		public bool Installed { get; set; }
	}
}
