// Stands in for Calcium's service base class: shared access to the log, messenger and UI context,
// and an InitAsync that raises Initialized.
using System;
using System.Threading.Tasks;
using Calcium.Concurrency;
using Calcium.Logging;

namespace Calcium.Services
{
	public abstract class ServiceBase
	{
		ILog log;
		IMessenger messenger;
		ISynchronizationContext synchronizationContext;

		protected ILog Log => log ??= Dependency.Resolve<ILog>();

		protected IMessenger Messenger => messenger ??= Dependency.Resolve<IMessenger>();

		protected ISynchronizationContext UISynchronizationContext
			=> synchronizationContext ??= Dependency.TryResolve(out ISynchronizationContext c) ? c : UIContext.Instance;

		/// <summary>Raised once InitAsync has run.</summary>
		public event EventHandler Initialized;

		public virtual Task InitAsync()
		{
			Initialized?.Invoke(this, EventArgs.Empty);
			return Task.CompletedTask;
		}
	}
}
