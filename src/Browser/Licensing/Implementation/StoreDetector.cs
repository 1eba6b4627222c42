/*
 * Detects which store installed the app from the installer package name. It maps the Amazon and
 * Play store packages and treats anything else, including no installer at all, as Unknown; the
 * answer is cached after the first read.
 */
using Android.App;
using Android.Content;

namespace Lanrabex.Browser.Licensing.Implementation
{
	class StoreDetector : IStoreDetector
	{
		private StoreId? storeId;

		public StoreId StoreId
		{
			get
			{
				if (!storeId.HasValue)
				{				
					Context context = Android.App.Application.Context;

					var installerPackageName = context.PackageManager.GetInstallerPackageName(context.PackageName);
					switch (installerPackageName)
					{
						case "com.amazon.venezia":
							storeId = StoreId.Amazon;
							break;
						case "com.android.vending":
							storeId = StoreId.GooglePlay;
							break;
						default:
							storeId = StoreId.Unknown;
							break;
					}
				}

				return storeId.Value;
			}
		}
	}
}
