/*
 * A list of pairs with a two-argument Add and a Sort that orders the pairs by their first item.
 */
namespace Lanrabex.Browser.Views;

using System;
using System.Collections.Generic;

internal class TupleList<T1, T2> : List<Tuple<T1, T2>> where T1 : IComparable
{
	public void Add(T1 item, T2 item2)
	{
		Add(new Tuple<T1, T2>(item, item2));
	}

	/// <summary>
	/// This hides List.Sort, so calls made through a List reference use the base comparer. Pairs
	/// with equal keys may be reordered.
	/// </summary>
	public new void Sort()
	{
		Comparison<Tuple<T1, T2>> c = (a, b) => a.Item1.CompareTo(b.Item1);
		base.Sort(c);
	}
}
