/*
 * Publishes an InUseMessage for every KeyPressMessage and for lifecycle messages in the Launched,
 * Resumed or Activated states. Other states are ignored, and the method returns a completed task
 * for them.
 */
using System;
using System.Threading.Tasks;
using Calcium.ApplicationModel;
using Calcium.Messaging;
using Calcium.Services;
using Lanrabex.Browser.Enterprise;
using Lanrabex.Browser.Views;
using Lanrabex.ServiceModel;

namespace Lanrabex.Browser.Services
{
	/// <summary>
	/// Turns signs of use (key presses, the app coming forward) into InUseMessages.
	/// </summary>
	class InUseMonitor : ServiceBase, IMessageSubscriber<KeyPressMessage>, IMessageSubscriber<ApplicationLifeCycleMessage>
	{
		public InUseMonitor()
		{
			// Subscription is deferred until Initialized is raised, so messages sent before
			// initialization are not received.
			Initialized += (sender, args) => Messenger.Subscribe(this);
		}

		Task IMessageSubscriber<KeyPressMessage>.ReceiveMessageAsync(KeyPressMessage message) => Messenger.PublishAsync(new InUseMessage(this));

		Task IMessageSubscriber<ApplicationLifeCycleMessage>.ReceiveMessageAsync(ApplicationLifeCycleMessage message)
			=> message.State == ApplicationLifeCycleState.Launched || message.State == ApplicationLifeCycleState.Resumed || message.State == ApplicationLifeCycleState.Activated
				? Messenger.PublishAsync(new InUseMessage(this)) : Task.CompletedTask;
	}
}
