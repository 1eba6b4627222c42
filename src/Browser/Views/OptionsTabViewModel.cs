using System;
using Calcium.Collections;
using Calcium.UserOptionsModel;

namespace Lanrabex.Browser.Views
{
	/// <summary>
	/// One tab of the Options screen: a group of options under the group's title and icon.
	/// </summary>
	public class OptionsTabViewModel : TabViewModel
	{
		public OptionsTabViewModel(Func<string> getTitleFunc, GroupedList<IUserOptionReaderWriter> options, IconProvider iconProvider) : base(getTitleFunc)
		{
			Options = options;
			IconProvider = iconProvider;
		}

		public GroupedList<IUserOptionReaderWriter> Options { get; }
	}
}
