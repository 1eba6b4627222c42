// Stand-in for android.os IBinder/IInterface/Binder/Process/SystemClock.
namespace Android.OS
{
	public interface IBinder : Android.Runtime.IJavaObject { }

	public interface IInterface : Android.Runtime.IJavaObject
	{
		IBinder AsBinder();
	}

	public class Binder : Java.Lang.Object, IBinder
	{
		public Binder() { }
		protected Binder(System.IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }
		public static int CallingUid => Process.MyUid();
	}

	public static class Process
	{
		public static int MyPid() => System.Environment.ProcessId;
		public static int MyUid() => 10000;
		public static int MyTid() => System.Environment.CurrentManagedThreadId;
		public static void KillProcess(int pid) => Android.App.ActivityThread.KillProcess();
		public static void SetThreadPriority(ThreadPriority priority) { }
	}

	public enum ThreadPriority { Background = 10, Default = 0, Foreground = -2, Display = -4, UrgentDisplay = -8, Lowest = 19 }

	public static class SystemClock
	{
		/// <summary>
		/// All three read the same tick count, unlike Android, where uptime excludes deep sleep and
		/// thread time counts only CPU time.
		/// </summary>
		public static long ElapsedRealtime() => System.Environment.TickCount64;
		public static long UptimeMillis() => System.Environment.TickCount64;
		public static long CurrentThreadTimeMillis() => System.Environment.TickCount64;
		public static void Sleep(long ms) => System.Threading.Thread.Sleep((int)ms);
	}
}
