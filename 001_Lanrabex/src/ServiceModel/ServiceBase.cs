using System;
using System.Threading.Tasks;
using Calcium;
using Calcium.Logging;
using Calcium.Messaging;

namespace Lanrabex.ServiceModel
{
	/// <summary>
	/// Base of the app's services: InitAsync, run by the bootstrapper once every service is
	/// registered, raises Initialized, where services subscribe to messages and start work.
	/// </summary>
	public abstract class ServiceBase : IService
	{
		public event EventHandler Initialized;

		protected IMessenger Messenger => Dependency.Resolve<IMessenger>();

		protected ILog Log => Dependency.Resolve<ILog>();

		public virtual Task InitAsync()
		{
			Initialized?.Invoke(this, EventArgs.Empty);
			return Task.CompletedTask;
		}
	}
}
