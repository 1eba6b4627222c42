/*
 * Event data for a long press on an application bar item; it copies View and DataContext from an
 * item-click argument and adds the ApplicationBarRegion.
 */
using Lanrabex.UI.Xaml.Data;

namespace Lanrabex.UI.Controls
{
	public class ApplicationBarItemLongPressEventArgs:ItemClickEventArgs
	{
		public ApplicationBarRegion ApplicationBarRegion { get; }

		public ApplicationBarItemLongPressEventArgs(ItemClickEventArgs itemClickEventArgs,
													ApplicationBarRegion applicationBarRegion)

			:base(itemClickEventArgs.View, itemClickEventArgs.DataContext)
		{
			ApplicationBarRegion = applicationBarRegion;
		}
	}
}
