/*
 * Loads the hub background image into ViewBackground and converts a Theme to and from XML.
 * CreateViewBackground picks an image source in order: a local file restored from embedded base64,
 * then the URL itself, then the bundled resource image. FromXElement writes backing fields and
 * NonDefault flags directly, builds the background at once, and recomputes derived colors at the
 * end. ToXElement writes only flagged values and embeds the current background bitmap as base64,
 * so FromXElement and CreateViewBackground can rebuild the image on a device that lacks the local
 * file.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.IsolatedStorage;
using System.Xml.Linq;
using Android.Graphics.Drawables;
using Calcium;
using Lanrabex.Storage;
using Lanrabex.UI;
using Lanrabex.Browser.Views;

namespace Lanrabex.Browser.Theming
{
	public partial class Theme
	{
        /// <summary>
        /// Fills ViewBackground from BackgroundImageUrl. For an isolated-storage URL whose file is
        /// gone but embedded base64 exists (for instance after an import), the image is restored to
        /// local storage and the URL rewritten. Any failure is logged and leaves the previous
        /// background in place.
        /// </summary>
        private void CreateViewBackground()
        {
            // The whole body is guarded, including the resource decode, so no failure leaves this
            // method.
            try
            {
                Drawable drawable = null;

                // The default URL skips both loading paths and goes straight to the bundled
                // resource below. A null URL is not equal to the default, so it throws at
                // StartsWith and is handled by the catch.
                if (this.backgroundImageUrl != DefaultHubBackgroundImageUrl)
                {
                    // Stays true unless the base64 restore below supplies the drawable.
                    var downloadFromServer = true;

                    if (this.backgroundImageUrl.StartsWith(isoStorePrefix))
                    {
                        // Strips the scheme prefix, leaving the path inside isolated storage; a
                        // URL of the prefix followed by a/b.jpg gives a/b.jpg.
                        var fileName = this.backgroundImageUrl.Substring(isoStorePrefix.Length);

                        // The store is disposed when this block ends, so the restore and save
                        // below must finish inside it.
                        using (var isoStore = IsolatedStorageFile.GetUserStoreForApplication())
                        {

                            var noFile = !isoStore.FileExists(fileName);
                            var haveBase64 = !string.IsNullOrWhiteSpace(this.backgroundImageBase64);

                            // If the file exists, or there is no base64, the isolated-storage URL
                            // is passed to the converter unchanged.
                            if (noFile && haveBase64)
                            {
                                downloadFromServer = false;
                                // The base64 text is joined to the base64 scheme, so the same
                                // converter that loads URLs decodes it.
                                drawable = this.urlToImageConverter.RetrieveDrawable(WellKnownUrls.Base64Scheme + this.backgroundImageBase64);
                                // If the converter returns null or a drawable that is not a
                                // BitmapDrawable, reading Bitmap throws and the catch leaves the
                                // previous background in place.
                                var bitmap = (drawable as BitmapDrawable).Bitmap;
                                // Only the last path segment is kept, so a/b/c.jpg is saved as
                                // c.jpg in the fixed directory.
                                var imageName = Path.GetFileName(fileName);
                                var directory = "Themes/User/HubBackgroundImages";
                                StorageUtility.SaveImage(bitmap, isoStore, directory, imageName);
                                // The URL is rewritten to the fixed directory so later loads find
                                // the restored file instead of decoding base64 again.
                                this.backgroundImageUrl = isoStorePrefix + directory + "/" + imageName;
                                // Flagged so the next ToXElement writes the rewritten URL rather
                                // than leaving it out.
                                this.backgroundImageUrlNonDefault = true;
                            }
                        }
                    }

                    if (downloadFromServer)
                    {
                        // A non-default URL that the converter cannot load may give null, which
                        // falls through to the resource image.
                        drawable = this.urlToImageConverter.RetrieveDrawable(this.backgroundImageUrl);
                    }
                }

                // Also reached for the default URL; the bundled resource image is used whenever
                // nothing else produced a drawable.
                if (drawable == null)
                {
                    // The image is decoded through BitmapUtility's sampled decode from the
                    // application's resources.
                    drawable = new Android.Graphics.Drawables.BitmapDrawable(BitmapUtility.DecodeSampledBitmapFromResource(Android.App.Application.Context.Resources, Resource.Drawable.ConsumerBackground));
                }

                // Assigned through the property so Set raises a change notification and bound
                // views pick up the new image.
                this.ViewBackground = drawable;
            }
            catch (Exception exc)
            {
                // Breaks only when a debugger is attached; in normal runs the exception is just
                // logged.
                if (Debugger.IsAttached)
                {
                    Debugger.Break();
                }
                // The logger is resolved from the Dependency container at the point of failure and
                // records at Debug level.
                Dependency.Resolve<Calcium.Logging.ILog>().Debug("Exception raised when setting theme background.", exc);
            }
        }

        /// <summary>
        /// Accepts either a wrapper containing a &lt;Theme&gt; element or the &lt;Theme&gt; element
        /// itself. Backing fields are written directly so that only one refresh runs, at the end.
        /// </summary>
        public void FromXElement(XElement element)
        {
            // A null element throws here, before any field is changed.
            AssertArg.IsNotNull(element, nameof(element));

            // Looks for a direct child named Theme, which is what ToXElement produces as its root.
            var rootElement = element.Element(XmlNames.Root);

            if (rootElement == null)
            {
                rootElement = element;
            }
            // One out variable is reused for every color lookup; each assignment reads it right
            // after its own successful try.
            ThemeColor themeColor;

            // A color that is absent or does not convert leaves both the current value and its
            // flag unchanged, so loading a partial theme keeps earlier settings.
            if (TryConvertToThemeColor(rootElement, XmlNames.AppBarBackgroundColor, out themeColor))
            {
                this.appBarBackgroundColor = themeColor;
                this.appBarBackgroundColorNonDefault = true;
            }

            if (TryConvertToThemeColor(rootElement, XmlNames.AppBarForegroundColor, out themeColor))
            {
                this.appBarForegroundColor = themeColor;
                this.appBarForegroundColorNonDefault = true;
            }

            if (TryConvertToThemeColor(rootElement, XmlNames.BrowserTabFillColor, out themeColor))
            {
                this.browserTabFillColor = themeColor;
                this.browserTabFillColorNonDefault = true;
            }

            if (TryConvertToThemeColor(rootElement, XmlNames.BrowserTabForegroundColor, out themeColor))
            {
                this.browserTabForegroundColor = themeColor;
                this.browserTabForegroundColorNonDefault = true;
            }

            CornerRadius cornerRadius;

            // A stored radius equal to the default is not flagged, so the next save leaves it out.
            if (TryConvertToCornerRadius(rootElement, XmlNames.BrowserTabCornerRadius, out cornerRadius) && !cornerRadius.Equals(BrowserTabDefaultCornerRadius))
            {
                this.browserTabCornerRadius = cornerRadius;
                this.browserTabCornerRadiusNonDefault = true;
            }

            if (TryConvertToThemeColor(rootElement, XmlNames.AccentColor, out themeColor))
            {
                this.accentColor = themeColor;
                this.accentColorNonDefault = true;
            }

            if (TryConvertToThemeColor(rootElement, XmlNames.ForegroundColor, out themeColor))
            {
                this.foregroundColor = themeColor;
                this.foregroundColorNonDefault = true;
            }

            // Both theme types are assigned on every call, unlike the colors, so they are replaced
            // by whatever ConvertToThemeType returns for this element.
            this.hubThemeType = ConvertToThemeType(rootElement, XmlNames.HubThemeType);
            this.homeThemeType = ConvertToThemeType(rootElement, XmlNames.HomeThemeType);
            // Casting a missing element to string gives null rather than throwing.
            this.backgroundImageBase64 = (string)rootElement.Element(XmlNames.BackgroundImageBase64);
            // Must be read after the base64 so CreateViewBackground can restore a missing local
            // image from it.
            this.backgroundImageUrl = (string)rootElement.Element(XmlNames.BackgroundImageUrl);

            // Null, whitespace or the default URL all resolve to the default URL.
            if (!string.IsNullOrWhiteSpace(this.backgroundImageUrl) && this.backgroundImageUrl != DefaultHubBackgroundImageUrl)
            {
                this.backgroundImageUrlNonDefault = true;
            }
            else
            {
                this.backgroundImageUrl = DefaultHubBackgroundImageUrl;
            }

            // The background is built here at load time rather than lazily on first read of
            // ViewBackground.
            this.CreateViewBackground();

            // Runs once, after every base color has been written, so derived colors see the final
            // set.
            this.RefreshCalculatedColors();
        }

        /// <summary>
        /// Writes only user-set values. When a background image is set, the image is embedded as
        /// JPEG at quality 60 so the theme can be moved to another device.
        /// </summary>
        public XElement ToXElement()
        {
            // The version element is always written first, even when nothing else is flagged.
            var rootElement = new XElement(XmlNames.Root,
                                           new XElement(XmlNames.ClassVersion, classVersion));

            // Each block below writes a value only when its flag is set, so unset defaults are
            // absent from the output.
            if (this.appBarBackgroundColorNonDefault)
            {
                var appBarElement = this.appBarBackgroundColor.ToXElement();
                rootElement.Add(new XElement(XmlNames.AppBarBackgroundColor, appBarElement));
            }

            if (this.appBarForegroundColorNonDefault)
            {
                var appBarForegroundElement = this.appBarForegroundColor.ToXElement();
                rootElement.Add(new XElement(XmlNames.AppBarForegroundColor, appBarForegroundElement));
            }

            if (this.browserTabFillColorNonDefault)
            {
                var browserTabElement = this.browserTabFillColor.ToXElement();
                rootElement.Add(new XElement(XmlNames.BrowserTabFillColor, browserTabElement));
            }

            if (this.browserTabForegroundColorNonDefault)
            {
                var browserTabForegroundColorElement = this.browserTabForegroundColor.ToXElement();
                rootElement.Add(new XElement(XmlNames.BrowserTabForegroundColor, browserTabForegroundColorElement));
            }

            // Checks equality again, so a radius changed back to the default through the setter is
            // still left out.
            if (this.browserTabCornerRadiusNonDefault && !this.browserTabCornerRadius.Equals(BrowserTabDefaultCornerRadius))
            {
                var elementBody = ConvertCornerRadiusToString(this.browserTabCornerRadius);
                rootElement.Add(new XElement(XmlNames.BrowserTabCornerRadius, elementBody));
            }

            if (this.accentColorNonDefault)
            {
                var accentColorElement = this.accentColor.ToXElement();
                rootElement.Add(new XElement(XmlNames.AccentColor, accentColorElement));
            }

            // Guards against a null foreground assigned through the setter, which sets the flag
            // but has nothing to serialize.
            if (this.foregroundColorNonDefault && this.foregroundColor != null)
            {
                var foregroundColorElement = this.foregroundColor.ToXElement();
                rootElement.Add(new XElement(XmlNames.ForegroundColor, foregroundColorElement));
            }

            if (this.backgroundImageUrlNonDefault)
            {
                // The URL is added before the bitmap checks, so the early return below still
                // leaves the URL in the output.
                rootElement.Add(new XElement(XmlNames.BackgroundImageUrl, this.backgroundImageUrl));

                // Makes sure a drawable exists; a failure inside leaves viewBackground as it was.
                if (this.viewBackground == null)
                {
                    this.CreateViewBackground();
                }

                var bitmapDrawable = this.viewBackground as BitmapDrawable;

                // A non-bitmap drawable, or a background that could not be built, gives XML with
                // the URL but no embedded image.
                if (bitmapDrawable == null)
                {
                    return rootElement;
                }

                var bitmap = bitmapDrawable.Bitmap;
                var maxSideSize = 800;
                var width = bitmap.Width;
                var height = bitmap.Height;
                // Longest side is capped at 800 px, e.g. 1600x1200 scales to 800x600 with
                // proportions kept.
                var resizeBitmap = Math.Max(width, height) > maxSideSize;
                string imageBase64;

                if (resizeBitmap)
                {
                    double newWidth;
                    double newHeight;
                    ScalingTool.ScaleAndConstrainProportions(width, height, maxSideSize, maxSideSize, out newWidth, out newHeight);

                    // The scaled copy is disposed after encoding; the original bitmap is untouched
                    // because it still backs viewBackground.
                    using (var scaledBitmap = Android.Graphics.Bitmap.CreateScaledBitmap(bitmap, (int)newWidth, (int)newHeight, true))
                    {
                        imageBase64 = scaledBitmap.ToBase64(ImageFormat.Jpg, 60);
                    }
                }
                else
                {
                    imageBase64 = bitmap.ToBase64(ImageFormat.Jpg, 60);
                }

                // The base64 is re-encoded from the current bitmap, not copied from the value
                // FromXElement read.
                rootElement.Add(new XElement(XmlNames.BackgroundImageBase64, imageBase64));
            }

            return rootElement;
        }

        /// <summary>
        /// Element names shared by FromXElement and ToXElement; changing a value stops previously
        /// saved themes from loading that setting.
        /// </summary>
        private static class XmlNames
        {
            internal const string Root = "Theme";
            internal const string ClassVersion = "ClassVersion";
            internal const string BackgroundImageUrl = "BackgroundImageUrl";
            internal const string BackgroundImageBase64 = "BackgroundImageBase64";
            internal const string AppBarBackgroundColor = "AppBarBackgroundColor";
            internal const string AppBarTransparentBackgroundColor = "AppBarTransparentBackgroundColor";
            internal const string AppBarForegroundColor = "AppBarForegroundColor";
            internal const string BrowserTabFillColor = "BrowserTabFillColor";
            internal const string BrowserTabForegroundColor = "BrowserTabForegroundColor";
            internal const string BrowserTabCornerRadius = "BrowserTabCornerRadius";
            internal const string AccentColor = "AccentColor";
            internal const string ForegroundColor = "ForegroundColor";
            internal const string HubThemeType = "HubThemeType";
            internal const string HomeThemeType = "HomeThemeType";
            internal const string HubBackgroundImageUrl = "backgroundImageUrl";
        }
    }
}
