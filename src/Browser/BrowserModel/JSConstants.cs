/*
 * Groups three internal constant strings, named as prefixes for script exception, non-JSON and
 * base64-encoded JSON results.
 */
namespace Lanrabex.Browser.BrowserModel {
	class JSConstants {
        internal const string JSExceptionPrefix = "78127174F52D4B9B90C84A4FD914C2F9";
        internal const string NonJsonPrefix = "B982AD5438684C3EADA70E132E0EE8D8";
        internal const string DecodeJsonInBase64Prefix = "EED0F6CB887C4CBF818D1D332FF012A6";
    }
}
