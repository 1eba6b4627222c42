/*
 * Builds JavaScript source text by joining strings: it wraps code in an immediately invoked
 * function, flattens line breaks to spaces, escapes unescaped quotes, and wraps code in a
 * try/catch that reports errors through hsv12Private. The try/catch wrappers place a single-line,
 * quote-escaped copy of the script inside a single-quoted JS string, so the reported message can
 * quote the failing code.
 */
using System;
using System.Text.RegularExpressions;

namespace Lanrabex.Browser.BrowserModel {
	class JavaScriptUtility {
		internal static string WrapInImmediateFunction(string javaScript) {
			return  "(function () { " + javaScript + " })();";
		}
		internal static string RemoveLinebreaks(string text) {
			return Regex.Replace(text, @"\r\n?|\n", " ");
		}
		internal static string ReplaceUnescapedSingleQuotes(string input, string replacement = @"\'") {
			// The prefix group is either the start of the text, or a non-backslash character
			// followed by an even run of backslashes, and it is kept in the output; for it's the
			// prefix is t, giving it\'s.
			return Regex.Replace(input, @"(?<prefix>(^|[^\\])(\\\\)*|'*)(?<quote>')", "${prefix}" + replacement);
		}
		internal static string ReplaceUnescapedDoubleQuotes(string input, string replacement = @"\""") {
			return Regex.Replace(input, @"(?<prefix>(^|[^\\])(\\\\)*|""*)(?<quote>"")", "${prefix}" + replacement);
		}
		internal static string WrapInUserErrorTryCatch(string javaScript, string callerId) {
			// Only the copy placed in the message literal is escaped and flattened; the try block
			// runs the raw script unchanged.
			string fixedScript = RemoveLinebreaks(ReplaceUnescapedSingleQuotes(javaScript));
			return @"try { 
" + javaScript + @"
} catch (e) {
	var message = '" + callerId + "e: ' + JSON.stringify(e, Object.getOwnPropertyNames(e)) + '  js: " + fixedScript + @"'; 
	hsv12Private.NotifyUserJavaScriptError(message);
}";
		}
		internal static string WrapInSystemErrorTryCatch(string javaScript, string callerId) {
			string fixedScript = RemoveLinebreaks(ReplaceUnescapedSingleQuotes(javaScript));
			return @"try { 
" + javaScript + @"
} catch (e) {
	var message = '" + callerId + "e: ' + JSON.stringify(e, Object.getOwnPropertyNames(e)) + '  js: " + fixedScript + @"'; 
	hsv12Private.NotifySystemJavaScriptError(message);
}";
		}

        internal static string EvalScriptName { get; } = "eval";
    }
}
