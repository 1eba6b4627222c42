/*
 * Exercises the Calcium layer the app builds on: settings kept in a SQLite-backed store and read
 * back through a fresh store, a setting's XML round trip, path routing, options generated from
 * attributed properties and bound into an inflated layout, an OK/Cancel question awaited until a
 * dialog button is clicked, and view bindings driven by a view model. Each settings test makes its
 * key unique with a new Guid, so values left in the shared database by earlier runs can neither
 * satisfy nor disturb its assertions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Widget;
using Calcium.SettingsModel;
using Calcium.UI.Data;
using Calcium.UIModel;
using Calcium.UIModel.Input;
using Calcium.UserOptionsModel;
using Lanrabex.Browser;
using Lanrabex.Browser.Data;
using Lanrabex.SettingsModel;
using Xunit;

namespace Lanrabex.Tests
{
	public class CalciumUiTests
	{
		/// <summary>
		/// Creates the StorageSetting table through the shared connection pool before the store is
		/// initialised, then wraps a new store in a SettingsService; calling it twice gives two
		/// separate services over one database, which the read-back checks rely on.
		/// </summary>
		static SettingsService OpenSettings()
		{
			SqlLiteConnectionPool.Instance.GetConnection().CreateTable<StorageSetting>();
			var store = new SqliteSettingsStore();
			store.Initialize();
			return new SettingsService(store);
		}

		[Fact]
		public void SettingIsReadBackThroughANewStoreOnTheSameFile()
		{
			string key = "CalciumUiTests." + Guid.NewGuid(), listKey = key + ".List";
			var writer = OpenSettings();
			writer.SetSetting(key, SearchProvider.DuckDuckGo);
			writer.SetSetting(listKey, new List<string> { "a", "b" });

			// A second service built from a fresh store shows that the enum and the list were
			// persisted, not merely held in the first service's memory.
			var reader = OpenSettings();
			Assert.Equal(SearchProvider.DuckDuckGo, reader.GetSetting(key, SearchProvider.None));
			Assert.Equal(new[] { "a", "b" }, reader.GetSetting(listKey, new List<string>()));
		}

		[Fact]
		public void TransientSettingIsNotWrittenToTheStore()
		{
			string key = "CalciumUiTests." + Guid.NewGuid();
			var writer = OpenSettings();
			// With StorageLocation.Transient the value lives in this service only: the writer
			// reads 42 back, while a new service over the same store finds no entry.
			writer.SetSetting(key, 42, StorageLocation.Transient);

			Assert.Equal(42, writer.GetSetting(key, 0));
			Assert.False(OpenSettings().TryGetSetting(key, out int _));
		}

		[Fact]
		public void SerializedSettingKeepsItsTypeValueAndLocation()
		{
			var element = new SerializableSetting("SearchProvider", SearchProvider.Yandex, StorageLocation.Roaming).ToXElement();
			// The element is turned into text and parsed again, so the check covers the serialized
			// XML form and not just the in-memory element.
			var read = new SerializableSetting(System.Xml.Linq.XElement.Parse(element.ToString()));

			Assert.Equal(SearchProvider.Yandex, read.SettingValue);
			Assert.Equal(StorageLocation.Roaming, read.StorageLocation);
		}

		[Fact]
		public void RoutingRunsTheRouteRegisteredForThePathWithItsArgument()
		{
			var routing = new Calcium.Navigation.RoutingService();
			object received = null;
			// The route is registered under the prefix "/Help/"; navigating to "/Help/Tabs" still
			// reaches it with "tabs" as its argument, while a path with no matching route throws
			// KeyNotFoundException.
			routing.RegisterPath("/Help/", arg => received = arg);

			routing.Navigate("/Help/Tabs", "tabs");
			Assert.Equal("tabs", received);
			Assert.Throws<KeyNotFoundException>(() => routing.Navigate("/Missing"));
		}

		/// <summary>
		/// The properties cover each case the generator meets: a plain Option, an integer range
		/// with its own category, one marked OptionIgnore despite also carrying Option, and one
		/// with no attribute at all.
		/// </summary>
		class Decoder
		{
			[Option(Title = "Enabled", DefaultValue = true)]
			public bool Enabled { get; set; } = true;

			[OptionIntRange(Title = "Length", MinValue = 1, MaxValue = 50, Category = "Lengths")]
			public int Length { get; set; } = 4;

			[OptionIgnore, Option(Title = "Hidden")]
			public int Hidden { get; set; }

			public string NotAnOption { get; set; }
		}

		[Fact]
		public void OptionsAreGeneratedFromAttributedPropertiesAndWriteThem()
		{
			var decoder = new Decoder();
			var generator = new OptionsGenerator();

			var options = generator.GenerateOptionList(decoder).ToList();
			// Only Enabled and Length become options, in declaration order; Hidden is dropped by
			// OptionIgnore and NotAnOption has no attribute.
			Assert.Equal(new[] { "Enabled", "Length" }, options.Select(o => o.SettingKey));
			Assert.Equal(new[] { UserOptionTemplateName.Boolean, UserOptionTemplateName.RangeInt32 }, options.Select(o => o.TemplateName));

			// Writing through the option's ReaderWriter sets the property on the decoder instance
			// itself.
			options[1].ReaderWriter.Setting = 12;
			Assert.Equal(12, decoder.Length);

			var groups = generator.GenerateGroups(decoder);
			// Enabled has no Category, so it lands in OptionsGenerator.GeneralCategory, which
			// comes before "Lengths".
			Assert.Equal(new object[] { OptionsGenerator.GeneralCategory, "Lengths" }, groups.Select(g => g.Key));
		}

		[Fact]
		public void OptionTemplateLayoutBindsToTheOptionsReaderWriter()
		{
			// Walks up from the output folder until a directory holding "Resources" is found, so
			// the layout XML can be inflated from there.
			string dir = AppContext.BaseDirectory;
			while (!System.IO.Directory.Exists(System.IO.Path.Combine(dir, "Resources")))
				dir = System.IO.Path.GetDirectoryName(dir);
			Android.App.HostSettings.ResourceFolder = System.IO.Path.Combine(dir, "Resources");
			Android.App.HostSettings.ResourceDesignerType = typeof(Resource);
			var decoder = new Decoder();
			var readerWriter = new OptionsGenerator().GenerateOptionList(decoder).First().ReaderWriter;
			// The first generated option is the Boolean Enabled, so its layout is expected to be a
			// row with a title TextView at child 0 and a Switch at child 1.
			int layoutId = Lanrabex.Browser.Views.OptionLayoutMappings.GetLayoutId(readerWriter);
			var row = (LinearLayout)Android.Views.LayoutInflater.From(new Android.App.Application()).Inflate(layoutId, null);

			new XmlBindingApplicator().ApplyBindings(row, readerWriter, layoutId);
			var title = (TextView)row.GetChildAt(0);
			var toggle = (Switch)row.GetChildAt(1);
			Assert.Equal("Enabled", title.Text);
			Assert.True(toggle.Checked);

			// Unchecking the switch flows back through the binding to decoder.Enabled, so the
			// binding works in both directions.
			toggle.Checked = false;
			Assert.False(decoder.Enabled);
		}

		[Fact]
		public async System.Threading.Tasks.Task QuestionWaitsForTheButtonChosenInTheDialog()
		{
			var service = new Calcium.DialogModel.DialogService();
			// The question is started but not awaited, so the dialog it shows can be found and a
			// button clicked before the task completes.
			var answer = service.AskOkCancelQuestionAsync("Delete?", "Bookmarks");
			Android.App.AlertDialog dialog;
			// Dialog.Showing is read under its lock; Last takes the newest alert with this message
			// in case earlier dialogs are still listed.
			lock (Android.App.Dialog.Showing)
				dialog = Android.App.Dialog.Showing.OfType<Android.App.AlertDialog>().Last(d => d.Message == "Delete?");
			Assert.False(answer.IsCompleted);

			// Clicking the Negative button completes the task with false and dismisses the dialog.
			dialog.GetButton((int)Android.Content.DialogButtonType.Negative).PerformClick();
			Assert.False(await answer);
			Assert.False(dialog.IsShowing);
		}

		/// <summary>
		/// Set raises the change notification the binding tests depend on whenever Title changes.
		/// </summary>
		class PageViewModel : ViewModelBase
		{
			string title;
			public string Title { get => title; set => Set(ref title, value); }
			public ActionCommand SaveCommand { get; set; }
		}

		[Fact]
		public void BindingUpdatesTheViewAndRunsTheCommandOnClick()
		{
			var context = Android.App.Application.Context;
			int saved = 0;
			var viewModel = new PageViewModel { Title = "One", SaveCommand = new ActionCommand(_ => saved++) };
			var text = new TextView(context);
			var button = new Button(context);
			var applicator = new BindingApplicator();
			// ApplyBinding returns a delegate that removes the binding; only the text binding's is
			// kept, to check later that Title changes stop reaching the view once it is called.
			var unbindText = applicator.ApplyBinding(new BindingExpression { Target = "Text", Source = "Title" }, text, viewModel);
			// Binding the button's Click to SaveCommand makes each click execute the command,
			// counted in saved.
			applicator.ApplyBinding(new BindingExpression { Target = "Click", Source = "SaveCommand" }, button, viewModel);

			Assert.Equal("One", text.Text);
			viewModel.Title = "Two";
			Assert.Equal("Two", text.Text);
			button.PerformClick();
			Assert.Equal(1, saved);

			unbindText();
			viewModel.Title = "Three";
			Assert.Equal("Two", text.Text);
		}

		[Fact]
		public void TwoWayBindingWritesTheViewsTextToTheViewModel()
		{
			var viewModel = new PageViewModel { Title = "One" };
			var edit = new EditText(Android.App.Application.Context);
			// With BindingMode.TwoWay a change to the EditText's Text is written back to Title,
			// the reverse of the one-way flow above.
			new BindingApplicator().ApplyBinding(new BindingExpression { Target = "Text", Source = "Title", Mode = BindingMode.TwoWay }, edit, viewModel);

			edit.Text = "Typed";
			Assert.Equal("Typed", viewModel.Title);
		}
	}
}
