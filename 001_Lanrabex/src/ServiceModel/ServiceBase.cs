using System;
using System.Threading.Tasks;
using Calcium;
using Calcium.Logging;
using Calcium.Messaging;
using Calcium.Services;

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

		public void InitializeService() => Initialized?.Invoke(this, EventArgs.Empty);

		public virtual Task InitAsync()
		{
			InitializeService();
			return Task.CompletedTask;
		}
	}
}
