// Stand-in for Android.Runtime.JavaList<T>: a list whose elements come from a Java-side list in the handle table.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Java.Interop;

namespace Android.Runtime
{
	public class JavaList<T> : Java.Lang.Object, IList<T>
	{
		readonly List<T> items;
		public JavaList() { items = new List<T>(); }
		public JavaList(IEnumerable<T> items) { this.items = items.ToList(); }

		public static IList<T> FromJniHandle(System.IntPtr handle, JniHandleOwnership transfer)
		{
			if (!(JavaVM.FromHandle(handle) is IEnumerable source))
				return null;
			// A source that is not already an IList<T> is copied, so changes to the result never
			// reach it, while the real JavaList writes through to the Java list.
			return source as IList<T> ?? new JavaList<T>(source.Cast<object>().Select(o => o is T t ? t
				: (T)Java.Lang.Object.GetObject(JavaVM.ToHandle(o), JniHandleOwnership.DoNotTransfer, typeof(T))));
		}

		public T this[int index] { get => items[index]; set => items[index] = value; }
		public int Count => items.Count;
		public bool IsReadOnly => false;
		public void Add(T item) => items.Add(item);
		public void Clear() => items.Clear();
		public bool Contains(T item) => items.Contains(item);
		public void CopyTo(T[] array, int arrayIndex) => items.CopyTo(array, arrayIndex);
		public IEnumerator<T> GetEnumerator() => items.GetEnumerator();
		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
		public int IndexOf(T item) => items.IndexOf(item);
		public void Insert(int index, T item) => items.Insert(index, item);
		public bool Remove(T item) => items.Remove(item);
		public void RemoveAt(int index) => items.RemoveAt(index);
	}
}

namespace Android.Runtime
{
	/// <summary>Stand-in for Android.Runtime.JavaArray&lt;T&gt;: a Java array of objects (what an Object[] becomes as a Java.Lang.Object).</summary>
	public sealed class JavaArray<T> : JavaList<T>
	{
		public JavaArray(IEnumerable<T> items) : base(items) { }
		public T[] ToArray() => System.Linq.Enumerable.ToArray(this);
	}
}
