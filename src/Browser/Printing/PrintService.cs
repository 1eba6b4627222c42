/*
 * Prints the web page shown for a browser view model through the Android print manager, naming the
 * job and document after the page title or its fallback. Nothing happens when no view is found for
 * the model or the view does not provide a WebView.
 */
using Android.Print;
using Calcium;
using Calcium.ComponentModel;
using Lanrabex.Browser.BrowserModel;


namespace Lanrabex.Browser.Printing
{
	class PrintService : IPrintService
	{
		public void PrintPage(BrowserViewModel viewModel)
		{
			var browserViewResolver = Dependency.Resolve<IBrowserViewResolver>();

			var provider = browserViewResolver.FindView(viewModel) as IProvider<Android.Webkit.WebView>;
			var webView = provider?.ProvidedItem;
			if(webView != null)
			{
				CreateWebPrintJob(webView, viewModel.TitleWithFallback);
			}
		}

		PrintJob CreateWebPrintJob(Android.Webkit.WebView webView, string documentName)
		{
			var activity = Dependency.Resolve<Android.App.Activity>();
			var printManager = (PrintManager)activity.GetSystemService(Android.Content.Context.PrintService);

			PrintDocumentAdapter printAdapter = webView.CreatePrintDocumentAdapter(documentName);
			var printAttrs = new PrintAttributes.Builder().Build();
			return printManager.Print(documentName, printAdapter, printAttrs);
		}
	}
}
