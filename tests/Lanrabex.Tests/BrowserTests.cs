/*
 * Unit tests of browser parts that need no launched app: string resources, the address bar
 * control, the bound list adapter's swipe, search URLs and mobilizer URLs. The constructor points
 * resource lookup at the Resources folder beside the test binaries, which runs again for every
 * test.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Support.V7.Widget;
using Android.Support.V7.Widget.Helper;
using Android.Views.InputMethods;
using Android.Widget;
using Lanrabex.Browser;
using Lanrabex.Browser.BrowserModel;
using Lanrabex.Browser.Controls;
using Xunit;

namespace Lanrabex.Tests
{
	public class BrowserTests
	{
		/// <summary>
		/// xUnit builds a new instance for every test, so resources are set up before each test
		/// runs.
		/// </summary>
		public BrowserTests()
		{
			HostSettings.ResourceFolder = Path.Combine(AppContext.BaseDirectory, "Resources");
			HostSettings.ResourceDesignerType = typeof(Resource);
		}

		[Fact]
		public void EveryCaptionTheAppReadsComesFromStringsXml()
		{
			// Reads every public static string property of AppResources by reflection. There must
			// be more than 500, and none may be empty or "Placeholder"; the property name is the
			// failure message.
			var captions = typeof(AppResources).GetProperties(BindingFlags.Public | BindingFlags.Static)
				.Where(p => p.PropertyType == typeof(string)).ToList();
			Assert.True(captions.Count > 500);
			foreach (var caption in captions)
			{
				var text = (string)caption.GetValue(null);
				Assert.False(string.IsNullOrEmpty(text) || text == "Placeholder", caption.Name);
			}
			// The version format must take its value as argument {0}.
			Assert.Equal("Version: 2.1", string.Format(AppResources.About_Version_Format1, "2.1"));
		}

		[Fact]
		public void AddressBarInflatesItsLayoutAndSubmitsTheTypedAddress()
		{
			var addressBar = new AddressBar(Application.Context);
			var editText = addressBar.FindViewById<EditText>(Resource.Id.AddressBar_EditText);
			string submitted = null;
			addressBar.SubmitText += (s, e) => submitted = e.Text;

			editText.Text = "example.com";
			// Pressing Go in the text box must update Text and raise SubmitText with the typed
			// address.
			editText.OnEditorAction(ImeAction.Go);

			Assert.Equal("example.com", addressBar.Text);
			Assert.Equal("example.com", submitted);
		}

		[Fact]
		public void SwipeDismissingAScriptFromItsObservableListRemovesOnlyItsRow()
		{
			var items = new System.Collections.ObjectModel.ObservableCollection<Lanrabex.Browser.Enterprise.JavaScriptItem>();
			foreach (var name in new[] { "a", "b", "c" })
				items.Add(new Lanrabex.Browser.Enterprise.JavaScriptItem { Name = name });
			// The adapter binds the observable collection through the item layout. Turning
			// SwipeEnabled on gives the list an ItemTouchHelper, which the test reads as item
			// decoration 0.
			var adapter = new Lanrabex.UI.Xaml.Data.BindingRecyclerViewAdapter(items, Resource.Layout.javascriptitems_itemview);
			var list = new RecyclerView(Application.Context);
			list.SetLayoutManager(new LinearLayoutManager(Application.Context));
			list.SetAdapter(adapter);
			adapter.SwipeEnabled = true;

			// Swiping row 1 must remove "b" from the source collection itself and leave exactly
			// two rows.
			Assert.True(((ItemTouchHelper)list.GetItemDecorationAt(0)).Swipe(1, ItemTouchHelper.Right));

			Assert.Equal(new[] { "a", "c" }, items.Select(i => i.Name));
			Assert.Equal(2, list.ChildCount);
		}

		[Fact]
		public void TypedSearchBecomesTheProvidersSearchUrlWithoutTheEngineId()
		{
			var parameters = new SearchUrlUtility().CreateNavigationParameters(SearchProvider.Bing, "red fox");
			// The space in the query is encoded as %20.
			Assert.Equal("https://www.bing.com/search?q=red%20fox", parameters.Uri.AbsoluteUri);

			var google = new SearchUrlUtility().CreateNavigationParameters(SearchProvider.Google, "fox").Uri.OriginalString;
			// Cleaning the Google search URL must leave only the q parameter.
			Assert.Equal("https://cse.google.com/cse?q=fox", SearchUrlUtility.CleanPrivateInformationFromUrl(google));
		}

		[Fact]
		public void MobilizedPageUnwrapsToItsOwnUrl()
		{
			// Wrapping in the mobilizer and unwrapping must give the original URL back unchanged,
			// query included.
			var mobilized = GoogleMobilizer.TransfromStandardUriToMobilizerUri("http://example.com/a?b=1", MobilizerMode.EnabledWithoutImages);
			Assert.True(GoogleMobilizer.IsMobilizerUri(mobilized));
			Assert.Equal("http://example.com/a?b=1", GoogleMobilizer.TransformMobilizerUriToStandardUrl(mobilized));
			Assert.False(GoogleMobilizer.IsMobilizerUrl("http://example.com/"));
		}
	}
}
