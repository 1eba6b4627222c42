// Stand-in for Android.Runtime.AndroidEnvironment: unhandled exceptions raised on the main loop go to UnhandledExceptionRaiser.
using System;

namespace Android.Runtime
{
	public class RaiseThrowableEventArgs : EventArgs
	{
		public RaiseThrowableEventArgs(Exception e) { Exception = e; }
		public Exception Exception { get; }
		public bool Handled { get; set; }
	}

	public static class AndroidEnvironment
	{
		public static event EventHandler<RaiseThrowableEventArgs> UnhandledExceptionRaiser;

		/// <summary>Offers the exception to the handlers; true when one handled it.</summary>
		public static bool RaiseUnhandled(Exception e)
		{
			var args = new RaiseThrowableEventArgs(e);
			UnhandledExceptionRaiser?.Invoke(null, args);
			return args.Handled;
		}

		public static void RaiseThrowable(Java.Lang.Throwable throwable) => throw throwable;
	}
}
