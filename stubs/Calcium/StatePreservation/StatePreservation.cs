// Stands in for Calcium's state preservation: save/load requests and the manager that sends them
// as the app is left and returned to.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Calcium.ApplicationModel;
using Calcium.Messaging;
using Calcium.Services;

namespace Calcium.StatePreservation
{
	[Flags]
	public enum ApplicationStateTypes
	{
		None = 0,
		/// <summary>State kept while the process lives, e.g. across a pause and resume.</summary>
		Transient = 1,
		/// <summary>State kept across runs.</summary>
		Persistent = 2,
		All = Transient | Persistent
	}

	public abstract class StateRequestBase
	{
		protected StateRequestBase(ApplicationStateTypes applicationStateTypes, IDictionary<string, object> transientStateDictionary)
		{
			ApplicationStateTypes = applicationStateTypes;
			TransientStateDictionary = transientStateDictionary ?? new Dictionary<string, object>();
		}

		public ApplicationStateTypes ApplicationStateTypes { get; }

		public IDictionary<string, object> TransientStateDictionary { get; }
	}

	/// <summary>Asks subscribers to write their state into TransientStateDictionary.</summary>
	public class SaveStateRequest : StateRequestBase
	{
		public SaveStateRequest(ApplicationStateTypes applicationStateTypes, IDictionary<string, object> transientStateDictionary = null)
			: base(applicationStateTypes, transientStateDictionary) { }
	}

	/// <summary>Asks subscribers to restore their state from TransientStateDictionary.</summary>
	public class LoadStateRequest : StateRequestBase
	{
		public LoadStateRequest(ApplicationStateTypes applicationStateTypes, IDictionary<string, object> transientStateDictionary)
			: base(applicationStateTypes, transientStateDictionary) { }
	}

	/// <summary>
	/// Once initialized, publishes a SaveStateRequest when the app is deactivated or closing, and a
	/// LoadStateRequest with the saved state when it is activated again.
	/// </summary>
	public class StateManager : IMessageSubscriber<ApplicationLifeCycleMessage>
	{
		readonly Dictionary<string, object> transientState = new();
		bool saved;

		public void Initialize() => Dependency.Resolve<IMessenger>().Subscribe(this);

		Task IMessageSubscriber<ApplicationLifeCycleMessage>.ReceiveMessageAsync(ApplicationLifeCycleMessage message)
		{
			var messenger = Dependency.Resolve<IMessenger>();
			switch (message.State)
			{
				case ApplicationLifeCycleState.Deactivated:
				case ApplicationLifeCycleState.Closing:
					saved = true;
					return messenger.PublishAsync(new SaveStateRequest(ApplicationStateTypes.Transient, transientState));
				case ApplicationLifeCycleState.Activated when saved:
					saved = false;
					return messenger.PublishAsync(new LoadStateRequest(ApplicationStateTypes.Transient, transientState));
			}
			return Task.CompletedTask;
		}
	}
}
