using System.Threading;
using System.Threading.Tasks;
using Calcium;
using Calcium.Messaging;
using Calcium.Services;

namespace Lanrabex.Browser.Views
{
	/// <summary>
	/// Lets the views load one after another once the main view is shown: Run publishes
	/// IncrementalLoadingMessage with a rising priority threshold, a step at a time, until every
	/// view has loaded or Stop is called.
	/// </summary>
	public class IncrementalLoadingCoordinator
	{
		const int step = 5, lastThreshold = 100, delayMs = 200;
		CancellationTokenSource cancellation;
		int threshold;

		public bool Running { get; private set; }

		public bool Completed { get; private set; }

		public async void Run()
		{
			if (Running)
			{
				return;
			}

			Running = true;
			var source = cancellation = new CancellationTokenSource();
			var messenger = Dependency.Resolve<IMessenger>();
			while (threshold < lastThreshold && !source.IsCancellationRequested)
			{
				threshold += step;
				await messenger.PublishAsync(new IncrementalLoadingMessage(this, threshold));
				await Task.Delay(delayMs);
			}

			Completed = threshold >= lastThreshold;
			Running = false;
		}

		public void Stop()
		{
			cancellation?.Cancel();
			Running = false;
		}
	}
}
