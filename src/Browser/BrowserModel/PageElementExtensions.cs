/*
 * Translates an Android WebView HitTestResult into the app's PageElementType with an explicit
 * switch. Each of the ten listed values maps to the PageElementType member with the same name
 * minus the Type suffix, for example AnchorType to Anchor and EditTextType to EditText, while
 * Unknown maps to Unknown. Any value outside those ten cases does not fall back to Unknown; the
 * default branch throws ArgumentOutOfRangeException, naming the value, so callers must expect an
 * exception for unlisted results.
 */
using System;
namespace Lanrabex.Browser.BrowserModel {
    static class PageElementExtensions {
        public static PageElementType ToElementType(this Android.Webkit.HitTestResult hitTestResult) {
            switch (hitTestResult) {
                case Android.Webkit.HitTestResult.Unknown:
                    return PageElementType.Unknown;
                case Android.Webkit.HitTestResult.AnchorType:
                    return PageElementType.Anchor;
                case Android.Webkit.HitTestResult.PhoneType:
                    return PageElementType.Phone;
                case Android.Webkit.HitTestResult.GeoType:
                    return PageElementType.Geo;
                case Android.Webkit.HitTestResult.EmailType:
                    return PageElementType.Email;
                case Android.Webkit.HitTestResult.ImageType:
                    return PageElementType.Image;
                case Android.Webkit.HitTestResult.ImageAnchorType:
                    return PageElementType.ImageAnchor;
                case Android.Webkit.HitTestResult.SrcAnchorType:
                    return PageElementType.SrcAnchor;
                case Android.Webkit.HitTestResult.SrcImageAnchorType:
                    return PageElementType.SrcImageAnchor;
                case Android.Webkit.HitTestResult.EditTextType:
                    return PageElementType.EditText;
                default:
                    throw new ArgumentOutOfRangeException("Unknown HitTestResult " + hitTestResult.ToString());
            }
        }

    }
}
