/*
 * Routes a script call from the page to a processor chosen by the first dot-separated segment of
 * its method name. Calls are refused unless the current page's host matches a remote application's
 * start URL host. The processor registry is built lazily under a lock, and a name with no matching
 * processor returns an empty ScriptCallResult.
 */
using Calcium;
using System;
using System.Collections.Generic;
using Lanrabex.Browser.BrowserModel;
using Java.Lang;

namespace Lanrabex.Browser.Enterprise
{
    partial class EnterpriseExtension
    {
        public override ScriptCallResult ProcessScriptCall(ScriptGetResultParameter message)
        {
            // NOTE WELL: This method is called on a background thread

            var apiCallsAllowedTask = ArePageApiCallsAllowed(this.BrowserViewModel.Uri);

            // Blocks for at most 1000 ms; a timeout counts the same as a refusal. Both raise
            // SecurityException before the message is examined.
            if (!apiCallsAllowedTask.Wait(1000) || !apiCallsAllowedTask.Result)
            {
                throw new SecurityException("Browser API calls are not allowed. Have you defined a remote application?");
            }

            AssertArg.IsNotNull(message, nameof(message));

            var apiName = message.MethodName;

            // Double-checked creation: the cheap null test skips the lock once the registry
            // exists, and the test inside the lock makes racing calls build only one registry.
            if (this.scriptCallProcessors == null)
            {
                lock (this.scriptCallProcessorsLock)
                {
                    if (this.scriptCallProcessors == null)
                    {
                        this.scriptCallProcessors = new Dictionary<string, IScriptCallProcessor>
                        {

                            { "app", new ScriptProcessors.AppScriptProcessor(this) },
                            { "browsing", new ScriptProcessors.BrowsingScriptProcessor(this) },
                            { "device", new ScriptProcessors.DeviceScriptProcessor(this) },
                            { "io", new ScriptProcessors.IOScriptProcessor() },
                            { "log", new ScriptProcessors.LogScriptProcessor() },
                            { "networking", new ScriptProcessors.NetworkingScriptProcessor(this) },
                            { "printing", new ScriptProcessors.PrintingScriptProcessor(this) },
                            { "scanning", new ScriptProcessors.ScanningScriptProcessor() },
                            { "speech", new ScriptProcessors.SpeechScriptProcessor(this) },
                            { "ui", new ScriptProcessors.UIScriptProcessor(this)}
                        };
                    }
                }
            }

            // Only the first dot splits the name: "ui.x.y" picks the "ui" processor and passes
            // "x.y" on. A name without a dot, or with an unknown prefix, falls through to the
            // empty result.
            var parts = apiName.IndexOf(".");

            if (parts > -1)
            {
                var firstPart = apiName.Substring(0, parts);

                if (this.scriptCallProcessors.TryGetValue(firstPart, out IScriptCallProcessor processor))
                {
                    var remainder = apiName.Substring(firstPart.Length + 1);
                    return processor.ProcessCall(remainder, message, this);
                }
            }

            if (System.Diagnostics.Debugger.IsAttached)
            {
                System.Diagnostics.Debugger.Break();
            }

            return new ScriptCallResult();
        }
    }

}
