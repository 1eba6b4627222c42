// Stands in for Calcium's IoC container: instances, factories (singleton or not), type mappings,
// keys, and [DefaultType] for interfaces nobody registered.
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Reflection;

namespace Calcium.InversionOfControl
{
	public interface IContainer
	{
		void Register<T>(T instance, string key = null);
		void Register<T>(Func<T> factory, bool singleton = true, string key = null);
		void Register<TFrom, TTo>(bool singleton = true, string key = null) where TTo : TFrom;
		void Register(Type fromType, Type toType, bool singleton = true, string key = null);
		T Resolve<T>(string key = null);
		object Resolve(Type type, string key = null);
		bool IsRegistered(Type type, string key = null);
		bool TryResolve<T>(out T result, string key = null);
	}

	public class FrameworkContainer : IContainer
	{
		readonly ConcurrentDictionary<(Type, string), Func<object>> registry = new();

		/// <summary>When true, a resolved object's [InjectDependencies] properties are filled too.</summary>
		public bool PropertyInjectionAttributesEnabled { get; set; } = true;

		/// <summary>The container and the UI context (which views take while they are built, before any bootstrapper runs) are there from the start.</summary>
		public FrameworkContainer()
		{
			Register<IContainer>(this);
			Register<Concurrency.ISynchronizationContext>(UIContext.Instance);
		}

		static Func<object> Once(Func<object> create)
		{
			var lazy = new Lazy<object>(create);
			return () => lazy.Value;
		}

		public void Register<T>(T instance, string key = null) => registry[(typeof(T), key)] = () => instance;

		public void Register<T>(Func<T> factory, bool singleton = true, string key = null)
			=> registry[(typeof(T), key)] = singleton ? Once(() => factory()) : () => factory();

		public void Register<TFrom, TTo>(bool singleton = true, string key = null) where TTo : TFrom
			=> Register(typeof(TFrom), typeof(TTo), singleton, key);

		public void Register(Type fromType, Type toType, bool singleton = true, string key = null)
			=> registry[(fromType, key)] = Creator(toType, singleton);

		Func<object> Creator(Type toType, bool singleton)
		{
			Func<object> create = () => Build(toType);
			return singleton ? Once(create) : create;
		}

		public bool IsRegistered(Type type, string key = null) => registry.ContainsKey((type, key));

		public T Resolve<T>(string key = null) => (T)Resolve(typeof(T), key);

		public object Resolve(Type type, string key = null)
		{
			if (registry.TryGetValue((type, key), out var get))
			{
				return get();
			}
			if (key != null)
			{
				throw new ResolutionException($"No {type} registered with key '{key}'.");
			}
			var defaultType = type.GetCustomAttribute<DefaultTypeAttribute>(false);
			if (defaultType != null)
			{
				// GetOrAdd, so threads resolving at once share one singleton.
				return registry.GetOrAdd((type, null), _ => Creator(defaultType.Type, defaultType.Singleton))();
			}
			if (type.IsInterface || type.IsAbstract || type.IsPrimitive || type == typeof(string))
			{
				throw new ResolutionException($"No type registered for {type}.");
			}
			return Build(type);
		}

		public bool TryResolve<T>(out T result, string key = null)
		{
			try
			{
				result = Resolve<T>(key);
				return true;
			}
			catch (ResolutionException)
			{
				result = default;
				return false;
			}
		}

		/// <summary>
		/// Calls the [InjectDependencies] constructor, else the public one with fewest parameters,
		/// resolving each parameter.
		/// </summary>
		object Build(Type type)
		{
			if (type.IsInterface || type.IsAbstract)
			{
				throw new ResolutionException($"Unable to build {type}: it is not a concrete type.");
			}
			var ctors = type.GetConstructors(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			var ctor = ctors.FirstOrDefault(c => c.IsDefined(typeof(InjectDependenciesAttribute)))
				?? ctors.Where(c => c.IsPublic).OrderBy(c => c.GetParameters().Length).FirstOrDefault()
				?? ctors.OrderBy(c => c.GetParameters().Length).FirstOrDefault();
			if (ctor == null)
			{
				return Activator.CreateInstance(type);
			}
			object result;
			try
			{
				var args = ctor.GetParameters().Select(p => p.HasDefaultValue && !IsRegistered(p.ParameterType) ? p.DefaultValue : Resolve(p.ParameterType)).ToArray();
				result = ctor.Invoke(args);
			}
			catch (TargetInvocationException ex)
			{
				throw new ResolutionException($"Unable to build {type}: {ex.InnerException?.Message}", ex.InnerException);
			}
			if (PropertyInjectionAttributesEnabled)
			{
				foreach (var p in type.GetProperties().Where(p => p.CanWrite && p.IsDefined(typeof(InjectDependenciesAttribute))))
				{
					p.SetValue(result, Resolve(p.PropertyType));
				}
			}
			return result;
		}
	}
}
