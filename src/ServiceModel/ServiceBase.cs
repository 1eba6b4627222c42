using System;
using System.Threading.Tasks;
using Calcium;
using Calcium.Logging;
using Calcium.Messaging;
using Calcium.Services;
using Calcium.Concurrency;
using Lanrabex.Analytics;

namespace Lanrabex.ServiceModel
{
	/// <summary>
	/// Base of the app's services: InitializeService (or InitAsync, which the bootstrapper runs for
	/// the services it lists) raises Initialized, where services subscribe to messages and start work.
	/// </summary>
	public abstract class ServiceBase : IService
	{
		public event EventHandler Initialized;

		protected IMessenger Messenger => Dependency.Resolve<IMessenger>();

		protected ILog Log => Dependency.Resolve<ILog>();

		protected IDialogService DialogService => Dependency.Resolve<IDialogService>();

		protected IAnalyticsService AnalyticsService => Dependency.Resolve<IAnalyticsService>();

		protected ISynchronizationContext UISynchronizationContext => Dependency.Resolve<ISynchronizationContext>();

		public void InitializeService() => Initialized?.Invoke(this, EventArgs.Empty);

		public virtual Task InitAsync()
		{
			InitializeService();
			return Task.CompletedTask;
		}
	}
}
