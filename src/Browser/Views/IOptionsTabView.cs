using System.Collections.Generic;
using Calcium.UserOptionsModel;

namespace Lanrabex.Browser.Views
{
	/// <summary>
	/// The page of one options tab: it lists the options of the tab's group.
	/// </summary>
	public interface IOptionsTabView : ITabFragment
	{
		IList<IUserOptionReaderWriter> Options { get; set; }
	}
}
