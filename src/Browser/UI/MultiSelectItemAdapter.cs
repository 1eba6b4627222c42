using System;
using Calcium.ComponentModel;

namespace Lanrabex.Browser.UI
{
	/// <summary>
	/// A row of a multi-select list: the item's name and a check box that reads and writes the
	/// item's selection through the given functions.
	/// </summary>
	public class MultiSelectItemAdapter : ObservableBase
	{
		readonly Func<bool> getSelected;
		readonly Action<bool> setSelected;

		public MultiSelectItemAdapter(object item, Func<bool> getSelected, Action<bool> setSelected)
		{
			Item = item;
			this.getSelected = getSelected;
			this.setSelected = setSelected;
		}

		public object Item { get; }

		/// <summary>
		/// An enum value's localized name (its Enum_Type_Value string), else the item's text.
		/// </summary>
		public string Name => (Item is Enum ? AppResources.GetString("Enum_" + Item.GetType().Name + "_" + Item) : null) ?? Item?.ToString();

		public bool Selected
		{
			get => getSelected();
			set
			{
				if (value != getSelected())
				{
					setSelected(value);
					OnPropertyChanged();
				}
			}
		}
	}
}
