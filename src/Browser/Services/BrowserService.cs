/*
 * Clears the web view's saved form data, logins, cookies, cache and web storage, and switches
 * cookie acceptance on or off. Each method works synchronously and returns a task that has already
 * completed.
 */
using System.Threading.Tasks;
using Android.Content;
using Android.Webkit;
using Calcium;
using Calcium.Services;

namespace Lanrabex.Browser.Services
{
	/// <summary>
	/// The web view's own stores: cookies, cache, form data and saved logins.
	/// </summary>
	class BrowserService : IBrowserService
	{
		/// <summary>
		/// This is resolved again on every access, so each call uses whichever Context is
		/// registered at that moment.
		/// </summary>
		static WebViewDatabase Database => WebViewDatabase.GetInstance(Dependency.Resolve<Context>());

		public Task DeleteSavedFormDataAsync()
		{
			Database.ClearFormData();
			return Task.CompletedTask;
		}

		public Task DeleteUsernameAndPasswordsAsync()
		{
			Database.ClearUsernamePassword();
			// Two stores are cleared: page logins and HTTP authentication credentials.
			Database.ClearHttpAuthUsernamePassword();
			return Task.CompletedTask;
		}

		public Task ClearCookiesAsync()
		{
			CookieManager.Instance.RemoveAllCookie();
			CookieManager.Instance.Flush();
			return Task.CompletedTask;
		}

		public Task ClearCacheAsync()
		{
			// A temporary WebView is created only to call ClearCache. Passing true also deletes
			// the cache files on disk.
			new WebView(Dependency.Resolve<Context>()).ClearCache(true);
			WebStorage.Instance.DeleteAllData();
			return Task.CompletedTask;
		}

		public bool AcceptsAndProvidesCookies
		{
			get => CookieManager.Instance.AcceptCookie();
			set
			{
				// Returning early when the value is unchanged means AcceptsCookiesChangedEvent is
				// published only on a real change.
				if (value == CookieManager.Instance.AcceptCookie())
					return;
				CookieManager.Instance.SetAcceptCookie(value);
				Dependency.Resolve<IMessenger>().PublishAsync(new AcceptsCookiesChangedEvent(this, value));
			}
		}
	}
}
