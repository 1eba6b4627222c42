// Stand-in for more of java.lang: StringBuilder, Math, reflection fields, Class.ForName (the stand-in has no Java classes).
using System;

namespace Java.Lang
{
	/// <summary>
	/// Java-named wrappers over .NET: a builder over System.Text.StringBuilder, invariant float
	/// parsing, and reflection lookups that never find anything.
	/// </summary>
	public sealed class StringBuilder : Object, ICharSequence
	{
		readonly System.Text.StringBuilder sb = new System.Text.StringBuilder();
		public StringBuilder() { }
		public StringBuilder(string s) { sb.Append(s); }
		public StringBuilder Append(string s) { sb.Append(s); return this; }
		public StringBuilder Append(object o) { sb.Append(o); return this; }
		public StringBuilder Append(char c) { sb.Append(c); return this; }
		public StringBuilder Append(int i) { sb.Append(i); return this; }
		public char CharAt(int index) => sb[index];
		public int Length() => sb.Length;
		public ICharSequence SubSequenceFormatted(int start, int end) => new String(sb.ToString(start, end - start));
		public System.Collections.Generic.IEnumerator<char> GetEnumerator() => sb.ToString().GetEnumerator();
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
		public override string ToString() => sb.ToString();
	}

	public sealed partial class Float
	{
		public static float ParseFloat(string s) => float.Parse(s, System.Globalization.CultureInfo.InvariantCulture);
	}

	public sealed partial class Class
	{
		/// <summary>
		/// Every name throws here, even classes that Java would load.
		/// </summary>
		public static Class ForName(string className) => throw new ClassNotFoundException(className);
		public Reflect.Field GetDeclaredField(string name) => throw new NoSuchFieldException(name);
		public Reflect.Field GetField(string name) => throw new NoSuchFieldException(name);
	}

	public class NoSuchFieldException : ReflectiveOperationException
	{
		public NoSuchFieldException(string message) : base(message) { }
	}

	public class ReflectiveOperationException : Exception
	{
		public ReflectiveOperationException() { }
		public ReflectiveOperationException(string message) : base(message) { }
	}
}

namespace Java.Lang.Reflect
{
	public sealed class Field : Java.Lang.Object
	{
		Field() { }
		public bool Accessible { get; set; }
		public string Name => null;
		public int GetInt(Java.Lang.Object obj) => 0;
		public Java.Lang.Object Get(Java.Lang.Object obj) => null;
	}
}
