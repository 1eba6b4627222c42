using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

namespace Lanrabex.Browser.MenuCustomization
{
	/// <summary>
	/// The items of one customized menu, which the user reorders and shows or hides; leaving the
	/// screen runs the close action, which saves them.
	/// </summary>
	public class MenuCustomizationViewModel : CustomViewModel
	{
		readonly Action closeAction;

		public MenuCustomizationViewModel(ObservableCollection<CustomizedMenuItem> items, Func<string> titleFunc, Action closeAction) : base(titleFunc)
		{
			Items = items;
			this.closeAction = closeAction;
		}

		public ObservableCollection<CustomizedMenuItem> Items { get; }

		public Task UponShownAsync() => Task.CompletedTask;

		public override void HandlePaused() => closeAction?.Invoke();
	}
}
