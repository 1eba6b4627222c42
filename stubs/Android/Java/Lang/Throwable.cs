// Stand-in for java.lang.Throwable and the exception types the code catches or throws.
using System;
using Android.Runtime;
using Java.Interop;

namespace Java.Lang
{
	/// <summary>
	/// Java exceptions as .NET exceptions. A Throwable built in managed code registers itself
	/// through JavaVM.Add to get its handle, while the handle constructor only stores the given
	/// reference. Cause is the inner exception when that is a Throwable, and every subclass
	/// forwards to these constructors.
	/// </summary>
	[Register("java/lang/Throwable", DoNotGenerateAcw = true)]
	public class Throwable : System.Exception, IJavaObject, IJavaPeerable
	{
		static readonly JniPeerMembers _members = new XAPeerMembers("java/lang/Throwable", typeof(Throwable));
		IntPtr handle;

		public Throwable() { handle = JavaVM.Add(this); }
		public Throwable(string message) : base(message) { handle = JavaVM.Add(this); }
		public Throwable(string message, Throwable cause) : base(message, cause) { handle = JavaVM.Add(this); }
		public Throwable(Throwable cause) : base(cause?.ToString(), cause) { handle = JavaVM.Add(this); }
		public Throwable(IntPtr javaReference, JniHandleOwnership transfer) { handle = javaReference; }

		public IntPtr Handle => handle;
		public JniObjectReference PeerReference => new JniObjectReference(handle);
		public virtual JniPeerMembers JniPeerMembers => _members;
		protected virtual IntPtr ThresholdClass => IntPtr.Zero;
		protected virtual Type ThresholdType => typeof(Throwable);
		public Throwable Cause => InnerException as Throwable;
		public virtual string LocalizedMessage => Message;
		public Class Class => Class.FromType(GetType());
		public void PrintStackTrace() => Console.Error.WriteLine(ToString());
		public static Throwable FromException(System.Exception e) => e as Throwable ?? new Throwable(e.Message);
		public void Dispose() { Dispose(true); }
		protected virtual void Dispose(bool disposing) { }
	}

	[Register("java/lang/Exception", DoNotGenerateAcw = true)]
	public class Exception : Throwable
	{
		public Exception() { }
		public Exception(string message) : base(message) { }
		public Exception(string message, Throwable cause) : base(message, cause) { }
		public Exception(Throwable cause) : base(cause) { }
		public Exception(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
	}

	[Register("java/lang/RuntimeException", DoNotGenerateAcw = true)]
	public class RuntimeException : Exception
	{
		public RuntimeException() { }
		public RuntimeException(string message) : base(message) { }
		public RuntimeException(string message, Throwable cause) : base(message, cause) { }
		public RuntimeException(Throwable cause) : base(cause) { }
		public RuntimeException(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
	}

	public class IllegalArgumentException : RuntimeException
	{
		public IllegalArgumentException() { }
		public IllegalArgumentException(string message) : base(message) { }
		public IllegalArgumentException(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
	}

	public class IllegalStateException : RuntimeException
	{
		public IllegalStateException() { }
		public IllegalStateException(string message) : base(message) { }
		public IllegalStateException(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
	}

	public class UnsupportedOperationException : RuntimeException
	{
		public UnsupportedOperationException() { }
		public UnsupportedOperationException(string message) : base(message) { }
		public UnsupportedOperationException(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
	}

	public class NullPointerException : RuntimeException
	{
		public NullPointerException() { }
		public NullPointerException(string message) : base(message) { }
	}

	public class SecurityException : RuntimeException
	{
		public SecurityException() { }
		public SecurityException(string message) : base(message) { }
	}

	public class ClassNotFoundException : ReflectiveOperationException
	{
		public ClassNotFoundException() { }
		public ClassNotFoundException(string message) : base(message) { }
	}

	public class InterruptedException : Exception
	{
		public InterruptedException() { }
		public InterruptedException(string message) : base(message) { }
	}

	public class NumberFormatException : IllegalArgumentException
	{
		public NumberFormatException() { }
		public NumberFormatException(string message) : base(message) { }
	}

	public class IndexOutOfBoundsException : RuntimeException
	{
		public IndexOutOfBoundsException() { }
		public IndexOutOfBoundsException(string message) : base(message) { }
	}

	public class OutOfMemoryError : Throwable
	{
		public OutOfMemoryError() { }
		public OutOfMemoryError(string message) : base(message) { }
	}
}

namespace Java.Lang
{
	public class ClassCastException : RuntimeException
	{
		public ClassCastException() { }
		public ClassCastException(string message) : base(message) { }
	}
}
