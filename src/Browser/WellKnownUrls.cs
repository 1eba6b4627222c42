using System.Diagnostics.CodeAnalysis;

namespace Lanrabex.Browser
{
    internal static class WellKnownUrls
    {
		internal static class CommandUrls
		{
			/// <summary>
			/// CommandUrls is its own nested type, so these values are computed when it is first
			/// used, after WellKnownUrls has set BrowserScheme. Within the outer class, an
			/// initializer placed above BrowserScheme would read null instead.
			/// </summary>
			public static readonly string UserHomePage = BrowserScheme+"home";
			public static readonly string StartPage = BrowserScheme+"start";
			public static readonly string Commands = BrowserScheme + "commands";
			public static readonly string Settings = BrowserScheme + "settings";
		}


		public static readonly string BlankPageUrl = "about:blank";
        public static readonly string BlankPageForPrivateBrowsingUrl = "about:blank";
        public static readonly string IsolatedStorageScheme = "isostore:/";
		public static readonly string DrawableStorageScheme = "drawable:/";
		public static readonly string Base64Scheme = "base64:/";
		public static readonly string VisibleStorageScheme = "visiblestorage://";
		public static readonly string HttpLocalHost = "http://127.0.0.1";
		public static readonly string BrowserScheme= "browser://";

		/// <summary>
		/// Both fields hold the same id; the encoded form writes the colon as %3A so that it can
		/// sit inside a URL.
		/// </summary>
		internal static readonly string GoogleCseIdEncoded = "partner-pub-YOUR_PUBLISHER_ID%3AYOUR_CSE_ID";

		internal static readonly string GoogleCseId = "partner-pub-YOUR_PUBLISHER_ID:YOUR_CSE_ID";

		public static readonly string AppFacebookPage = "https://social.example/SurfyBrowser";



        public static readonly string CompanyPage = "https://www.vendor.example";

          /// <summary>
          /// Ends in a url= query parameter, so a target address is appended after it.
          /// </summary>
          public static readonly string AffiliateRedirect = "https://www.vendor.example/Affiliates/Redirect.aspx?url=";
		public static readonly string AppHelp = "https://www.vendor.example/Products/AirlockBrowser/UserGuides/V2/";

		public static readonly string ReportIssue = "https://code.example/vendor/SurfyBrowser/issues";
		public static readonly string RequestFeature = "https://code.example/orgs/vendor/discussions/11";
		public static readonly string ScriptingExamples = "https://www.vendor.example/Products/AirlockBrowser/Scripting/V2/Samples/";

		/// <summary>
		/// These two fields hold a ${a:ExternalStorageDirectory} token in place of a literal
		/// directory.
		/// </summary>
		public static readonly string ConfigurationAutoApplyWithoutExtension = "file://${a:ExternalStorageDirectory}/Enterprise/Browser/Config";
		public static readonly string ApiKeyFile = "file://${a:ExternalStorageDirectory}/Enterprise/Browser/ApiKey.txt";

		public static readonly string RemoteConfig = "https://www.vendor.example/AppContent/IndustrialBrowser/Settings/V1/Settings.jpg";



        public static class LanrabexUrls
        {
            public static readonly string RequestQuote = "https://www.vendor.example/RequestQuote/index.html?ProductId=IndustrialAndroid";
        }
    }
}
