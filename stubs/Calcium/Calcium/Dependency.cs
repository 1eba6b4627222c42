// Stands in for Calcium's static gateway to the IoC container.
using System;
using Calcium.InversionOfControl;

namespace Calcium
{
	public static class Dependency
	{
		static IContainer container = new FrameworkContainer();

		/// <summary>True once a container is in place.</summary>
		public static bool Initialized => container != null;

		/// <summary>Replaces the container, e.g. to start from an empty one.</summary>
		public static void Initialize(IContainer newContainer) => container = newContainer;

		public static void Register<T>(T instance, string key = null) => container.Register(instance, key);

		/// <summary>A singleton factory runs once, on the first Resolve; otherwise it runs on each Resolve.</summary>
		public static void Register<T>(Func<T> factory, bool isSingleton = true, string key = null) => container.Register(factory, isSingleton, key);

		public static void Register<TFrom, TTo>(bool singleton = true, string key = null) where TTo : TFrom
			=> container.Register<TFrom, TTo>(singleton, key);

		public static T Resolve<T>(string key = null) => container.Resolve<T>(key);

		/// <summary>Resolves T; if T has no registration, TDefault is registered for it first.</summary>
		public static T Resolve<T, TDefault>(bool singleton = true) where TDefault : T
		{
			if (!container.IsRegistered(typeof(T)))
			{
				container.Register<T, TDefault>(singleton);
			}
			return container.Resolve<T>();
		}

		public static object ResolveWithType(Type type, string key = null) => container.Resolve(type, key);

		public static bool TryResolve<T>(out T result, string key = null) => container.TryResolve(out result, key);

		public static bool IsRegistered<T>(string key = null) => container.IsRegistered(typeof(T), key);

		public static bool IsRegistered(Type type, string key = null) => container.IsRegistered(type, key);
	}
}
