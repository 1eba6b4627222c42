// Stand-in for java.lang basics: Class, String, ICharSequence, Runnable, Enum, boxing types.
using System;
using System.Collections;
using System.Collections.Generic;
using Android.Runtime;

namespace Java.Lang
{
	public sealed partial class Class : Object
	{
		internal Class(Type type) { Type = type; }
		internal Type Type { get; }
		public static Class FromType(Type type) => new Class(type);
		public string Name => Type.FullName;
		public string SimpleName => Type.Name;
		public string CanonicalName => Type.FullName;
		public override bool Equals(object obj) => obj is Class c && c.Type == Type;
		public override int GetHashCode() => Type.GetHashCode();
		public override string ToString() => "class " + Name;
	}

	public interface ICharSequence : IJavaObject, IEnumerable<char>
	{
		char CharAt(int index);
		int Length();
		ICharSequence SubSequenceFormatted(int start, int end);
		string ToString();
	}

	public sealed class String : Object, ICharSequence
	{
		readonly string value;
		public String(string value) { this.value = value ?? ""; }
		public char CharAt(int index) => value[index];
		public int Length() => value.Length;
		public ICharSequence SubSequenceFormatted(int start, int end) => new String(value.Substring(start, end - start));
		public IEnumerator<char> GetEnumerator() => value.GetEnumerator();
		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
		public override string ToString() => value;
		public override bool Equals(object obj) => obj is String s && s.value == value;
		public override int GetHashCode() => value.GetHashCode();
	}

	public interface IRunnable : IJavaObject
	{
		void Run();
	}

	public class Runnable : Object, IRunnable
	{
		readonly Action handler;
		public Runnable() { }
		public Runnable(Action handler) { this.handler = handler; }
		public virtual void Run() => handler?.Invoke();
	}

	public class Thread : Object
	{
		readonly System.Threading.Thread thread;
		/// <summary>
		/// The thread is marked as a background thread, so it never keeps the process alive. A Java
		/// thread started from the main thread is not a daemon.
		/// </summary>
		public Thread(Action run) { thread = new System.Threading.Thread(() => run()) { IsBackground = true }; }
		public Thread(IRunnable runnable) : this(runnable.Run) { }
		public void Start() => thread.Start();
		public static void Sleep(long millis) => System.Threading.Thread.Sleep((int)millis);
		/// <summary>
		/// Each call returns a new thread that has not been started and wraps an empty action, not
		/// the calling thread as in Java.
		/// </summary>
		public static Thread CurrentThread() => new Thread(() => { });
	}

	public interface IComparable : IJavaObject
	{
		int CompareTo(Object another);
	}

	public interface IIterable : IJavaObject { }

	public interface IAutoCloseable : IJavaObject
	{
		void Close();
	}

	public abstract class Enum : Object, IComparable
	{
		protected Enum(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
		public virtual int CompareTo(Object another) => Ordinal() - ((Enum)another).Ordinal();
		public virtual string Name() => ToString();
		public virtual int Ordinal() => Convert.ToInt32(Java.Interop.JavaVM.Invoke(JniPeerMembers.JniPeerTypeName, Handle, "ordinal.()I", null));
	}

	public abstract class Number : Object
	{
		public abstract double DoubleValue();
		public int IntValue() => (int)DoubleValue();
		/// <summary>
		/// Long hides this with new, but a call made through a Number reference still goes through
		/// DoubleValue. A long beyond 2^53 then loses precision, unlike Java's exact longValue.
		/// </summary>
		public long LongValue() => (long)DoubleValue();
		public float FloatValue() => (float)DoubleValue();
	}

	public sealed class Integer : Number
	{
		readonly int value;
		public Integer(int value) { this.value = value; }
		public override double DoubleValue() => value;
		public new int IntValue() => value;
		/// <summary>
		/// A bad string throws .NET's FormatException or OverflowException rather than Java's
		/// NumberFormatException.
		/// </summary>
		public static int ParseInt(string s) => int.Parse(s);
		public static string ToHexString(int i) => i.ToString("x");
		public static Integer ValueOf(int i) => new Integer(i);
		public override string ToString() => value.ToString();
		public override bool Equals(object obj) => obj is Integer i && i.value == value;
		public override int GetHashCode() => value;
		public const int MaxValue = int.MaxValue;
	}

	public sealed class Long : Number
	{
		readonly long value;
		public Long(long value) { this.value = value; }
		public override double DoubleValue() => value;
		public new long LongValue() => value;
		public override string ToString() => value.ToString();
		public override bool Equals(object obj) => obj is Long l && l.value == value;
		public override int GetHashCode() => value.GetHashCode();
	}

	public sealed class Double : Number
	{
		readonly double value;
		public Double(double value) { this.value = value; }
		public override double DoubleValue() => value;
		public override string ToString() => value.ToString(System.Globalization.CultureInfo.InvariantCulture);
	}

	public sealed partial class Float : Number
	{
		readonly float value;
		public Float(float value) { this.value = value; }
		public override double DoubleValue() => value;
		public override string ToString() => value.ToString(System.Globalization.CultureInfo.InvariantCulture);
	}

	public sealed class Boolean : Object
	{
		readonly bool value;
		public Boolean(bool value) { this.value = value; }
		public bool BooleanValue() => value;
		/// <summary>
		/// True and False create a new instance on each read, unlike Java's single shared
		/// constants, though Equals still compares by value.
		/// </summary>
		public static Boolean True => new Boolean(true);
		public static Boolean False => new Boolean(false);
		public override string ToString() => value ? "true" : "false";
		public override bool Equals(object obj) => obj is Boolean b && b.value == value;
		public override int GetHashCode() => value ? 1 : 0;
	}

	public static class JavaSystem
	{
		public static long CurrentTimeMillis() => DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
		public static long NanoTime() => System.Diagnostics.Stopwatch.GetTimestamp() * (1000000000L / System.Diagnostics.Stopwatch.Frequency);
		/// <summary>
		/// Only "line.separator" is known. Every other key, including ones Java always defines,
		/// gives null.
		/// </summary>
		public static string GetProperty(string key) => key == "line.separator" ? "\n" : null;
		/// <summary>Ends the app as the process would end: its activities are destroyed and ActivityThread.ProcessKilled is raised (the host decides whether to exit).</summary>
		public static void Exit(int status) => Android.App.ActivityThread.KillProcess();
		public static void Gc() => GC.Collect();
	}
}
