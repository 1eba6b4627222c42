/*
 * Extends the Android WebView and links it to a BrowserViewModel. The view reports scroll offsets,
 * flings and touch start, move and end to the view model, and a view model property change can
 * open the native context menu. The ViewModel setter detaches the previous model and attaches the
 * new one, and detaching from the window detaches the current model. Text selection action modes
 * are wrapped so that a search action goes to the view model.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.View;
using Android.Util;
using Android.Views;
using Android.Webkit;
using Calcium;
using Calcium.Logging;
using Java.Lang.Reflect;
using Message = Android.OS.Message;

namespace Lanrabex.Browser.BrowserModel
{
	public class WebViewEx : WebView
	{
		/// <summary>
		/// Pointer ids currently down; when it becomes empty after an up, cancel or pointer-up, the
		/// user is treated as no longer touching the view.
		/// </summary>
		private readonly List<int> touchIds = new List<int>();
		/// <summary>
		/// Reused by IsInViewBounds so each hit check avoids allocating a new rect and array.
		/// </summary>
		private readonly Rect boundsRect = new Rect();
        private readonly int[] locationArray = new int[2];
		private GestureDetectorCompat gestureDetector;
		private GestureListener gestureListener;
		private BrowserViewModel viewModel;
		/// <summary>
		/// Set while the native context menu is built and shown, and cleared when it closes, so a
		/// view model change does not ask for a second menu while one is open.
		/// </summary>
		private bool contextMenuOpen;
		private static bool debuggingContentSet;
		private bool userTouchingView;

		/// <summary>
		/// When the view model turns ContextMenuOpen on and no menu is open here, ShowContextMenu
		/// makes Android call OnCreateContextMenu to build it.
		/// </summary>
		private void HandleViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == nameof(BrowserViewModel.ContextMenuOpen) && !contextMenuOpen && viewModel.ContextMenuOpen)
			{
				this.ShowContextMenu();
            }
		}

		public BrowserViewModel ViewModel
		{
			get
			{
				return this.viewModel;
			}
			set
			{
				// AttachContext runs before the field changes, so the old model can still be
				// detached.
				if (this.viewModel != value)
				{
					this.AttachContext(this.viewModel, value);
					this.viewModel = value;
				}
			}
		}

		private void AttachContext(BrowserViewModel oldModel, BrowserViewModel newModel)
		{
			this.DetachContext(oldModel);

			if (newModel != null)
			{
				// Removing first keeps the handler subscribed once, even if this model was
				// attached before.
				newModel.PropertyChanged -= this.HandleViewModelPropertyChanged;
				newModel.PropertyChanged += this.HandleViewModelPropertyChanged;

				// Get everything running
				newModel.HandleBrowserVisualTreeReady();
			}
		}

		private void DetachContext(BrowserViewModel oldModel)
		{
			if (oldModel != null)
			{
				oldModel.PropertyChanged -= HandleViewModelPropertyChanged;
				
				oldModel.UponBrowserViewDetached();
			}
		}

		protected override void OnDetachedFromWindow()
		{
			if (this.viewModel != null)
			{
				this.DetachContext(this.viewModel);
			}

			base.OnDetachedFromWindow();
		}

		protected override void OnFinishInflate()
		{
			base.OnFinishInflate();

			// Above KitKat the view is drawn in a hardware layer; older versions keep the default
			// layer type.
			var sdk = Build.VERSION.SdkInt;

			if (sdk > BuildVersionCodes.Kitkat)
			{
				this.SetLayerType(LayerType.Hardware, null);
			}

			// Registering with the resolved activity lets a long press raise OnCreateContextMenu
			// for this view.
			var activity = Dependency.Resolve<Activity>();
			activity.RegisterForContextMenu(this);
		}

		protected override void OnCreateContextMenu(IContextMenu menu)
		{
			base.OnCreateContextMenu(menu);

			SafeExecutor.ExecuteSafely(() =>
			{
				this.contextMenuOpen = true;

				// The close handler is removed before it is added, so it is attached once; it
				// unsubscribes itself when the menu closes.
				var nativeView = Dependency.Resolve<Activity>() as UI.INativeView;
				if (nativeView != null)
				{
					nativeView.ContextMenuClosed -= this.HandleNativeViewContextMenuClosed;
					nativeView.ContextMenuClosed += this.HandleNativeViewContextMenuClosed;
				}

				var result = this.GetHitTestResult();
				var vm = this.ViewModel;
				if (vm == null)
				{
					return;
				}
				
				var type = result.Type.ToElementType();
				// For an image inside a link, the link URL is requested from the WebView
				// asynchronously, and the reply message's data carries it under the key url.
				if (type == PageElementType.SrcImageAnchor)
				{
					// The handler reads its own message, which exists only after ObtainMessage
					// returns, so it reaches the handler through this one-slot array, filled just
					// below.
					var messages = new Message[1];
					var message = new Handler(m =>
					{
						SafeExecutor.ExecuteSafely(() =>
						{
							var data = messages[0].Data;
							var url = (string)data.Get("url");
							if (string.IsNullOrWhiteSpace(url))
							{
								return;
							}

							// Only the open-in-tab and copy-link commands get the link URL as
							// their parameter; other items keep theirs.
							foreach (var item in vm.ContextMenuItems)
							{
								var errorHandlingCommand = item.Command as Lanrabex.UI.Xaml.ErrorHandlingCommand<string>;
								if (errorHandlingCommand != null)
								{
									switch (errorHandlingCommand.Id)
									{
										case "Open In New Background Tab":
										case "Open In New Foreground Tab":
										case "Copy Link":
											item.CommandParameter = url;
											break;
									}
								}
							}
						});
					}).ObtainMessage();
					messages[0] = message;
					this.RequestFocusNodeHref(message);
				}

				if (type != PageElementType.Unknown)
				{
					var extra = result.Extra;
					vm.OpenContextMenu(type, result.Extra, extra);
				}

				if (vm.ContextMenuOpen)
				{
					this.PopulateContextMenu(menu);
				}
			});
		}

		/// <summary>
		/// Runs once per menu: it clears the local flag, unsubscribes itself and tells the view
		/// model the menu is closed.
		/// </summary>
		private void HandleNativeViewContextMenuClosed(object sender, EventArgs e)
		{
			this.contextMenuOpen = false;

			var nativeView = Dependency.Resolve<Activity>() as UI.INativeView;

			if (nativeView != null)
			{
				nativeView.ContextMenuClosed -= this.HandleNativeViewContextMenuClosed;
			}

			if (this.viewModel != null)
			{
				this.viewModel.ContextMenuOpen = false;
			}
		}

		private void PopulateContextMenu(IContextMenu menu)
		{
			var vm = this.ViewModel;
			if (vm == null)
			{
				return;
			}

			var items = vm.ContextMenuItems;
			var count = items.Count;

			// Each menu item's id is its index in ContextMenuItems, which the shared listener uses
			// to find the item to click.
			var listener = new MenuItemClickListener(items);
			for (var i = 0; i < count; i++)
			{
				var item = items[i];
				menu.Add(0, i, 0, item.Title).SetOnMenuItemClickListener(listener);
			}
		}

		public override ActionMode StartActionMode(ActionMode.ICallback callback)
		{
			return base.StartActionMode(callback);
		}

	    /// <summary>
	    /// Only this overload wraps the callback, so search handling applies to action modes
	    /// started with an explicit type.
	    /// </summary>
	    public override ActionMode StartActionMode(ActionMode.ICallback callback, ActionModeType type)
	    {
	        var wrappedCallback = new ActionModeCallbackWrapper(callback, this);
	        return base.StartActionMode(wrappedCallback, type);
	    }

		private class ActionModeCallbackWrapper : Java.Lang.Object, ActionMode.ICallback
		{
			private readonly ActionMode.ICallback wrappedCallback;
			private readonly WebViewEx webViewEx;

			public ActionModeCallbackWrapper(ActionMode.ICallback wrappedCallback, WebViewEx webViewEx)
			{
				this.wrappedCallback = wrappedCallback;
				this.webViewEx = webViewEx;
			}

			/// <summary>
			/// A click counts as search when the id matches one of two fixed values or the resolved
			/// websearch id, or when the title contains search in any case. In that case the mode
			/// is closed and the view model searches the selected text; any other click goes to the
			/// wrapped callback.
			/// </summary>
			public bool OnActionItemClicked(ActionMode mode, IMenuItem item)
			{
				if (item.ItemId == 34078763 ||
				    item.ItemId == 34276421 ||
				    item.ItemId == this.webViewEx.SearchMenuItemId ||
				    item.TitleFormatted?.ToString().ToLowerInvariant().Contains("search") == true )
				{
					mode.Finish();
					this.webViewEx.ViewModel.SearchForSelectedText();
					return true;
				}
				else
				{
					return this.wrappedCallback.OnActionItemClicked(mode, item);
				}
			}

			public bool OnCreateActionMode(ActionMode mode, IMenu menu)
			{
				return this.wrappedCallback.OnCreateActionMode(mode, menu);
			}

			public void OnDestroyActionMode(ActionMode mode)
			{
				this.wrappedCallback.OnDestroyActionMode(mode);
			}

			public bool OnPrepareActionMode(ActionMode mode, IMenu menu)
			{
				return this.wrappedCallback.OnPrepareActionMode(mode, menu);
			}
		}

		private class MenuItemClickListener : Java.Lang.Object, IMenuItemOnMenuItemClickListener
		{
			public IList<Lanrabex.UI.Controls.DropDownMenuItem> Items { get; set; }

			public MenuItemClickListener(IList<Lanrabex.UI.Controls.DropDownMenuItem> items)
			{
				Items = items;
			}

			/// <summary>
			/// Items is cleared before the click is performed, so only the first click on this menu
			/// acts and later clicks return false.
			/// </summary>
			public bool OnMenuItemClick(IMenuItem item)
			{
				var items = this.Items;
				if (items == null)
				{
					return false;
				}

				this.Items = null;
				items[item.ItemId].PerformClick();
				return true;
			}
		}

		/// <summary>
		/// Reads the platform's internal websearch id once through Java reflection and caches it;
		/// if the lookup throws, a fixed id is cached instead and the failure is logged, so the
		/// lookup is not retried.
		/// </summary>
		private int SearchMenuItemId
		{
			get
			{
				try
				{
					if (!searchMenuItemId_UseProperty.HasValue)
					{
						var javaClass = Java.Lang.Class.ForName("com.android.internal.R$id");
						Field @field = javaClass.GetDeclaredField("websearch");
						@field.Accessible = true;
						var result =  @field.GetInt(null);
						searchMenuItemId_UseProperty = result;
							
					}
				}
				catch (Exception ex)
				{
					searchMenuItemId_UseProperty = 34078763;
					Dependency.Resolve<ILog>().Debug("Unable to resolve websearch menu item id.", ex);
				}

				return searchMenuItemId_UseProperty.Value;
			}
		}
		private int? searchMenuItemId_UseProperty;

		public override ActionMode StartActionModeForChild(View originalView, ActionMode.ICallback callback)
		{
			return base.StartActionModeForChild(originalView, callback);
		}

		public override ActionMode StartActionModeForChild(View originalView, ActionMode.ICallback callback, ActionModeType type)
		{
			return base.StartActionModeForChild(originalView, callback, type);
		}

		[ObfuscationAttribute(Feature = "renaming", Exclude = true)]
		internal Android.Webkit.WebViewClient Client { get; set; }

		protected override void OnScrollChanged(int l, int t, int oldl, int oldt)
		{
			base.OnScrollChanged(l, t, oldl, oldt);

			var vm = this.viewModel;
			if (vm != null)
				{
				vm.HandleBrowserScroll(l, t, oldl, oldt);
			}
		}

		/// <summary>
		/// Every constructor calls this, so each instance has a gesture detector and a Touch
		/// subscription.
		/// </summary>
		private void Initialize()
		{
			var context = Dependency.Resolve<Context>();
			this.gestureListener = new GestureListener(this);
			this.gestureDetector = new GestureDetectorCompat(context, this.gestureListener);
			this.Touch += this.HandleTouch;
		}

		/// <summary>
		/// Leaving the event unhandled lets Android go on to call OnTouchEvent after the touch
		/// listener.
		/// </summary>
		private void HandleTouch(object sender, View.TouchEventArgs e)
		{
			e.Handled = false;
		}

		/// <summary>
		/// When the view model consumes a fling, processing stops here and both pointer tracking
		/// and the base WebView are skipped; otherwise both run.
		/// </summary>
		public override bool OnTouchEvent(MotionEvent e)
		{
			var result = this.gestureDetector.OnTouchEvent(e);
			if (result)
			{
				return true;
			}

			HandleTouch(e);

			return base.OnTouchEvent(e);
		}

		/// <summary>
		/// x and y are raw screen coordinates; newX and newY add this view's left and top offsets
		/// to them.
		/// </summary>
		private void HandleTouch(MotionEvent motionEvent)
		{
			// https://developer.android.com/training/gestures/multi.html
			var x = (int)motionEvent.RawX;
			var y = (int)motionEvent.RawY;

			var newX = this.Left + x;
			var newY = this.Top + y;

			if (motionEvent.Action == MotionEventActions.Down)
			{
				// A start is reported only when no touch is already in progress; the pointer id is
				// recorded for the end check below.
				if (!this.userTouchingView)
				{
					this.ViewModel.HandleUserTouchStart(x, y, newX, newY);
				}
				this.userTouchingView = true;

				var deviceId = motionEvent.GetPointerId(motionEvent.ActionIndex);
				Android.Util.Log.Debug(nameof(WebViewEx), "DeviceId: " + deviceId.ToString());

				if (!touchIds.Contains(deviceId))
				{
					touchIds.Add(deviceId);
				}
			}
			else if (motionEvent.Action == MotionEventActions.Move)
			{
				this.ViewModel.HandleUserTouchingMove(x, y, newX, newY);
			}
			else if (motionEvent.ActionMasked == MotionEventActions.PointerDown)
			{
				var pointerId = motionEvent.GetPointerId(motionEvent.ActionIndex);
				if (!touchIds.Contains(pointerId))
				{
					touchIds.Add(pointerId);
				}
			}
			else
			{
				// Up and Cancel end tracking for every pointer. Other actions end tracking for
				// the pointer they refer to.
				if (motionEvent.ActionMasked == MotionEventActions.Up || motionEvent.ActionMasked == MotionEventActions.Cancel)
				{
					touchIds.Clear();
				}
				else
				{
					touchIds.Remove(motionEvent.GetPointerId(motionEvent.ActionIndex));
				}

				if (touchIds.Count < 1)
				{
					this.userTouchingView = false;
					this.ViewModel.HandleUserNotTouchingView();
				}
			}
		}
		/// <summary>
		/// Turns the view's drawing rect into screen coordinates using its on-screen location and
		/// then tests the point, so x and y must be screen coordinates such as RawX and RawY.
		/// </summary>
		private bool IsInViewBounds(View view, int x, int y)
		{
			view.GetDrawingRect(boundsRect);
			view.GetLocationOnScreen(locationArray);
			boundsRect.Offset(locationArray[0], locationArray[1]);
			return boundsRect.Contains(x, y);
		}

		public WebViewEx(Context context) : base(context)
		{
			this.Initialize();
		}

		public WebViewEx(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			this.Initialize();
		}

		public WebViewEx(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
		{
			this.Initialize();
		}

		public WebViewEx(Context context, IAttributeSet attrs, int defStyleAttr, bool privateBrowsing) : base(context, attrs, defStyleAttr, privateBrowsing)
		{
			this.Initialize();
		}

		public WebViewEx(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
		{
			this.Initialize();
		}

		/// <summary>
		/// Only flings are reported, and the view model's result decides whether the touch is
		/// consumed; other gestures return false so the WebView handles them.
		/// </summary>
		private class GestureListener : Java.Lang.Object, GestureDetector.IOnGestureListener
		{
			private readonly WebViewEx webViewEx;

		    public GestureListener(WebViewEx webViewEx)
			{
				this.webViewEx = webViewEx;
			}

			public bool OnDown(MotionEvent e)
			{
				return false;
			}

			public bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY)
			{
				var result = this.webViewEx.viewModel.HandleManipulationCompleted(velocityX, velocityY);
				return result;
			}

			public void OnLongPress(MotionEvent e)
			{
			}

			public bool OnScroll(MotionEvent e1, MotionEvent e2, float distanceX, float distanceY)
			{
				return false;
			}

			public void OnShowPress(MotionEvent e)
			{
			}

			public bool OnSingleTapUp(MotionEvent e)
			{
				return false;
			}
		}

		/// <summary>
		/// Dispatches only a key-down event for the given key code.
		/// </summary>
		public void SendKey(Keycode keycode)
		{
			this.DispatchKeyEvent(new KeyEvent(KeyEventActions.Down, keycode));
		}
	}
	
	/// <summary>
	/// Holds the new and old horizontal and vertical scroll offsets of one scroll change.
	/// </summary>
	public class WebViewScrollChangedEventArgs : EventArgs
	{
		public int NewLeft { get; private set; }
		public int NewTop { get; private set; }
		public int OldLeft { get; private set; }
		public int OldTop { get; private set; }

		public WebViewScrollChangedEventArgs(int newLeft, int newTop, int oldLeft, int oldTop)
		{
			NewLeft = newLeft;
			NewTop = newTop;
			OldLeft = oldLeft;
			OldTop = oldTop;
		}
	}
}
