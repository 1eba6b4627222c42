/*
 * Supplies navigation arguments that open the configured home page in a new tab and remembers the
 * last home page URL read from AppSettings. It rereads that URL whenever a
 * HomepageUrlChangedMessage arrives.
 */
using System;
using System.Threading.Tasks;
using Calcium;
using Calcium.Messaging;
using Calcium.Services;
using Lanrabex.Browser.BrowserModel;

namespace Lanrabex.Browser.Settings
{
	internal class HomepageResolver : IHomepageResolver, IMessageSubscriber<HomepageUrlChangedMessage>
	{
		/// <summary>
		/// This is static, so it is shared by every instance. It stays null until
		/// CreateHomepageArgsAsync runs.
		/// </summary>
		private static string homePageUrl;

		public HomepageResolver(IMessenger messenger)
		{
			messenger.Subscribe(this);
		}

		public async Task<NavigateCommandArgs> CreateHomepageArgsAsync()
		{
			homePageUrl = AppSettings.Instance.HomePageUrl;

			return new NavigateCommandArgs(
				AppSettings.Instance.HomePageUrl,
				BrowserModel.TabMode.New,
				true,
				NavigationOptions.SaveHistory,
				null,
				NavigateRequestOrigin.Internal);
		}

		public string HomePageUrl
		{
			get
			{
				// A null, empty or whitespace URL falls back to "about:blank".
				if (string.IsNullOrWhiteSpace(homePageUrl))
				{
					return "about:blank";
				}

				return homePageUrl;
			}
		}

		public async Task ReceiveMessageAsync(HomepageUrlChangedMessage message)
		{
			// The message's URL is ignored; the value is read again from AppSettings.
			await this.CreateHomepageArgsAsync();
		}
	}
}
