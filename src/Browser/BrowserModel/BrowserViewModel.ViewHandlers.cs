/*
 * ViewHandlersInternal receives the web view's callbacks and forwards them to the owning
 * BrowserViewModel: title, progress, favicon, page start and finish, SSL errors, script alerts and
 * prompts, and resource requests. OnPageStarted and OnPageFinished share loadingFinished,
 * redirect, scriptsInjected and currentLoadingUrl. Start marks a load in progress and clears the
 * injection flag. A finish that is not a redirect marks the page loaded, notifies the view model,
 * injects the main script once and then any site-specific script. Request interception checks a
 * host and its parent domains against AdHosts.hosts through a static cache, and answers blocked
 * requests with an empty text response.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Calcium;
using Calcium.Concurrency;
using Android.Graphics;
using Android.Net.Http;
using Android.Webkit;
using Calcium.Services;
using Calcium.DialogModel;
using Lanrabex.Browser.Data;
using Lanrabex.Browser.Views;
using Lanrabex.Browser.AdBlocking;

namespace Lanrabex.Browser.BrowserModel {
    partial class BrowserViewModel
    {
        internal partial class ViewHandlersInternal
        {
            /// <summary>
            /// This starts true, so the first OnPageStarted is not taken for a redirect.
            /// </summary>
            private bool loadingFinished = true;

            private ISynchronizationContext SynchronizationContext 
            { 
                // The synchronization context is resolved on first use and cached in the backing
                // field.
                get { return syncContext_UseProperty ?? (syncContext_UseProperty = Dependency.Resolve<ISynchronizationContext>()); }
            }

            internal bool LoadingFinished { get { return loadingFinished; } }
            internal ViewHandlersInternal(BrowserViewModel vm)
            {
                this.vm = vm;
            }

            public void OnConsoleMessage(ConsoleMessage consoleMessage)
            {
            }
            public void OnReceivedTitle(string title)
            {
                vm.PageTitle = title;
                vm.TitleWithFallback = title;

            }

            public void OnProgressChanged(int newProgress) {

                vm.LoadProgressPercent = newProgress;

            }
      
            /// <summary>
            /// True only when ClientUrlFilter classifies the URL as RequestType.Page.
            /// </summary>
            public bool IsPageRequest(string url)
            {
                if (ClientUrlFilter.ShouldHandleRequest(url) != RequestType.Page)
                {
                    return false;
                }
                return true;
            }

            internal void LoadUrlAboutToBeCalled(string url)
            {
            }
            internal void OnPageStarted(string url, string originalUrl)
            {
                // isRedirect is read before loadingFinished is reset. If page B starts before page
                // A has finished, B is reported as a redirect. Clearing scriptsInjected lets
                // EnsureScriptInjected run again for the new page.
                bool isRedirect = !loadingFinished;
                scriptsInjected = false;
                this.currentLoadingUrl = url;
                this.loadingFinished = false;
                vm.ExecuteSafely(() => vm.UponPageNavigationStarted(url, isRedirect));
            }

            [System.Diagnostics.Conditional("DEBUG")]
            private void WriteDebug(string text)
            {
            }

            public void OnPageFinished(string url, string originalUrl)
            {
                // Runs the async handler through ExecuteSafely. Exceptions raised after the first
                // await are not seen by this call; the handler logs them itself.
                vm.ExecuteSafely(() => this.OnPageFinishedUnsafe(url, originalUrl));
            }

            private async void OnPageFinishedUnsafe(string url, string originalUrl)
            {
                try {
                this.currentLoadingUrl = null;

                // A redirect leaves loadingFinished alone, so the block below runs only when the
                // finish is not part of a redirect.
                if (!redirect) {
                    loadingFinished = true;
                }

                if (loadingFinished && !redirect) {
                    vm.PageLoaded = true;

                    // An invalid URL makes the Uri constructor throw, which the catch below logs.
                    Uri newUri = new Uri(url);

                    vm.ExecuteSafely(() => vm.HandleBrowserNavigated(newUri));
                    vm.ExecuteSafely(() => vm.HandleBrowserLoadCompleted(newUri));

                    // The check is a substring match, so a URL containing any of these strings
                    // anywhere skips all script injection.
                    if (url.ContainsIgnoreCase("ebay.com") ||
                        url.ContainsIgnoreCase("seznam.cz") ||
                        url.ContainsIgnoreCase("bing.com"))
                    {
                        return;
                    }

                    // The main script goes in before any site-specific script.
                    EnsureScriptInjected();

                    await InjectScriptsRequiringPageToBeLoadedAsync(url);
                }

                // Clearing the flag makes the next finish be treated as a normal load.
                redirect = false;
                } catch (Exception e) {
                    vm.Log.Error("Exception raised in " + nameof(OnPageFinishedUnsafe) + ".", e);
                }
            }

            public void EnsureScriptInjected()
            {
                // The flag is set before the script runs, so a script that throws is not retried
                // until the next OnPageStarted. HandleScriptExecutionComplete is called either
                // way.
                if (!scriptsInjected)
                {
                    scriptsInjected = true;

                    // Make sure scripts are injected SYNCHRONOUSLY
                    string script = JSScripts.MainScript;
                    try {
                        vm.browserProxy.InvokeScript(script);
                    } catch (Exception ex) {
                        vm.Log.Debug("Unable to load default JavaScript.", ex);
                    }

                    try
                    {
                        vm.HandleScriptExecutionComplete(false, null);
                    }
                    catch (Exception e)
                    {
                        vm.Log.Debug("Exception raised calling HandleScriptExecutionComplete in " + nameof(OnPageFinishedUnsafe) + ".", e);
                    }
                }
            }

            private async Task InjectScriptsRequiringPageToBeLoadedAsync(string url)
            {
                string urlLower = url.ToLowerInvariant();
                // The URL is lower-cased before matching. The IsGoogleCseUrl case is tested first,
                // so a URL that matches both branches gets only the first script.
                if (BrowserViewModel.IsGoogleCseUrl(urlLower))
                {
                    await SafeExecutor.ExecuteSafelyAsync(async () =>
                        {
                            // With no proxy the script is skipped, breaking into an attached
                            // debugger first. ConfigureAwait(false) lets the continuation run off
                            // the captured context.
                            if (vm?.browserProxy == null) {
                                if (Debugger.IsAttached)
                                    Debugger.Break();

                                return;
                            }

                            await vm.browserProxy.InvokeScriptAsync(JSScripts.GoogleCseScript); 
                        },
                        "BrowserControl execute " + nameof(JSScripts) + "." + nameof(JSScripts.GoogleCseScript))
                        .ConfigureAwait(continueOnCapturedContext: false);
                }
                else if (urlLower.Contains(".google."))
                {
                    await SafeExecutor.ExecuteSafelyAsync(async () =>
                        {
                            if (vm?.browserProxy == null) {
                                if (Debugger.IsAttached)
                                    Debugger.Break();

                                return;
                            }

                            await vm.browserProxy.InvokeScriptAsync(JSScripts.GoogleHomepageScript); 
                        },
                        "BrowserControl execute " + nameof(JSScripts) + "." + nameof(JSScripts.GoogleHomepageScript))
                        .ConfigureAwait(continueOnCapturedContext: false);
                }
            }
            public void OnReceiveError(IWebResourceRequest request, WebResourceError error)
            {
                // Only the loading URL is cleared, and loadingFinished is left as it is.
                currentLoadingUrl = null;

            }

            public async void OnReceivedFavicon(Bitmap icon, string url)
            {
                // The view model's favicon is replaced even with null, but only a non-null icon is
                // saved.
                vm.Favicon = icon;

                if (icon != null)
                {
                    //If the favicon we are saving is for a Google mobilizer
                    //url then we should transform it to the standard Google url.

                    this.SaveFaviconSafely(icon, url);
                }
            }

            /// <summary>
            /// This is async void, so exceptions are caught here and logged as warnings. The URL is
            /// transformed before the favicon is saved under it.
            /// </summary>
            private async void SaveFaviconSafely(Bitmap icon, string url)
            {
                try
                {
                    string faviconUrl = GoogleMobilizer.TransformMobilizerUrlToStandarUrl(url);
                    await vm.SaveFaviconAsync(faviconUrl, icon).ConfigureAwait(continueOnCapturedContext: false);
                }
                catch (Exception e)
                {
                    vm.Log.Warn("Unable to save favicon.", e);
                }
            }

            /// <summary>
            /// The set is static, so an accepted URL stays accepted for every instance for the life
            /// of the process. It is keyed by URL, not by certificate, and the lock guards
            /// concurrent access.
            /// </summary>
            private static readonly HashSet <string> certificatesThatAreOkayToProceed = new HashSet<string>();
            private static readonly object certificatesThatAreOkayToProceedLock = new Object();

            internal async void OnReceiveSslError(SslErrorInternal error)
            {
                await SafeExecutor.ExecuteSafelyAsync(async () =>
                    {
                        string url = error.Url;

                        // The lock is released before the dialog, because C# does not allow await
                        // inside a lock. When the user declines, the error is neither proceeded
                        // nor cancelled here.
                        lock (certificatesThatAreOkayToProceedLock)
                        {
                            if (certificatesThatAreOkayToProceed.Contains(url))
                            {
                                error.ProceedWithTheSslCertificate();
                                return;
                            }
                        }

                        if (await Dependency.Resolve<IDialogService>().AskOkCancelQuestionAsync(AppResources.Dialog_CertificateInvalid_Body, AppResources.Dialog_CertificateInvalid_Title))
                        {
                            lock (certificatesThatAreOkayToProceedLock)
                            {
                                if (!certificatesThatAreOkayToProceed.Contains(url))
                                {
                                    certificatesThatAreOkayToProceed.Add(url);
                                }
                            }

                            error.ProceedWithTheSslCertificate();
                        }
                    });
            }

            /// <summary>
            /// The prompt is confirmed with the typed text only on an OK answer with a non-null
            /// response, and any other outcome cancels it. A null default value is shown as empty.
            /// </summary>
            public async Task UponScriptPromptAsync(ScriptAlertEventArgs e)
            {
                var response = await vm.DialogService.AskQuestionAsync<TextResponse>(new TextQuestion { Caption = e.Message, DefaultResponse = e.DefaultValue ?? string.Empty });
                if (response?.Response != null && response.Response.OkCancelQuestionResult == OkCancelQuestionResult.OK)
                {
                    e.Text = response.Response.Text;
                    e.Confirm();
                }
                else
                {
                    e.Cancel();
                }
            }

            internal async void UponScriptAlertAsync(ScriptAlertEventArgs e)
            {

                try
                {
                    // The tab is made visible before the dialog, which uses the page title as its
                    // caption. Failures are logged because an async void method cannot pass them
                    // to its caller.
                    await vm.Messenger.PublishAsync(new MakeTabVisibleRequest(this, vm));

                    if (await vm.DialogService.AskOkCancelQuestionAsync(e.Message, vm.TitleWithFallback))
                    {
                        e.Confirm();
                    }
                    else
                    {
                        e.Cancel();
                    }
                }
                catch (Exception ex)
                {
                    vm.Log.Error("Unable to show JS Alert.", ex);
                }
            }

            public bool ShouldPreventRequest(IWebResourceRequest request, out WebResourceResponse response)
            {
                if (!vm.adBlockerEnabled)
                {
                    response = null;
                    return false;
                }

                // The host is lower-cased, and an empty host is never blocked. When blocked, the
                // response from the string overload is replaced by one built for this request.
                string host = request.Url.Host?.ToLowerInvariant();
                if (String.IsNullOrEmpty(host))
                {
                    response = null;
                    return false;
                }
                bool abortRequest = this.ShouldPreventRequest(host, out response);

                if (abortRequest)
                {
                    response = CreateEmptyResponse(request);
                }

                return abortRequest;
            }

            internal bool ShouldPreventRequest(string url, out WebResourceResponse response)
            {
                if (!vm.adBlockerEnabled)
                {
                    response = null;
                    return false;
                }

                var uri = new Uri(url.Contains ("://") ? url : "http://" + url);

                bool abortRequest = this.ShouldPreventRequest(uri.Host.ToLowerInvariant());

                response = abortRequest ? CreateEmptyResponse(url) : null;
                return abortRequest; 
            }

            /// <summary>
            /// The response body is zero bytes of text/plain. Both overloads ignore their argument.
            /// </summary>
            private WebResourceResponse CreateEmptyResponse(IWebResourceRequest request)
            {
                //Empty Response, this will be fast to load
                byte [] emptyResponse = System.Text.Encoding.UTF8.GetBytes(string.Empty);
                return new WebResourceResponse("text/plain", "UTF-8", new MemoryStream(emptyResponse));
            }

            private WebResourceResponse CreateEmptyResponse(string url)
            {
                //Empty Response, this will be fast to load
                byte [] emptyResponse = System.Text.Encoding.UTF8.GetBytes(string.Empty);
                return new WebResourceResponse("text/plain", "UTF-8", new MemoryStream(emptyResponse));
            }

            /// <summary>
            /// The cache is static and shared by all instances, and the code here never removes
            /// entries, so it gains one entry per distinct host or suffix checked.
            /// </summary>
            private static readonly Dictionary<string, bool> adHostCache = new Dictionary<string, bool>();
            private static readonly object adHostCacheLock = new object();

            private bool ShouldPreventRequest(string host)
            {
                if (!vm.adBlockerEnabled)
                {
                    return false;
                }

                if (String.IsNullOrWhiteSpace(host))
                {
                    return false;
                }

                return IsAdHost(host?.ToLowerInvariant());
            }

            private static bool IsAdHost(string host)
            {
                if (String.IsNullOrWhiteSpace(host))
                {
                    return false;
                }

                bool found;

                lock (adHostCacheLock)
                {
                    if (adHostCache.TryGetValue(host, out found))
                    {
                        return found;
                    }
                }

                // A host not found in the list is retried without its first label. "a.b.c" checks
                // "a.b.c", then "b.c", then "c", which has no dot and gives false. A host with no
                // dot is therefore never blocked, and a trailing dot stops the recursion. Every
                // suffix result is cached too.
                int index = host.IndexOf(".", StringComparison.Ordinal);
                found = index >= 0 && (AdHosts.hosts.Contains(host) || (index + 1) < host.Length && IsAdHost(host.Substring(index + 1)));

                lock (adHostCacheLock)
                {
                    adHostCache[host] = found;
                }

                return found;
            }
        }

        private class BrowserViewModelNavigationBehavior
        {
            public BrowserViewModelNavigationBehavior()
            {

            }
        }

        [Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
        public enum LoadedFrom
        {
            InternalOrExternal = 0,
            Dynamic = 1,
            Internal = 2,
            Cache = 3,
        }
    }
}
