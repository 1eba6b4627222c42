/*
 * Hosts one browser tab's WebViewEx and connects it to a BrowserViewModel. After the adapter sets
 * ViewModel, InitializeView configures the web view settings and the client objects. It then hands
 * the view model a WebViewProxy, registers the model's two JavaScript interfaces, applies XML
 * bindings and subscribes to messenger stop requests. Touch-downs are reported to the view model,
 * and bindings are removed when the view leaves the window.
 */
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Android.Webkit;
using Calcium;
using System;
using Calcium.ComponentModel;
using Calcium.UI.Data;
using Android.Views;
using Lanrabex.Browser.BrowserModel;
using Calcium.Messaging;
using Calcium.Services;
using System.Threading.Tasks;

namespace Lanrabex.Browser.Views
{
    internal class BrowserView : FrameLayout, IProvider<WebView>, IMessageSubscriber<BrowserControlStopRequest>
    {
        public BrowserView(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public BrowserView(Context context)
            : base(context)
        {
        }

        public BrowserView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public BrowserView(Context context, IAttributeSet attrs, int defStyleAttr)
            : base(context, attrs, defStyleAttr)
        {
        }

        public BrowserView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes)
            : base(context, attrs, defStyleAttr, defStyleRes)
        {
        }

        public BrowserViewModel ViewModel { get; set; }

        private WebViewEx webViewEx;
        private WebViewClientEx webViewClient;
        private WebChromeClientEx webChromeClient;

        protected override void OnFinishInflate()
        {
            base.OnFinishInflate();
        }

        /// <summary>
        /// Must run after ViewModel is set and after inflation, because it looks up the web view by
        /// id. The client objects are created only on the first call and reused on later ones.
        /// </summary>
        public void InitializeView()
        {
            var template = Resource.Layout.Control_BrowserView;
            var vm = ViewModel;

            var webview = FindViewById<WebViewEx>(Resource.Id.BrowserView_WebView);
            webViewEx = webview;

            if (webViewClient == null)
            {
                webViewClient = new WebViewClientEx(vm);
            }

            var ws = webview.Settings;
            ws.JavaScriptEnabled = true;
            ws.DomStorageEnabled = true;
            ws.SetPluginState(WebSettings.PluginState.On);
            ws.SetSupportMultipleWindows(true);
            ws.JavaScriptCanOpenWindowsAutomatically = true;

            if (webChromeClient == null)
            {
                webChromeClient = new WebChromeClientEx(vm, webview);
            }

            // This works the standard way on L(5.0) and above.
            if ((int)Android.OS.Build.VERSION.SdkInt >= (int)Android.OS.BuildVersionCodes.Lollipop)
            {
                ws.MixedContentMode = MixedContentHandling.CompatibilityMode;
            }

            webview.Client = webViewClient;
            webview.SetWebChromeClient(webChromeClient);

            var proxy = new WebViewProxy(webview, webViewClient, webChromeClient);
            vm.AttachBrowserProxy(proxy);
            webview.ViewModel = vm;

            var javascriptInterface = vm.JSInterfaceInternal;
            // Each interface is exposed to page script under the name given by its Id.
            webview.AddJavascriptInterface(javascriptInterface, javascriptInterface.Id);


            var externalInterface = vm.JSInterfacePublic;
            webview.AddJavascriptInterface(externalInterface, externalInterface.Id);

            webview.SetWebViewClient(webViewClient);
            webview.Touch += HandleTouch;

            applicator.ApplyBindings(this, vm, template);
            // Runs after the proxy, interfaces and bindings are in place, so the view model can
            // rely on them.
            vm.UponBrowserViewInitialized();
            Dependency.Resolve<IMessenger>().Subscribe(this);
        }

        /// <summary>
        /// Every BrowserView receives every stop request. Only the view whose ViewModel matches the
        /// payload stops loading, and the method always completes synchronously.
        /// </summary>
        Task IMessageSubscriber<BrowserControlStopRequest>.ReceiveMessageAsync(BrowserControlStopRequest message)
        {
            if (message.Payload == ViewModel) webViewEx?.StopLoading();
            return Task.CompletedTask;
        }

        private readonly XmlBindingApplicator applicator = new XmlBindingApplicator();

        /// <summary>
        /// Releases the bindings made in InitializeView.
        /// </summary>
        protected override void OnDetachedFromWindow()
        {
            applicator.RemoveBindings();
            base.OnDetachedFromWindow();
        }

        private void HandleTouch(object sender, TouchEventArgs e)
        {
            var ev = e.Event;

            if (e.Event.Action == MotionEventActions.Down)
            {
                var x1 = ev.GetX();
                var y1 = ev.GetY();

                // Converts the touch to coordinates relative to the web view. The raw screen
                // position is passed along as well.
                var x = x1 - webViewEx.Left;
                var y = y1 - webViewEx.Top;

                ViewModel.HandleUserTouchStart(e.Event.RawX, e.Event.RawY, x, y);
            }
        }

        /// <summary>
        /// Stays null until InitializeView has run.
        /// </summary>
        public WebView ProvidedItem
        {
            get
            {
                return webViewEx;
            }
        }
    }
}
