/*
 * Supplies ready-made JavaScript snippets as strings through internal static properties of a
 * static class nested in the partial JSScripts class. Each snippet is a verbatim literal, so every
 * doubled quote inside it becomes one double-quote character in the emitted script. One snippet
 * rewrites scanArgs.text from the scan fields. The others load an external script by URL, print
 * the page, or speak a fixed phrase.
 */
namespace Lanrabex.Browser.BrowserModel {
	internal partial class JSScripts {

		public static class UserTemplates {
			/// <summary>
			/// The script sets scanArgs.text to the symbology, the barcode and the barcode length
			/// joined by comma and space; for barcode "ABC" with symbology "x" the text becomes "x,
			/// ABC, 3".
			/// </summary>
			static readonly string barcodescan = @"var barcode = scanArgs.barcodeText;
var symbology = scanArgs.nativeSymbologyId;
/* By changing the text property you change what is inserted into a field. */
scanArgs.text = symbology + "", "" + barcode + "", "" + barcode.length;
/* Please see the documentation for ScanEventArgs field information. */";
			/// <summary>
			/// The script defines a loader that appends a script element to document.head and then
			/// calls it once; its onload and onerror handlers only hold commented-out logging.
			/// </summary>
			static readonly string loadexternalscript = @"function loadExternalScript(url) {
	var script = document.createElement('script');
	script.src = url;
	script.type = 'text/javascript';
	script.onload = function () {
		/* console.log('Script loaded successfully.'); */
	};
	script.onerror = function () {
		/* console.error('Error loading script.'); */
	};
	document.head.appendChild(script);
}

/* Call the function with the network path or URL to the external script. */
loadExternalScript('http://192.168.1.10/shared/scripts/external.js');";
			static readonly string printpage = @"airlock.printing.printPage();";
			static readonly string speaktext = @"airlock.speech.speakText(""Hi from Airlock Browser"");";
			internal static string BarcodeScan { get { return barcodescan; } }
			internal static string LoadExternalScript { get { return loadexternalscript; } }
			internal static string PrintPage { get { return printpage; } }
			internal static string SpeakText { get { return speaktext; } }
		}

	}
}
