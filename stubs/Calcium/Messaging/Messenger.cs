// Stands in for Calcium's messenger: delivers a published message to every subscriber that
// implements IMessageSubscriber<T> for the message's type or one of its base types.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Calcium.InversionOfControl;
using Calcium.Messaging;

namespace Calcium.Messaging
{
	public interface IMessageSubscriber<in T>
	{
		Task ReceiveMessageAsync(T message);
	}
}

namespace Calcium.Services
{
	[DefaultType(typeof(Messenger), Singleton = true)]
	public interface IMessenger
	{
		/// <summary>Adds every IMessageSubscriber&lt;T&gt; the object implements; it is held weakly.</summary>
		void Subscribe(object subscriber);
		void Unsubscribe(object subscriber);

		/// <summary>
		/// Calls each subscriber in turn on the calling thread, then awaits them all.
		/// With mustDeliver, a subscriber's exception reaches the publisher (unless the
		/// messenger's ExceptionHandler says otherwise); otherwise it is logged.
		/// With a recipientType, only subscribers of that type receive it.
		/// </summary>
		Task PublishAsync<T>(T message, bool mustDeliver = false, Type recipientType = null);
	}

	public class Messenger : IMessenger
	{
		readonly List<WeakReference> subscribers = new();
		static readonly ConcurrentDictionary<(Type, Type), Func<object, object, Task>[]> receivers = new();

		/// <summary>Asked whether a subscriber's exception reaches the publisher; when null, mustDeliver decides.</summary>
		public Calcium.ComponentModel.IExceptionHandler ExceptionHandler { get; set; }

		public void Subscribe(object subscriber)
		{
			AssertArg.IsNotNull(subscriber, nameof(subscriber));
			lock (subscribers)
			{
				if (!subscribers.Any(w => ReferenceEquals(w.Target, subscriber)))
				{
					subscribers.Add(new WeakReference(subscriber));
				}
			}
		}

		public void Unsubscribe(object subscriber)
		{
			lock (subscribers)
			{
				subscribers.RemoveAll(w => !w.IsAlive || ReferenceEquals(w.Target, subscriber));
			}
		}

		/// <summary>The ReceiveMessageAsync methods of subscriberType that take messageType.</summary>
		static Func<object, object, Task>[] Receivers(Type subscriberType, Type messageType)
			=> receivers.GetOrAdd((subscriberType, messageType), k => k.Item1.GetInterfaces()
				.Where(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IMessageSubscriber<>)
					&& i.GetGenericArguments()[0].IsAssignableFrom(k.Item2))
				.Select(i => i.GetMethod(nameof(IMessageSubscriber<object>.ReceiveMessageAsync)))
				.Select(m => (Func<object, object, Task>)((s, msg) => (Task)m.Invoke(s, new[] { msg })))
				.ToArray());

		public async Task PublishAsync<T>(T message, bool mustDeliver = false, Type recipientType = null)
		{
			AssertArg.IsNotNull(message, nameof(message));
			object[] targets;
			lock (subscribers)
			{
				subscribers.RemoveAll(w => !w.IsAlive);
				targets = subscribers.Select(w => w.Target).Where(t => t != null).ToArray();
			}
			var tasks = new List<Task>();
			foreach (var target in targets)
			{
				if (recipientType != null && !recipientType.IsInstanceOfType(target))
				{
					continue;
				}
				foreach (var receive in Receivers(target.GetType(), message.GetType()))
				{
					try
					{
						tasks.Add(receive(target, message) ?? Task.CompletedTask);
					}
					catch (System.Reflection.TargetInvocationException ex)
					{
						tasks.Add(Task.FromException(ex.InnerException));
					}
				}
			}
			foreach (var task in tasks)
			{
				try
				{
					await task;
				}
				catch (Exception ex) when (ExceptionHandler != null ? !ExceptionHandler.ShouldRethrowException(ex, this) : !mustDeliver)
				{
					if (ExceptionHandler == null && Dependency.TryResolve(out Calcium.Logging.ILog log))
					{
						log.Warn($"Subscriber raised exception handling {message.GetType().Name}.", ex);
					}
				}
			}
		}
	}
}
