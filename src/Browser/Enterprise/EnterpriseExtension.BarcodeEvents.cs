/*
 * Forwards barcode scans and scan errors from the messenger into the loaded page. Each event is
 * serialized to camel-cased JSON, Base64 encoded and passed to
 * pageHost.ii.publishNativeEvent_HSV12 under a native event name. A scan then runs these steps in
 * order: pre-scan keys, then, for wedge population methods only, the pre-scan scripts, the page's
 * keyboard wedge function and optional key emulation, and finally post-scan keys and post-scan
 * scripts. Scan handling is queued on the thread pool and serialized through the shared semaphore,
 * so one scan finishes before another starts. The page's reply to the publish call can replace the
 * inserted Text, and each pre-scan script can replace it again before the wedge sees it.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using Android.Views;
using Calcium;
using Calcium.Logging;
using Calcium.Messaging;
using Calcium.Services;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using Lanrabex.Browser.ApplicationModel;
using Lanrabex.Browser.BrowserModel;

namespace Lanrabex.Browser.Enterprise
{
    partial class EnterpriseExtension :
        IMessageSubscriber<BarcodeScannerDataReceivedEvent>,
        IMessageSubscriber<BarcodeReadErrorEvent>
    {
        /// <summary>
        /// Sends the error to the page as event scanning.onScanError. A canceled error, or a
        /// browser that is absent or hidden, produces no script call.
        /// </summary>
        async Task IMessageSubscriber<BarcodeReadErrorEvent>.ReceiveMessageAsync(BarcodeReadErrorEvent message)
        {
            // NOTE WELL: This method is called on a background thread.

            if (message.Cancel)
            {
                return;
            }

            // Reads the property once so that the null check and the later script call use the
            // same view model.
            var vm = this.BrowserViewModel;

            if (vm == null || !vm.Visible)
            {
                return;
            }

            // The camel-case resolver turns PascalCase C# property names into camelCase JavaScript
            // property names.
            var json = JsonConvert.SerializeObject(message, new JsonSerializerSettings { ContractResolver = new CamelCasePropertyNamesContractResolver() });
            // Base64 output contains no quotes, backslashes or line breaks, so the payload cannot
            // end the double-quoted JavaScript string literal built on the next lines.
            var base64 = Convert.ToBase64String(Encoding.UTF8.GetBytes(json));
            var nativeEvent = "scanning.onScanError";
            var javascript = $"pageHost.ii.publishNativeEvent_HSV12(\"{nativeEvent}\", \"{base64}\")";

            try
            {
                await vm.browserProxy.InvokeScriptAsync(javascript);
            }
            catch (Exception error)
            {
                // The failure is logged and not rethrown, so the exception does not leave this
                // handler.
                this.Log.Warn($"Unable to invoke enterprise script publishNativeEvent_HSV12 for scan error. {json}", error);
            }
        }

        /// <remarks>
        /// This method cannot be called on the UI thread as it relies on the browser controls javascript callback.
        /// </remarks>
        Task IMessageSubscriber<BarcodeScannerDataReceivedEvent>.ReceiveMessageAsync(BarcodeScannerDataReceivedEvent message)
        {
            // The scan work starts without being awaited and the method returns a completed task
            // at once. The publisher does not wait for the page, and the semaphore, created with a
            // count of 1, lets only one scan run at a time.
            Task.Run(async () =>
            {
                await semaphore.WaitAsync();

                try
                {
                    await this.ReceiveScannerEventAsync(message);
                }
                catch (Exception error)
                {
                    this.Log.Warn($"Scan event raised exception.", error);
                }
                finally
                {
                    // Releasing in finally means a scan that throws still frees the semaphore;
                    // without it every later scan would wait forever.
                    this.semaphore.Release();
                }
            });

            // Exceptions inside the queued work are caught there, so this task never reports how
            // the scan turned out.
            return Task.CompletedTask;
        }

        /// <summary>
        /// Runs the whole pipeline for one scan. It marks the message handled before any script
        /// runs, so later subscribers that check Handled skip it. When the browser is absent or
        /// hidden it returns without marking the message.
        /// </summary>
        private async Task ReceiveScannerEventAsync(BarcodeScannerDataReceivedEvent message)
        {
            if (message.Handled) { return; }

            var vm = this.BrowserViewModel;

            if (vm == null || !vm.Visible) { return; }

            message.Handled = true;

            var data = message.RawDataInBase64;
            var text = message.Text;

            // Scans with empty or whitespace text are dropped after being marked handled, so they
            // reach neither the page nor any handler that checks Handled.
            if (string.IsNullOrWhiteSpace(text))
            {
                return; // bail out, if arg text (barcode text) is null because I can't escape arg text.
            }

            // The "o" format gives round-trip ISO 8601 text, which JavaScript can parse.
            var timestamp = message.Timestamp.ToString("o");

            var scannerId = message.ScannerDeviceId;
            if (scannerId != null)
            {
                // JsonEscape puts a backslash before '/', '\' and '"', so scanner/1 becomes
                // scanner\/1. A null id stays null.
                scannerId = JsonEscape(scannerId);
            }


            // Yields so that the rest of the pipeline continues as a separate continuation.
            await Task.Yield();

            var populationMethod = this.RemoteApplication.PopulationMethod;
            // The wedge steps (pre-scan scripts, wedge call and key emulation) run only for
            // EmulateKeyboard and SetText. Any other population method goes straight to post-scan
            // keys and scripts.
            var wedgeEnabled = populationMethod == PopulationMethod.EmulateKeyboard || populationMethod == PopulationMethod.SetText;

            // Text is the value to insert: prefix + barcode + postfix. For example, prefix "[" and
            // postfix "]" with barcode 123 give "[123]". A null prefix or postfix adds nothing.
            // BarcodeText keeps the bare barcode.
            var jsArgs = new JSScanArgs
            {
                RawDataInBase64 = data,
                Text = RemoteApplication.ScannedTextPrefix + text + RemoteApplication.ScannedTextPostfix,
                BarcodeText = text,
                SourceScanner = scannerId,
                SymbologyName = message.SymbologyName,
                Timestamp = timestamp,
                MoveToNextField = RemoteApplication.KeyboardWedgeMoveToNextField,
                InsertMode = (int)RemoteApplication.ScanInsertMode,
                NativeSymbologyId = message.NativeSymbologyId,
                PopulationMethod = (int)populationMethod         
            };

            // jsArgsJson is rebuilt every time jsArgs.Text changes, so each later script stage
            // sees the newest text.
            var jsArgsJson = JsonSerialize(jsArgs);

            var jsArgsB64 = Convert.ToBase64String(Encoding.UTF8.GetBytes(jsArgsJson));
            var nativeEvent = "scanning.onScan";
            var javascript = $"pageHost.ii.publishNativeEvent_HSV12(\"{nativeEvent}\", \"{jsArgsB64}\")";
            object returnedArgsInBase64 = null;

            try
            {
                // Stays null when the invoke fails or the page returns nothing; in either case the
                // Text built above is kept.
                returnedArgsInBase64 = await vm.browserProxy.InvokeScriptAsync(javascript);
            }
            catch (Exception error)
            {
                this.Log.Warn($"Unable to invoke enterprise script publishNativeEvent_HSV12 {jsArgsJson}", error);
            }

            // The returned value is parsed directly as JSON text into JSScanArgs; it is not
            // Base64-decoded.
            if (returnedArgsInBase64 != null) // valid json, converted returned arguments back into an object and can now process as usual after remaking jsArgsJson
            {
                JSScanArgs returnedArgsInBase64_Json = null;
                try
                {
                    returnedArgsInBase64_Json = JsonConvert.DeserializeObject<JSScanArgs>(returnedArgsInBase64.ToString());
                }
                catch (Exception error)
                {
                    this.Log.Warn("Unable to convert returned args from publishNativeEvent_HSV12 ", error);
                }

                if (returnedArgsInBase64_Json != null)
                {
                    // Only Text is taken from the page's reply and other returned fields are
                    // ignored. A reply without a text field sets Text to null.
                    jsArgs.Text = returnedArgsInBase64_Json.Text; //  copy modified values from the javascript to the .NET layer and recreate the jsargs json with the modified Text value.
                    jsArgsJson = JsonSerialize(jsArgs);
                }
            }

            await Task.Yield();

            // Template shared by the pre-scan and post-scan scripts. ${jsArgsJson} sits inside
            // single quotes, so it must be filled with EscapeJsStringLiteral output. ${userJS} is
            // the user script, which can read and change scanArgs. The immediate function returns
            // scanArgs, so its changed state comes back as the invoke result. If parsing fails,
            // scanArgs stays undefined and the user script still runs.
            var barcodeJS = @"(function () {
	var scanArgs; 
	try {
		var wedgeJson = '${jsArgsJson}'; 
		if (typeof wedgeJson == 'object')
		{
			scanArgs = wedgeJson;
		}
		else
		{
			scanArgs = JSON.parse(wedgeJson);
		}
	} catch (e) {
		var message = ""Create Wedge Json "" + JSON.stringify(e);
		console.log(message);
		hsv12Private.NotifySystemJavaScriptError(message);
	} 

	${userJS}

	return scanArgs;
})();
";

            // Pre-scan keys are sent on the UI thread before the wedge steps, whatever the
            // population method.
            if (!String.IsNullOrWhiteSpace(this.RemoteApplication.PreScanKeys))
            {
                await Task.Yield();
                await this.SendKeysOnUIThread(this.RemoteApplication.PreScanKeys);
                await Task.Yield();
            }

            if (wedgeEnabled)
            {

                // Takes the enabled BeforeBarcodeWedgeInsert items in JavaScriptItems order. Each
                // script receives the Text left by the one before it.
                var preScanJS = RemoteApplication.JavaScriptItems.Where(x => x.ExecutionEvent == ScriptExecutionEvent.BeforeBarcodeWedgeInsert && x.Enabled);

                foreach (var prescan in preScanJS)
                {

                    var preScanScript = prescan.Content;
                    if (!String.IsNullOrWhiteSpace(preScanScript))
                    {
                        var raisedException = false;
                        // The script is wrapped in an immediate function, then in the user-error
                        // try/catch helper labeled PreScanScript, before it goes into the
                        // template.
                        preScanScript = JavaScriptUtility.WrapInImmediateFunction(preScanScript);
                        preScanScript = JavaScriptUtility.WrapInUserErrorTryCatch(preScanScript, "PreScanScript");
                        // The replacement order matters: userJS is inserted first, so any literal
                        // ${jsArgsJson} text inside a user script is also replaced by the escaped
                        // arguments.
                        var preScanJavaScript = barcodeJS.Replace("${userJS}", preScanScript).Replace("${jsArgsJson}", EscapeJsStringLiteral(jsArgsJson));
                        object preScanArgsJson = null;
                        try
                        {
                            preScanArgsJson = await vm.InvokeUserScriptAsync(preScanJavaScript, prescan.Name);
                        }
                        catch (Exception error)
                        {
                            // The flag is read after the yield below to decide whether to show the
                            // error dialog.
                            raisedException = true;

                            this.Log.Debug($"Unable to invoke RemoteApplication.PreScanJavaScript. " + preScanScript, error);
                        }
                        if (preScanArgsJson != null) // modified args from the pre script, copied back into the jsargs so they can be used below for post processing
                        {
                            // A reply that fails to parse is logged and gives null, which leaves
                            // jsArgs unchanged.
                            JSScanArgs jsArgsFromJScript = SafelyConvertStringToT<JSScanArgs>(preScanArgsJson.ToString());

                            if (jsArgsFromJScript != null)
                            {
                                // Only Text moves across. Regenerating the JSON lets the next
                                // pre-scan script and the wedge call see the new value.
                                CopyRelaventValues(jsArgsFromJScript, jsArgs);
                                jsArgsJson = JsonSerialize(jsArgs);
                            }
                        }

                        await Task.Yield();

                        // The dialog appears only when the user's role flags include
                        // Administrator; for everyone else the error goes to the debug log only.
                        if (raisedException && (AppSettings.Instance.UserRoles & UserRoles.Administrator) == UserRoles.Administrator)
                        {
                            await Dependency.Resolve<IDialogService>().ShowErrorAsync("The remote application's pre-scan JavaScript raised an error.");
                        }

                        preScanArgsJson = null;

                    }

                }
                // try catch needed here to prevent app from crashing.
                var catchedJS = Lanrabex.Browser.BrowserModel.JavaScriptUtility.WrapInSystemErrorTryCatch("receiveScanDataForKeyboardWedge_HSV12('" + EscapeJsStringLiteral(jsArgsJson) + "');", "Wedge Script");

                // Calls the page's receiveScanDataForKeyboardWedge_HSV12 with the final JSON as an
                // escaped single-quoted literal, inside a system try/catch wrapper labeled Wedge
                // Script.
                try
                {
                    await vm.InvokeScriptEncodedAsync(catchedJS);
                }
                catch (Exception error)
                {
                    this.Log.Debug($"Unable to invoke enterprise script ReceiveScanDataForKeyboardWedge {jsArgsJson}", error);
                }


                // For EmulateKeyboard the final Text is also typed through vm.SendKeys after the
                // wedge call. SetText relies on the wedge function alone.
                if (populationMethod == PopulationMethod.EmulateKeyboard)
                {
                    await Task.Yield();
                    vm.SendKeys(jsArgs.Text);
                    await Task.Yield();
                }              
            }

          


            //
            // Post scan key sending.
            //
            if (!String.IsNullOrWhiteSpace(this.RemoteApplication.PostScanKeys))
            {
                // Post-scan keys are sent for every scan that gets this far, whether the wedge
                // steps ran or not.
                await Task.Yield();
                await this.SendKeysOnUIThread(this.RemoteApplication.PostScanKeys);
                await Task.Yield();
            }

            await Task.Yield();

            //
            // Post scan JS
            //
            var postScanJS = RemoteApplication.JavaScriptItems.Where(x => x.ExecutionEvent == ScriptExecutionEvent.BarcodePostScan && x.Enabled);

            // Post-scan scripts are inserted into the template without the extra wrappers the
            // pre-scan scripts get. Their results are ignored, so they cannot change Text, and
            // each one receives the same jsArgsJson.
            foreach (var postScript in postScanJS)
            {

                var postScanScript = postScript.Content;
                if (!String.IsNullOrWhiteSpace(postScanScript))
                {
                    var raisedException = false;

                    var fullJS = barcodeJS.Replace("${userJS}", postScanScript).Replace("${jsArgsJson}", EscapeJsStringLiteral(jsArgsJson));

                    try
                    {
                        await vm.InvokeUserScriptAsync(fullJS, postScript.Name);
                    }
                    catch (Exception error)
                    {
                        raisedException = true;

                        this.Log.Debug($"Unable to invoke RemoteApplication.PostScanJavaScript. " + postScanScript, error);
                    }

                    if (raisedException && (AppSettings.Instance.UserRoles & UserRoles.Administrator) == UserRoles.Administrator)
                    {
                        await Dependency.Resolve<IDialogService>().ShowErrorAsync("The remote application's post-scan JavaScript raised an error.");
                    }

                    await Task.Yield();
                }
            }

        }

        /// <summary>
        /// Only Text is copied back from script results; a property added here becomes changeable
        /// by pre-scan scripts.
        /// </summary>
        private void CopyRelaventValues(JSScanArgs fromArgs, JSScanArgs toArgs)
        {
            toArgs.Text = fromArgs.Text;
        }

        /// <summary>
        /// Uses the same camel-case settings as the published events, so scripts read fields such
        /// as scanArgs.text.
        /// </summary>
        private string JsonSerialize(object objectToSerialize)
        {
            return JsonConvert.SerializeObject(objectToSerialize, new JsonSerializerSettings { ContractResolver = new CamelCasePropertyNamesContractResolver() });
        }

        /// <summary>
        /// Escapes text for use between single quotes in JavaScript: backslash, single quote, CR,
        /// LF and the U+2028/U+2029 separators, any of which would otherwise end or break the
        /// literal. For example, it's becomes it\'s. Double quotes pass through unchanged. A null
        /// argument throws at text.Length.
        /// </summary>
        private static string EscapeJsStringLiteral(string text)
        {
            var builder = new StringBuilder(text.Length);

            foreach (char c in text)
            {
                switch (c)
                {
                    case '\\': builder.Append("\\\\"); break;
                    case '\'': builder.Append("\\'"); break;
                    case '\r': builder.Append("\\r"); break;
                    case '\n': builder.Append("\\n"); break;
                    case '\u2028': builder.Append("\\u2028"); break;
                    case '\u2029': builder.Append("\\u2029"); break;
                    default: builder.Append(c); break;
                }
            }

            return builder.ToString();
        }

        /// <summary>
        /// Returns null for null input; malformed JSON is logged and also gives null.
        /// </summary>
        private T SafelyConvertStringToT<T>(string s) where T : class
        {
            T rv = null;

            if (s != null)
            {
                try
                {
                    rv = JsonConvert.DeserializeObject<T>(s);
                }
                catch (Exception error)
                {
                    this.Log.Warn("Unable to convert returned args from publishNativeEvent_HSV12 ", error);
                }
            }

            return rv;
        }

        /// <summary>
        /// Marshals SendKeys through SafeExecutor.InvokeIfRequiredAsync, because the key events go
        /// to the browser view.
        /// </summary>
        private Task SendKeysOnUIThread(string keys)
        {
            return SafeExecutor.InvokeIfRequiredAsync(() =>
            {
                this.SendKeys(keys);
            });
        }

        /// <summary>
        /// Parses a key list and sends Android key events. Tokens are separated by space, comma or
        /// semicolon. A token starting with "u" sends key up only and one starting with "d" sends
        /// key down only; otherwise the key is fully pressed. For example, "d0x42 66" sends down
        /// for code 66, then down and up for code 66.
        /// </summary>
        private void SendKeys(string keys)
        {
            // keys might be a space delimited list of key codes.
            // Keys might also be prefixed with U or D, for up or down, to specify specific key directions.
            var tokens = keys.Split(new[] {' ', ',', ';'}, StringSplitOptions.RemoveEmptyEntries);

            foreach (var item in tokens)
            {
                bool? dir = null;

                var strKeyCode = item;

                if (item.StartsWith("u", StringComparison.OrdinalIgnoreCase))
                {
                    dir = true;
                    strKeyCode = item.Substring(1);
                }
                if (item.StartsWith("d", StringComparison.OrdinalIgnoreCase))
                {
                    dir = false;
                    strKeyCode = item.Substring(1);
                }

                int intKeyCode;
                // Base 16 is used only when the token has a 0x prefix, and Convert.ToInt32 accepts
                // that prefix in base 16, so "0x42" becomes 66. Other tokens are decimal.
                var strBase = strKeyCode.StartsWith("0x", StringComparison.OrdinalIgnoreCase) ? 16 : 10;

                try
                {
                    // Non-numeric or out-of-range text throws. The token is logged and skipped,
                    // and the remaining tokens are still sent.
                    intKeyCode = Convert.ToInt32(strKeyCode, strBase);
                }
                catch (Exception error)
                {
                    this.Log.Info($"Invalid character to invoke. Cannot convert to int. {item}", error);
                    continue;
                }

                // Rejects numbers that are not defined members of Android's Keycode enum, such as
                // negative values.
                if (Enum.IsDefined(typeof(Keycode), intKeyCode) == false)
                {
                    this.Log.Info($"Invalid character to invoke. {item}");
                    continue;
                }

                var keyEvent = (Keycode)intKeyCode;

                try
                {
                    // A token without a direction (dir == null) sends down and then up, in that
                    // order.
                    if (dir == null || dir.Value == false)
                    {
                        this.BrowserViewModel.SendKey(new KeyEvent(KeyEventActions.Down, keyEvent));
                    }

                    if (dir == null || dir.Value == true)
                    {
                        this.BrowserViewModel.SendKey(new KeyEvent(KeyEventActions.Up, keyEvent));
                    }
                }
                catch (Exception error)
                {
                    this.Log.Warn("Unable to invoke key.", error);

                    // Breaks into the debugger only when one is attached; otherwise the failed key
                    // is just logged.
                    if (System.Diagnostics.Debugger.IsAttached)
                    {
                        System.Diagnostics.Debugger.Break();
                    }
                }
            }
        }

        /// <summary>
        /// Scan payload exchanged with the page. It is serialized with camelCase names, and
        /// Json.NET matches names without regard to case when it reads replies back.
        /// NativeSymbologyId is typed object, so whatever value the message carries is serialized
        /// as it is.
        /// </summary>
        [Serializable]
        [Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
        private class JSScanArgs
        {
            public string RawDataInBase64 { get; set; }
            public string BarcodeText { get; set; }
            public string Text { get; set; }
            public string SourceScanner { get; set; }
            public string SymbologyName { get; set; }
            public string Timestamp { get; set; }
            public bool MoveToNextField { get; set; }
            public int InsertMode { get; set; }
            public object NativeSymbologyId { get; set; }
            public int PopulationMethod { get; set; }
        }
    }
}
