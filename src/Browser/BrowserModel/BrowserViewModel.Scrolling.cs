/*
 * Connects page JavaScript to the browser view model and keeps track of scroll state. When the
 * page scripts finish loading, HandleScriptExecutionComplete pushes host values, the browser
 * extension's script and any queued ready script into the page through browserProxy. After that,
 * the page reaches the model in two ways. HandleBrowserScriptNotification takes one-way
 * notifications and routes them by their "${...}" prefix. ScriptGetResult takes request/reply
 * calls, which browserExtension answers. Scroll callbacks update the offsets and raise Scroll, a
 * timer tick hides the scroll bar once scrolling has been idle, and offsets saved per URI are
 * replayed through a page script.
 */
using Android.Content;
using System;
using Calcium;
using System.Net;
using Calcium.Networking;
using Calcium.Messaging;
using System.IO;
using System.Globalization;
using Lanrabex.Browser.Services;
using Lanrabex.Browser.ApplicationModel;
using Lanrabex.Licensing;
using Calcium.IO;

namespace Lanrabex.Browser.BrowserModel
{
	public partial class BrowserViewModel 
		: CustomViewModel
		, ITabContent
		, IMessageSubscriber<ViewVisibilityChangedMessage>
		, IMessageSubscriber<ReadPageMessage>
		, IMessageSubscriber<StopReadingMessage>
		, IMessageSubscriber<TabClosingMessage>
		, IMessageSubscriber<TabClosedMessage>
		, IMessageSubscriber<NetworkAvailabilityChangedMessage>
		, IMessageSubscriber<ChangeMobilizationModeMessage>
		, IMessageSubscriber<HistoryDeletedMessage>
		, IMessageSubscriber<MainViewFullScreenMessage>
		, IMessageSubscriber<ClearHistoryEvent>
		, IMessageSubscriber<ThemePropertyChangedMessage>
		, IXmlConvertible
	{
		/// <summary>
		/// Runs once the page scripts have loaded. Each step that can fail has its own try block,
		/// so a failed extension injection does not stop HandleBrowserLoaded or the queued ready
		/// script.
		/// </summary>
		internal void HandleScriptExecutionComplete(bool exceptionRaised, Exception exception)
		{
			// This is set before the proxy check, so the loaded state is recorded even when there
			// is no proxy to script against.
			scriptsLoaded = true;
			
			if (browserProxy == null)
			{
				return;
			}

			// For a locally hosted app only, the anonymous user id and the UI culture name (for
			// example "en-US") are passed to page functions as single-quoted string literals.
			if (hostingLocalApp)
			{
				string userId = UserIdentifiers.GetUserIdForThirdParties();
				browserProxy.InvokeScriptEncoded("SetAnonymousUserId_HSV12('" + userId + "');", null);
				
				string currentCultureCode = CultureInfo.CurrentUICulture.Name;
				browserProxy.InvokeScriptEncoded("SetCultureCode_HSV12('" + currentCultureCode + "')", null);
			}
			
			if (browserExtension != null)
			{
				// The extension's own JavaScript is injected before its HandleBrowserLoaded hook
				// is called. A blank script skips injection but still calls the hook.
				string javascript = browserExtension.GetJavascript();
				if (!string.IsNullOrWhiteSpace(javascript))
				{
					try
					{
						browserProxy.InvokeScript(javascript, null);
					}
					catch (Exception ex)
					{
						Log.Warn("Unable to inject script for browser extension " + browserExtension.GetType(), ex);	
					}
				}
				
				try
				{
					browserExtension.HandleBrowserLoaded(browserProxy);
				}
				catch (Exception ex)
				{
					Log.Warn("browserExtension.HandleBrowserLoaded raised exception " + browserExtension.GetType(), ex); 					
				}
				
			}
			
			// The script is taken and the field cleared before running it, so a queued script runs
			// at most once, even if it throws. A later NotifyOnReady queues a new one.
			var js = userJavaScriptOnReady;
			userJavaScriptOnReady = null;
			
			if (!string.IsNullOrWhiteSpace(js))
			{
				try
				{
					browserProxy.InvokeScriptEncoded(js, null);
				}
				catch (Exception ex)
				{
					Log.Warn("Exception raised invoking userJavaScriptOnReady: " + js, ex);
				}
			}
		}

		/// <summary>
		/// Keeps any exception from notification handling from reaching the caller. Failures are
		/// only logged.
		/// </summary>
		internal void HandleBrowserScriptNotification(string notification)
		{
			try
			{
			HandleBrowserScriptNotificationCore(notification);
			}
			catch (Exception ex)
			{
				Log.Error("Error thrown handling browser script notification.", ex); 	
			}
		}
		
		/// <summary>
		/// On failure this returns an empty string, which is the same result as having no browser
		/// extension.
		/// </summary>
		internal string ScriptGetResult(string message)
		{
			try
			{
				return ScriptGetResultCore(message);
			}
			catch (Exception ex)
			{
				Log.Error("Error thrown handling browser script GetResult.", ex);
				return string.Empty;
			}
		}
		
		/// <summary>
		/// Holds only the latest script. A second call before loading completes replaces the first,
		/// and HandleScriptExecutionComplete runs it and clears it.
		/// </summary>
		internal void NotifyOnReady(string message)
		{
			userJavaScriptOnReady = message;
		}

		/// <summary>
		/// Deserializes the JSON message into a ScriptGetResultParameter and gives it to the
		/// extension. The reply is encoded by outcome: unhandled returns null; an extension
		/// exception returns a fixed marker followed by JSON exception info; a plain string returns
		/// a different fixed marker followed by the raw text; a string already JSON-encoded is
		/// returned as is; any other object is returned as camelCase JSON. With no extension the
		/// reply is empty.
		/// </summary>
		string ScriptGetResultCore(string message)
		{
			AssertArg.IsNotNullOrWhiteSpace(message, nameof(message));
			
			var parameter = Newtonsoft.Json.JsonConvert.DeserializeObject<ScriptGetResultParameter>(message);
			
			if (browserExtension != null)
			{
				object result;
				bool jsonEncoded = false;
				
				try
				{
					ScriptCallResult handlerResult = browserExtension.ProcessScriptCall(parameter);
					
					if (handlerResult.Handled)
					{
						result = handlerResult.Result;	
					}
					else
					{
						Log.Warn("Unhandled script call.");
						
						// An unhandled call breaks into an attached debugger before returning
						// null.
						if (System.Diagnostics.Debugger.IsAttached)
						{
							System.Diagnostics.Debugger.Break();
						}
						
						return null;
					}
					
					var stringResultInfo = handlerResult as ScriptCallStringResult;
					
					if (stringResultInfo != null)
					{
						jsonEncoded = stringResultInfo.JsonEncoded;
					}
				}
				catch (Exception ex)
				{
					// An exception from the extension is returned as a marked string instead of
					// being thrown, so the caller gets a reply in every case.
					var exceptionInfo = new JSRethrowableExceptionInfo(ex);
					result = "78127174F52D4B9B90C84A4FD914C2F9" + Newtonsoft.Json.JsonConvert.SerializeObject(exceptionInfo);
					return (string)result;
				}
				
				// Worked example: a handled result "abc" with JsonEncoded false returns the marker
				// plus "abc", and with JsonEncoded true returns "abc" unchanged.
				string stringResult = result as string;
				
				if (stringResult != null)
				{
					if (!jsonEncoded)
					{
						return "B982AD5438684C3EADA70E132E0EE8D8" + stringResult;
					}
					else
					{
						return stringResult;
					}
				}
				else
				{
					try
					{
						// Non-string results are serialized with camelCase names, so a property
						// FirstName is written as "firstName".
						return Newtonsoft.Json.JsonConvert.SerializeObject(result, new Newtonsoft.Json.JsonSerializerSettings() { ContractResolver = new Newtonsoft.Json.Serialization.CamelCasePropertyNamesContractResolver() });
					}
					catch (Exception ex)
					{
						Log.Warn("BrowserExtension " + browserExtension.GetType() + " unable to serialize method return value.", ex); 					
						// The rethrown exception reaches ScriptGetResult, which logs it and
						// returns an empty string.
						throw;
					}
				}
			}
			else
			{
				return string.Empty;
			}
		}
		
		/// <summary>
		/// The extension sees each notification first, and returning true ends processing. If the
		/// extension throws, the exception is logged and the built-in prefixes are still tested.
		/// The prefixes are checked in order, and the first matching branch normally handles the
		/// notification and returns. Most checks ignore case.
		/// </summary>
		void HandleBrowserScriptNotificationCore(string notification)
		{
			if (notification == null)
			{
				return;
			}
			
			if (browserExtension != null)
			{
				try
				{
					if (browserExtension.ReceiveScriptNotification(notification))
					{
						return;
					}
				}
				catch (Exception ex)
				{
					Log.Warn("BrowserExtension " + browserExtension.GetType() + " threw exception during ReceiveScriptNotification.", ex);	
				}
			}
			
			var parameter = notification;
			
			string readyStateChangedPrefix = "${ReadyStateChanged}";
			if (notification.StartsWith(readyStateChangedPrefix, StringComparison.InvariantCultureIgnoreCase))
			{
				// The payload is URL-decoded and split on commas. For example, "complete,My Page"
				// gives readyState "complete" and title "My Page". A title that itself contains
				// commas keeps only the text before its first comma.
				parameter = WebUtilityExtended.UrlDecode(notification.Substring(readyStateChangedPrefix.Length));
				
				var paramItems = parameter.Split(',');
				string readyState = null;
				string title = null;
				
				try
				{
					readyState = paramItems[0];
				}
				catch (Exception ex)
				{
					Log.Debug("Unable to get ready state from args whose length is " + paramItems.Length, ex);
				}
				
				if (paramItems.Length > 1)
				{
					title = paramItems[1];
				}
				
				// Only the "complete" state, tested on the whole decoded payload, starts
				// page-ready processing. That processing is queued through two nested BeginInvoke
				// posts.
				if (parameter.StartsWith("complete", StringComparison.InvariantCultureIgnoreCase))
				{
					BeginInvoke(() =>
				             BeginInvoke(async () => await ProcessPageReadyNotification(readyState, title).ConfigureAwait(false)));
				}

				return;
			}
			
			// Error, UnhandledException, DebugLog and RecieveScrollOffset notifications are
			// consumed without action, so they never reach the unhandled-notification log.
			if (notification.StartsWith("${Error}", StringComparison.InvariantCultureIgnoreCase))
			{
				return;
			}
			
			string userJavaScriptErrorPrefix = "${UserJavaScriptError}";
			if (notification.StartsWith(userJavaScriptErrorPrefix, StringComparison.InvariantCultureIgnoreCase))
			{
				// A user script error is logged and shown in a dialog. An error about "javaScript
				// is not defined" gets an extra hint that the script failed to parse.
				parameter = WebUtilityExtended.UrlDecode(notification.Substring(userJavaScriptErrorPrefix.Length));
				
				var paramItems = parameter.Split(',');
				string errorMessage = null;
				
				try
				{
					errorMessage = paramItems[0];
				}
				catch (Exception ex)
				{
					Log.Debug("Unable to get error message from args whose length is " + paramItems.Length, ex);
				}

				Log.Info("Custom script raised an error. " + errorMessage);
				
				if (errorMessage?.Contains("undefined ReferenceError: javaScript is not defined") == true)
				{
					DialogService.ShowErrorAsync("Custom script raised an error. " + errorMessage + ". This usually means that the JavaScript is invalid and failed to be interpreted.", "Custom Script Error");
				}
				else
				{
					DialogService.ShowErrorAsync("Custom script raised an error. " + errorMessage, "Custom Script Error");
				}

				return;
			}
			
			string notifySystemJavaScriptErrorPrefix = "${NotifySystemJavaScriptError}";
			if (notification.StartsWith(notifySystemJavaScriptErrorPrefix, StringComparison.InvariantCultureIgnoreCase))
			{
				// System script errors are only logged at error level and never shown to the user.
				parameter = WebUtilityExtended.UrlDecode(notification.Substring(notifySystemJavaScriptErrorPrefix.Length));
				
				var paramItems = parameter.Split(',');
				string errorMessage = null;
				
				try
				{
					errorMessage = paramItems[0];
				}
				catch (Exception ex)
				{
					Log.Debug("Unable to get error message from args whose length is " + paramItems.Length, ex);
				}

				Log.Error("System JavaScript raised an error. " + errorMessage); 					
				return;
			}
			
			if (notification.StartsWith("${UnhandledException}", StringComparison.InvariantCultureIgnoreCase))
			{
				return;
			}
			
			string compatibilityModePrefix = "${CompatibilityMode}";
			if (notification.StartsWith(compatibilityModePrefix, StringComparison.OrdinalIgnoreCase))
			{
				parameter = notification.Substring(compatibilityModePrefix.Length);
				
				// Any value other than "true" (case-insensitive), including an empty one, turns
				// compatibility mode off.
				if (parameter.Equals("true", StringComparison.OrdinalIgnoreCase))
				{
					BrowserInCompatibilityMode = true;
				}
				else
				{
					BrowserInCompatibilityMode = false;
				}
				
				return;
			}
			
			string debugLogPrefix = "${DebugLog}";
			if (notification.StartsWith(debugLogPrefix, StringComparison.InvariantCultureIgnoreCase))
			{
				return;
			}
			
			string receiveUrlPrefix = "${ReceiveUrl}";
			if (notification.StartsWith(receiveUrlPrefix, StringComparison.InvariantCultureIgnoreCase))
			{
				parameter = notification.Substring(receiveUrlPrefix.Length);
				// Pipe-separated arguments are split with StringSplitOptions.None, so empty fields
				// keep their positions. For example, "a||c" becomes ["a", "", "c"]. The other
				// pipe-based branches below split the same way.
				var args = parameter.Split(new string[] { "|" }, StringSplitOptions.None); 
				
				ProcessReceiveUrl(args);
				
				return;
			}
			
			if (notification.StartsWith("${Alert}", StringComparison.InvariantCultureIgnoreCase))
			{
				parameter = notification.Substring("${Alert}".Length);
				// The decoded alert text is shown with the page title as caption, and blank text
				// is ignored. A title longer than 60 characters is cut to its first 60 characters
				// plus "…", so a 75-character title shows 60 characters and the ellipsis.
				var textToDisplay = WebUtilityExtended.UrlDecode(parameter);
				
				if (string.IsNullOrWhiteSpace(textToDisplay))
				{
					return;
				}
				
				var title = TitleWithFallback;
				
				if (title != null && title.Length > 60)
				{
					title = title.Substring(0, 60) + "…";
				}
				
				DialogService.ShowMessageAsync(textToDisplay, title);
			}
			
			if (notification.StartsWith("${PageSearch}", StringComparison.InvariantCultureIgnoreCase))
			{
				parameter = notification.Substring("${PageSearch}".Length);
				var args = parameter.Split(new string[] { "|" }, StringSplitOptions.None); 
				
				ProcessPageSearchResult(args);
				
				return;
			}
			
			// This prefix includes the colon. gotTitleViaScriptNotification is set only when
			// SetTitleIfNotNullOrWhiteSpace reports that it set the title.
			var titlePrefix = "${Title}:";
			if (notification.StartsWith(titlePrefix, StringComparison.InvariantCultureIgnoreCase))
			{
				var titleOnly = notification.Substring(titlePrefix.Length);
				
				if (!string.IsNullOrWhiteSpace(titleOnly))
				{
					if (SetTitleIfNotNullOrWhiteSpace(titleOnly))
					{
						gotTitleViaScriptNotification = true;
					}
				}
				
				return;
			}
			
			var confirmPrefix = "${Confirm}";
			if (notification.StartsWith(confirmPrefix, StringComparison.InvariantCultureIgnoreCase))
			{
				var argsText = notification.Substring(confirmPrefix.Length).Trim();
				
				ProcessConfirmNotification(argsText);
				
				return;
			}
			
			string recieveScrollPositionPrefix = "${RecieveScrollOffset}";
			if (notification.StartsWith(recieveScrollPositionPrefix, StringComparison.OrdinalIgnoreCase))
			{
				return;
			}
			
			var linkPrefix = "${link}";
			if (notification.StartsWith(linkPrefix, StringComparison.InvariantCultureIgnoreCase))
			{
				var argsText = WebUtilityExtended.UrlDecode(notification.Substring(linkPrefix.Length).Trim())?.ToLowerInvariant();
				
				return;
			}
			
			string eventPrefix = "${Event}";
			if (notification.StartsWith(eventPrefix, StringComparison.InvariantCultureIgnoreCase))
			{
				parameter = WebUtilityExtended.UrlDecode(notification.Substring(eventPrefix.Length));
				var paramItems = parameter.Split(',');
				
				if (paramItems.Length > 0)
				{
					// A SearchBoxFocus event publishes two requests, one to set the address bar
					// state and one to set its content to an empty string. Both are published
					// without awaiting them.
					if (paramItems[0] == "SearchBoxFocus")
					{
						Messenger.PublishAsync(new SetAddressBarStateRequest(this, true));
						Messenger.PublishAsync(new SetAddressBarContentRequest(this, string.Empty, true));
					}
				}
				
				return;
			}
			
			string pushStatePrefix = "${PushState}";
			if (notification.StartsWith(pushStatePrefix, StringComparison.InvariantCultureIgnoreCase))
			{
				parameter = notification.Substring(pushStatePrefix.Length);
				var args = parameter.Split(new string[] { "|" }, StringSplitOptions.None); 
				
				ProcessPushStateNotification(args);
				
				return;
			}
			
			string videoListPrefix = "${VideoList}";
			if (notification.StartsWith(videoListPrefix, StringComparison.InvariantCultureIgnoreCase))
			{
				parameter = notification.Substring(videoListPrefix.Length);
				var args = parameter.Split(new string[] { "|" }, StringSplitOptions.None); 
				
				ProcessVideoPlayList(args);
				
				return;
			}
			
			string playVideoPrefix = "${PlayVideo}";
			if (notification.StartsWith(playVideoPrefix, StringComparison.InvariantCultureIgnoreCase))
			{
				parameter = notification.Substring(playVideoPrefix.Length);
				var args = parameter.Split(new string[] { "|" }, StringSplitOptions.None); 
				
				ProcessPlayVideoRequest(args);
				
				return;
			}
			
			string purchaseProductPrefix = "${PurchaseProduct}";
			if (notification.StartsWith(purchaseProductPrefix, StringComparison.InvariantCultureIgnoreCase))
			{
				parameter = notification.Substring(purchaseProductPrefix.Length).Trim();
				var args = parameter.Split(new string[] { "|" }, StringSplitOptions.None); 
				
				ProcessScriptRequestForInAppPurchase(args);
				
				return;
			}
			
			string getProductLicensesPrefix = "${GetProductLicenses}";
			if (notification.StartsWith(getProductLicensesPrefix, StringComparison.InvariantCultureIgnoreCase))
			{
				parameter = notification.Substring(getProductLicensesPrefix.Length).Trim();
				var args = parameter.Split(new string[] { "|" }, StringSplitOptions.None); 
				
				ProcessScriptRequestForGetProductLicenses(args);
				
				return;
			}
			
			string formPrefix = "${Form}";
			if (notification.StartsWith(formPrefix, StringComparison.InvariantCultureIgnoreCase))
			{
				parameter = notification.Substring(formPrefix.Length);
				var args = parameter.Split(new string[] { "|" }, StringSplitOptions.None); 
				
				ProcessFormSubmission(args);
				
				return;
			}

			// The text after ContextMenuPrefix is handed over as one unsplit string.
			if (parameter.StartsWith(ContextMenuPrefix, StringComparison.InvariantCultureIgnoreCase))
			{
				parameter = notification.Substring(ContextMenuPrefix.Length);
				ProcessContextMenuNotification(parameter);
				return;
			}
			
			string selectFilePrefix = "${SelectFile}";
			if (notification.StartsWith(selectFilePrefix, StringComparison.InvariantCultureIgnoreCase))
			{
				parameter = notification.Substring(selectFilePrefix.Length);
				var args = parameter.Split(new string[] { "|" }, StringSplitOptions.None); 
				
				ProcessSelectFile(args);
				
				return;
			}
			
			// Only "${function window.open}" is handled here. Other "${function" notifications
			// fall through to the Api check and then to the unhandled log.
			string functionPrefix = "${function";
			if (notification.StartsWith(functionPrefix, StringComparison.InvariantCultureIgnoreCase))
			{
				string windowOpenPrefix = "${function window.open}";
				
				if (notification.StartsWith(windowOpenPrefix, StringComparison.InvariantCultureIgnoreCase))
				{
					parameter = notification.Substring(windowOpenPrefix.Length);
					var args = parameter.Split(new string[] { "|" }, StringSplitOptions.None); 
					
					ProcessFunctionWindowOpenNotification(args);
					
					return;
				}
			}
			
			string notificationPrefix_Api = "${Api}";
			if (notification.StartsWith(notificationPrefix_Api, StringComparison.InvariantCultureIgnoreCase))
			{
				parameter = notification.Substring(notificationPrefix_Api.Length);
				var args = parameter.Split(new string[] { "|" }, StringSplitOptions.None);
				
				// The returned task is not awaited, so this method returns before the page host
				// API call completes.
				pageHostApi.ProcessPageHostApiAsync(args);
				
				return;
			}

			// Any notification that no branch matched ends up here and is logged at debug level.
			Log.Debug("Received unhandled script notification." + notification);
		}
		
		public bool Scrolling
		{
			get
			{
				return scrolling_UsePropertySetter;
			}
			private set
			{
				Set(ref scrolling_UsePropertySetter, value);
			}
		}
		
		/// <summary>
		/// Stamps the time of the latest scroll, which HandleActivityTimerTick uses to decide when
		/// to hide the scroll bar. Scrolling is set only when a touch is in progress, and Scroll is
		/// raised with that touch flag before the top offset is stored.
		/// </summary>
		public void HandleBrowserScroll(int newLeft, int newTop, int oldScrollX, int oldScrollY)
		{
			timeSinceLastScroll = DateTime.UtcNow;
			
			if (touching_UsePropertyForSetting)
			{
				Scrolling = true;
			}
			
			OnScroll(new ScrollEventArgs(newLeft, newTop, oldScrollX, oldScrollY, touching_UsePropertyForSetting));
						
			oldScrollX = newLeft;
			oldScrollY = newTop;
			ScrollTopOffset = newTop;
		}
		
		void ResetScrollState()
		{
		}

		public event EventHandler<ScrollEndEventArgs> ScrollEnd;
		
		protected virtual void OnScrollEnd(ScrollEndEventArgs e)
		{
			if (ScrollEnd != null)
			{
				ScrollEnd(this, e);
			}
		}

		public event EventHandler<ScrollEventArgs> Scroll;
		
		protected virtual void OnScroll(ScrollEventArgs e)
		{
			if (Scroll != null)
			{
				Scroll(this, e);
			}
		}

		/// <summary>
		/// The field is nulled in the finally block, so later calls return early even when Stop or
		/// Dispose throws. Calling this repeatedly is harmless.
		/// </summary>
		void DisposeTimerSafely()
		{
			if (timer == null)
			{
				return;
			}
			
			try
			{
				timer.Stop();
				timer.Dispose();
			}
			catch (Exception ex)
			{
				Log.Warn("Unable to cancel timer.", ex); 
			}
			finally
			{
				timer = null;
			}
		}
		
		/// <summary>
		/// Offsets are keyed by the URI's ToString() form, the same key RestoreScrollPosition
		/// looks them up by. A later visit to the same key overwrites the earlier entry.
		/// </summary>
		void RecordScrollPosition()
		{
			var uri = this.Uri.ToString();
			
			// The last-known offset fields are stored under the URI string. RestoreScrollPosition
			// later looks them up with the same key.
			scrollOffsetDictionary[uri] = 
			new ScrollOffsets()
			{ 
				Top = scrollTopOffset,
				Left = scrollLeftOffset,
			};
		}
		
		/// <summary>
		/// Timer ticks arrive off the UI context, so the check and the VisualState change are
		/// posted through BeginSafeInvoke. The bar is hidden only when nothing is being dragged,
		/// more than 500 ms have passed since the last scroll, and the bar is visible. A scroll 300
		/// ms before a tick leaves the bar shown, and a tick 600 ms after the scroll hides it.
		/// </summary>
		void HandleActivityTimerTick(object sender, System.Timers.ElapsedEventArgs e)
		{
			BeginSafeInvoke(() =>
			{
				if(!dragging)
				{
					if ((DateTime.UtcNow - timeSinceLastScroll).TotalMilliseconds > 500 && scrollBarVisible)
					{
						VisualState = "HideScrollBar";
					}
				}
			});
		}
		
		/// <summary>
		/// Looks up the saved offsets by the current URI string. A null URI, no saved entry or no
		/// proxy means nothing happens.
		/// </summary>
		void RestoreScrollPosition()
		{
			try
			{
				var thisUri = Uri;
				
				if (thisUri == null)
				{
					return;
				}
				
				var uri = thisUri.ToString();
				
				ScrollOffsets offset;
				
				if (scrollOffsetDictionary.TryGetValue(uri, out offset))
				{
					// The proxy is captured before queueing, so the posted call uses this instance
					// even if the field changes or is cleared before the call runs.
					var proxy = browserProxy;
					
					if (proxy != null)
					BeginInvoke(() =>
					{
						try
						{
							// Top is passed before Left, and both are formatted with the invariant
							// culture so the page always receives plain digits.
							proxy.InvokeScriptAsync("SetScrollPosition_HSV12",
							                        offset.Top.ToString(CultureInfo.InvariantCulture), 
							                        offset.Left.ToString(CultureInfo.InvariantCulture));	
						}
						catch(Exception ex)
						{
							Log.Debug("Unable to invoke script SetScrollPosition_HSV12.", ex);
						}
					});
				}
			}
			catch (Exception ex)
			{
				Log.Debug("Unable to set scroll position on load.", ex);
			}
		}
		
		/// <summary>
		/// Like the other scroll properties, the setter goes through Set so that changes raise
		/// property notifications.
		/// </summary>
		public int ScrollTopOffset
		{
			get
			{
				return scrollTopOffset;
			}
			private set
			{
				Set(ref scrollTopOffset, value);
			}
		}
		
		public int ScrollLeftOffset
		{
			get
			{
				return scrollLeftOffset;
			}
			private set
			{
				Set(ref scrollLeftOffset, value);
			}
		}
		
		public double ScrollMaximum
		{
			get
			{
				return scrollMaximum;
			}
			set
			{
				Set(ref scrollMaximum, value);
			}
		}
		
		public bool ScrollBarVisible
		{
			get
			{
				return scrollBarVisible;
			}
			set
			{
				Set(ref scrollBarVisible, value);
			}
		}
		
		public double ScrollThumbHeight
		{
			get
			{
				return scrollThumbHeight;
			}
			set
			{
				Set(ref scrollThumbHeight, value);
			}
		}
		
		/// <summary>
		/// A mutable holder for one page's offsets, stored per URI in scrollOffsetDictionary.
		/// </summary>
		public sealed class ScrollOffsets
		{
			public int Top;
			public int Left;
		}
		
		private void ShareImage(string imageAbsoluteUrl)
		{
			ExecuteSafely(() => ShareImageUnsafe(imageAbsoluteUrl));
		}
		
		/// <summary>
		/// Downloads the image bytes, writes them to a temp file in the external cache directory
		/// using the extension reported by GetMimeType, then opens an ACTION_SEND chooser pointing
		/// at that file. A malformed URL or failed download returns after logging at most a debug
		/// message, while a failure to save the file shows a dialog with the exception's message.
		/// </summary>
		private async void ShareImageUnsafe(string imageAbsoluteUrl)
		{
			AssertArg.IsNotNullOrWhiteSpace(imageAbsoluteUrl, nameof(imageAbsoluteUrl));

			var wc = new WebClient();
			
			// A URL that does not parse as absolute ends the method without any message.
			if (!Uri.TryCreate(imageAbsoluteUrl, UriKind.Absolute, out var imageUri))
			{
				return;
			}

			byte[] data;
			try
			{
				data = await wc.DownloadDataTaskAsync(new Uri(imageAbsoluteUrl, UriKind.Absolute));
			}
			catch (Exception ex)
			{
				Log.Debug("Unable to download image in ShareImage.", ex);
				return;
			}
			
			var fileName = default(string);
			var didWriteToFile = false;
			Exception downloadError = null;
			var currentActivity = Dependency.Resolve<Android.App.Activity>();

			string extension;
			var mimeType = GetMimeType(imageAbsoluteUrl, out extension);
			
			var localPath = default(string);
			
			try
			{
				// The generated file name is used only in log messages, because the file is
				// actually created by CreateTempFile.
				fileName = Lanrabex.IO.FileNameGenerator.GenerateUniqueFileName(Path.GetFileName(imageUri.LocalPath));
				
				var externalCachePath = currentActivity.ExternalCacheDir;
				// CreateTempFile inserts unique characters between the prefix and the suffix, for
				// example "sharedImage123.png", so repeated shares do not collide.
				var file = Java.IO.File.CreateTempFile("sharedImage", "." + extension, externalCachePath);
				localPath = file.AbsolutePath;
				
				try
				{
					var fileOutputStream = new Java.IO.FileOutputStream(file);
					fileOutputStream.Write(data);
					fileOutputStream.Close();
				}
				catch (System.IO.IOException ex)
				{
					Log.Warn("Unable to write to temporary file.", ex);
				}

				didWriteToFile = true;
			}
			catch (Exception ex)
			{
				Log.Error("Unable to save image to a local file: " + fileName, ex);
				downloadError = ex;
			}
			
			if (didWriteToFile)
			{
				try
				{
					var intent = new Intent(Intent.ActionSend);
					intent.SetType(mimeType);
					intent.PutExtra(Intent.ExtraStream, Android.Net.Uri.Parse("file://" + localPath));
					
					currentActivity.StartActivityForResult(Intent.CreateChooser(intent, "Share Image"), 0);
				}
				catch (Exception ex)
				{
					Log.Error("Unable to share image fileName: " + fileName, ex);
				}
			}
			else
			{
				DialogService.ShowMessageAsync(string.Format(AppResources.BrowserViewModel_ImageNotShared_Body_Format1, downloadError?.Message), AppResources.BrowserViewModel_ImageNotShared_Caption);
			}
		}
		
		/// <summary>
		/// SaveImageAsync is awaited inside the try block, so any exception it raises is logged
		/// here instead of escaping this async void method.
		/// </summary>
		private async void SaveImageSafely(string imageAbsoluteUrl)
		{
			try
			{
				await SaveImageAsync(imageAbsoluteUrl);
			}
			catch (Exception ex)
			{
				Log.Error("Unable to save image.", ex);
			}
		}
	}
}
