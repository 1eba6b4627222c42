/*
 * Tab view model giving its view Type, a Title object and an Active flag.
 */
using System;

namespace Lanrabex.Browser.Views
{
	public interface ITabViewModel
	{
		Type ViewType { get; }
		object Title { get; }
		bool Active { get; set; }
	}
}
