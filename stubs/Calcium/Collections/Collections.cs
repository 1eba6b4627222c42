// Stands in for Calcium's collections: a keyed group of items, an observable list that takes
// ranges, and a collection that mirrors another collection through wrapper objects.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using Calcium.ComponentModel;

namespace Calcium.Collections
{
	/// <summary>
	/// Items under a key, e.g. the bookmarks of a folder. Title is read from TitleFunc when asked
	/// for; RaiseOnTitlePropertyChanged tells bindings it may have changed (e.g. with the language).
	/// </summary>
	public class GroupedList<TKey, T> : ObservableCollection<T>
	{
		public GroupedList(TKey key, IEnumerable<T> items, Func<string> titleFunc = null) : base(items ?? Enumerable.Empty<T>())
		{
			Key = key;
			TitleFunc = titleFunc;
		}

		public TKey Key { get; }

		public Func<string> TitleFunc { get; }

		public string Title => TitleFunc?.Invoke() ?? Key?.ToString();

		/// <summary>An id for list views, which the caller assigns.</summary>
		public int ListId { get; set; }

		public void RaiseOnTitlePropertyChanged() => OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs(nameof(Title)));

		public override string ToString() => Title;
	}

	public class GroupedList<T> : GroupedList<object, T>
	{
		public GroupedList(object key, IEnumerable<T> items, Func<string> titleFunc = null) : base(key, items, titleFunc) { }
	}

	/// <summary>An observable list that can add many items at once, raising one Reset.</summary>
	public class ObservableMultiList<T> : ObservableCollection<T>
	{
		public ObservableMultiList() { }

		public ObservableMultiList(IEnumerable<T> items) : base(items) { }

		public void AddRange(IEnumerable<T> items)
		{
			foreach (var item in items.ToList())
			{
				Items.Add(item);
			}
			OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs(nameof(Count)));
			OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("Item[]"));
			OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
		}
	}

	/// <summary>
	/// Holds a TTarget for each item of a source collection, attached to it, and keeps in step with
	/// the source's changes; removed wrappers are detached.
	/// </summary>
	public class AdaptiveCollection<TTarget, TSource> : ObservableCollection<TTarget>
		where TTarget : IAttachObject<TSource>, new()
	{
		readonly IEnumerable<TSource> source;

		public AdaptiveCollection(IEnumerable<TSource> source)
		{
			this.source = source;
			Reset();
			if (source is INotifyCollectionChanged observable)
			{
				observable.CollectionChanged += HandleSourceChanged;
			}
		}

		static TTarget Wrap(TSource item)
		{
			var target = new TTarget();
			target.AttachObject(item);
			return target;
		}

		void Reset()
		{
			foreach (var item in this)
			{
				item.DetachObject();
			}
			Clear();
			foreach (var item in source)
			{
				Add(Wrap(item));
			}
		}

		void HandleSourceChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			switch (e.Action)
			{
				case NotifyCollectionChangedAction.Add when e.NewStartingIndex >= 0:
					for (int i = 0; i < e.NewItems.Count; i++)
					{
						Insert(e.NewStartingIndex + i, Wrap((TSource)e.NewItems[i]));
					}
					break;
				case NotifyCollectionChangedAction.Remove when e.OldStartingIndex >= 0:
					for (int i = 0; i < e.OldItems.Count; i++)
					{
						this[e.OldStartingIndex].DetachObject();
						RemoveAt(e.OldStartingIndex);
					}
					break;
				default:
					Reset();
					break;
			}
		}
	}
}

namespace Calcium.Collections
{
	/// <summary>Adds, inserts and removes many items of a collection at once, one item at a time.</summary>
	public static class CollectionRangeExtensions
	{
		public static void AddRange<T>(this System.Collections.Generic.ICollection<T> collection, System.Collections.Generic.IEnumerable<T> items)
		{
			foreach (var item in System.Linq.Enumerable.ToList(items)) collection.Add(item);
		}

		public static void InsertRange<T>(this System.Collections.Generic.IList<T> list, System.Collections.Generic.IEnumerable<T> items, int index)
		{
			foreach (var item in System.Linq.Enumerable.ToList(items)) list.Insert(index++, item);
		}

		public static void RemoveRange<T>(this System.Collections.Generic.ICollection<T> collection, System.Collections.Generic.IEnumerable<T> items)
		{
			foreach (var item in System.Linq.Enumerable.ToList(items)) collection.Remove(item);
		}
	}
}
