using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Calcium;
using Calcium.Logging;

namespace Lanrabex
{
	/// <summary>
	/// Runs actions so that an exception is logged rather than raised, either at once or on the
	/// UI thread.
	/// </summary>
	public static class SafeExecutor
	{
		static void LogError(Exception ex, string name, string filePath, int lineNumber)
		{
			Logger.Error($"Exception raised in {name} ({filePath}:{lineNumber})", ex);
		}

		public static void ExecuteSafely(Action action, [CallerMemberName] string name = null,
			[CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0)
		{
			try
			{
				action();
			}
			catch (Exception ex)
			{
				LogError(ex, name, filePath, lineNumber);
			}
		}

		public static async Task ExecuteSafelyAsync(Func<Task> action, [CallerMemberName] string name = null,
			[CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0)
		{
			try
			{
				await action();
			}
			catch (Exception ex)
			{
				LogError(ex, name, filePath, lineNumber);
			}
		}

		/// <summary>
		/// Queues the action on the UI thread, after delayMs milliseconds when given.
		/// </summary>
		public static void BeginSafeInvoke(Action action, int delayMs = 0, [CallerMemberName] string name = null)
		{
			BeginSafeInvokeAsync(() => { action(); return Task.CompletedTask; }, delayMs, name);
		}

		public static Task BeginSafeInvokeAsync(Action action, int delayMs = 0, [CallerMemberName] string name = null)
		{
			return BeginSafeInvokeAsync(() => { action(); return Task.CompletedTask; }, delayMs, name);
		}

		public static async Task BeginSafeInvokeAsync(Func<Task> action, int delayMs = 0, [CallerMemberName] string name = null)
		{
			if (delayMs > 0)
			{
				await Task.Delay(delayMs).ConfigureAwait(false);
			}

			var source = new TaskCompletionSource<bool>();
			UIContext.Instance.Post(async () =>
			{
				await ExecuteSafelyAsync(action, name);
				source.SetResult(true);
			});
			await source.Task;
		}

		/// <summary>
		/// Queues the action on the UI thread, even when called on it, after delayMs milliseconds when given.
		/// </summary>
		public static void PushSafeInvoke(Action action, int delayMs = 0, [CallerMemberName] string name = null)
		{
			if (delayMs > 0) BeginSafeInvoke(action, delayMs, name);
			else UIContext.Instance.Post(() => ExecuteSafely(action, name));
		}

		/// <summary>
		/// Runs the action on the UI thread, at once when already on it.
		/// </summary>
		public static Task InvokeIfRequiredAsync(Action action, [CallerMemberName] string name = null)
		{
			return UIContext.Instance.SendAsync(() => ExecuteSafely(action, name));
		}

		public static Task InvokeIfRequiredAsync(Func<Task> action, [CallerMemberName] string name = null)
		{
			return UIContext.Instance.SendAsync(() => ExecuteSafelyAsync(action, name));
		}
	}
}
