// Stands in for Calcium's UI synchronization context: runs actions on the Android main (UI) thread
// through a Handler on the main Looper. Until Initialize is called, actions run inline.
using System;
using System.Threading;
using System.Threading.Tasks;
using Calcium.ComponentModel;
using Calcium.Concurrency;

namespace Calcium.Concurrency
{
	public interface ISynchronizationContext
	{
		/// <summary>True when called off the UI thread.</summary>
		bool InvokeRequired { get; }
		/// <summary>Runs the action on the UI thread and waits for it.</summary>
		void Send(Action action, [System.Runtime.CompilerServices.CallerMemberName] string memberName = null);
		Task SendAsync(Action action);
		Task SendAsync(Func<Task> action);
		/// <summary>Queues the action to run later on the UI thread.</summary>
		void Post(Action action, [System.Runtime.CompilerServices.CallerMemberName] string memberName = null);
		Task PostAsync(Action action);
		/// <summary>Queues the action, letting pushCount rounds of other queued work run first.</summary>
		Task PostWithDeferralAsync(Action action, uint pushCount = 0);
	}

	public class UISynchronizationContext : ISynchronizationContext
	{
		Android.OS.Handler handler;

		public IExceptionHandler ExceptionHandler { get; set; }

		public void Initialize() => handler = new Android.OS.Handler(Android.OS.Looper.MainLooper);

		public bool InvokeRequired => handler != null && !Android.OS.Looper.MainLooper.IsCurrentThread;

		void Run(Action action)
		{
			try
			{
				action();
			}
			catch (Exception ex) when (ExceptionHandler != null && !ExceptionHandler.ShouldRethrowException(ex, this))
			{
			}
		}

		public void Send(Action action, string memberName = null)
		{
			if (InvokeRequired)
			{
				SendAsync(action).Wait();
			}
			else
			{
				Run(action);
			}
		}

		public Task SendAsync(Action action) => SendAsync(() => { action(); return Task.CompletedTask; });

		public Task SendAsync(Func<Task> action)
		{
			if (!InvokeRequired)
			{
				return action();
			}
			var source = new TaskCompletionSource<bool>();
			handler.Post(async () =>
			{
				try
				{
					await action();
					source.SetResult(true);
				}
				catch (Exception ex)
				{
					source.SetException(ex);
				}
			});
			return source.Task;
		}

		public void Post(Action action, [System.Runtime.CompilerServices.CallerMemberName] string memberName = null)
		{
			if (handler == null)
			{
				Run(action);
			}
			else
			{
				handler.Post(() => Run(action));
			}
		}

		public Task PostAsync(Action action) => PostWithDeferralAsync(action);

		public Task PostWithDeferralAsync(Action action, uint pushCount = 0)
		{
			var source = new TaskCompletionSource<bool>();
			void Step(uint remaining)
			{
				if (remaining > 0)
				{
					Post(() => Step(remaining - 1));
					return;
				}
				try
				{
					Run(action);
				}
				finally
				{
					source.TrySetResult(true);
				}
			}
			Post(() => Step(pushCount));
			return source.Task;
		}
	}
}

namespace Calcium
{
	/// <summary>The app's UI synchronization context.</summary>
	public static class UIContext
	{
		public static UISynchronizationContext Instance { get; } = new UISynchronizationContext();
	}
}
