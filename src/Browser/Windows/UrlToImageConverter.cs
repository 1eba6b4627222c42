/*
 * Resolves image URLs that carry one of four app-specific prefixes into Android drawables for data
 * binding. The prefix picks the source: isolated storage, a base64 payload, a file under the app's
 * local folder, or a numeric drawable resource id. Each drawable is cached by its full URL in a
 * shared drawable cache, and file bytes go into a shared byte cache, so repeat calls skip decoding
 * or disk reads. URLs without a known prefix return null, and exceptions during loading are logged
 * rather than thrown.
 */
using System;
using System.Globalization;
using System.IO;
using System.IO.IsolatedStorage;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Support.V4.Content;
using Calcium;
using Calcium.IO;
using Calcium.Logging;
using Calcium.MissingTypes.System.Windows.Data;
using Lanrabex.Browser.UI;
using Lanrabex.Browser.Windows;
using Lanrabex.Data;
using Lanrabex.UI;

namespace Lanrabex.Browser.Windows
{
    public class UrlToImageConverter : IValueConverter
    {
        private readonly IInMemoryImageCache cache = Dependency.Resolve<IInMemoryImageCache,InMemoryImageCache>(true);
        private readonly IInMemoryDrawableCache drawableCache = Dependency.Resolve<IInMemoryDrawableCache, InMemoryDrawableCache>(true);

        /// <summary>
        /// The prefixes are read from WellKnownUrls once per type and compared with a plain
        /// StartsWith.
        /// </summary>
        private static readonly string isoStorePrefix = WellKnownUrls.IsolatedStorageScheme;
        private static readonly string drawableStoragePrefix = WellKnownUrls.DrawableStorageScheme;
        private static readonly string base64Scheme = WellKnownUrls.Base64Scheme;
        private static readonly string visibleStorageScheme = WellKnownUrls.VisibleStorageScheme;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string url = value as string;
            if (String.IsNullOrWhiteSpace(url))
            {
                return null;
            }
            return RetrieveDrawable(url);
        }
    
        public Drawable RetrieveDrawable(string url)
        {
            // A match on the isolated-storage prefix rules out the others. The remaining checks
            // are independent, so both the stripping chain below and the loading branches give
            // precedence to base64, then visible storage, then drawable resource.
            bool isIsoStorageUrl = url.StartsWith(isoStorePrefix);
            bool isBase64 = !isIsoStorageUrl && url.StartsWith(base64Scheme);
            bool isDrawableRef = !isIsoStorageUrl && url.StartsWith(drawableStoragePrefix);
            bool isVisibleStorageRef = !isIsoStorageUrl && url.StartsWith(visibleStorageScheme);
            
            Drawable drawable = null;

            if (isIsoStorageUrl || isDrawableRef || isBase64 || isVisibleStorageRef)
            {
                string strippedUri;

                if (isIsoStorageUrl)
                {
                    // Only the prefix is removed. The remainder is the storage path, the base64
                    // text or the resource id.
                    strippedUri = url.Substring(isoStorePrefix.Length);
                }
                else if(isBase64)
                {
                    strippedUri = url.Substring(base64Scheme.Length);
                }
                else if (isVisibleStorageRef)
                {
                    strippedUri = url.Substring(visibleStorageScheme.Length);
                }
                else
                {
                    strippedUri = url.Substring(drawableStoragePrefix.Length);
                }
                
                try
                {
                    // Resolving the context sits inside the try, so a failure here is logged and
                    // null is returned.
                    Context context = Dependency.Resolve<Context>();
                    // A cached drawable is returned as is, so callers of the same URL share one
                    // instance. A cached null is ignored and the image is loaded again.
                    if (drawableCache.TryGetCacheItem(url, out drawable) && drawable != null)
                    {
                        return drawable;
                    }

                    if (isBase64)
                    {
                        // Base64 payloads skip the byte cache; only the decoded drawable is
                        // stored.
                        drawable = new BitmapDrawable(BitmapUtility.CreateBitmapFromBase64String(strippedUri));
                        drawableCache[url] = drawable;
                        return drawable;
                    }

                    if (isIsoStorageUrl)
                    {
                        byte[] bytes;
                        // Bytes come from the byte cache when present; otherwise the file is read.
                        // A missing file leaves bytes null, so no drawable is built and null is
                        // returned without an error.
                        if (!cache.TryGetImageBytes(url, out bytes) || bytes == null)
                        {
                            using (IsolatedStorageFile isoStore = IsolatedStorageFile.GetUserStoreForApplication())
                            {
                                if (isoStore.FileExists(strippedUri))
                                {
                                    using (Stream fileStream = isoStore.OpenFile(strippedUri, FileMode.Open, FileAccess.Read))
                                    {
                                        bytes = fileStream.ToBytes();
                                    }
                                    // Both caches are keyed by the full URL, prefix included, not
                                    // by the stripped path.
                                    cache[url] = bytes;
                                }
                            }
                        }
                        if (bytes != null)
                        {
                            drawable = new BitmapDrawable(context.Resources,
                                BitmapFactory.DecodeByteArray(bytes, 0, bytes.Length));
                            drawableCache[url] = drawable;
                        }
                    }
                    else if (isVisibleStorageRef)
                    {
                        byte[] bytes;
                        if (!cache.TryGetImageBytes(url, out bytes) || bytes == null)
                        {
                            string localStoreDir = global::Windows.Storage.ApplicationData.Current.LocalFolderPath;
                            // If the stripped part is itself an absolute path, Path.Combine
                            // returns it unchanged and the local folder is ignored.
                            string sourcePath = Path.Combine(localStoreDir, strippedUri);
                            if (File.Exists(sourcePath))
                            {
                                using (FileStream fileStream = File.OpenRead(sourcePath))
                                {
                                    bytes = fileStream.ToBytes();
                                }
                                cache[url] = bytes;
                            }
                        }
                        if (bytes != null)
                        {
                            drawable = new BitmapDrawable(context.Resources,
                                BitmapFactory.DecodeByteArray(bytes, 0, bytes.Length));
                            drawableCache[url] = drawable;
                        }
                    }
                    else
                    {
                        // The remainder must parse as an int resource id, so a remainder of '42'
                        // is passed to GetDrawable. Non-numeric text throws FormatException, which
                        // the catch below logs.
                        int imageResId = int.Parse(strippedUri);
                        drawable = ContextCompat.GetDrawable(context, imageResId);
                        drawableCache[url] = drawable;
                    }
                }
                catch (Exception e)
                {
                    // Every source logs the same message and swallows the exception, then the
                    // drawable built so far, usually null, is returned.
                    Dependency.Resolve<ILog>().Error("Unable to retrieve hub background image from storage.", e);
                }
            }
            return drawable;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Drawables cannot be turned back into URLs, so the converter supports one-way
            // bindings only.
            throw new NotImplementedException();
        }
    }
}
