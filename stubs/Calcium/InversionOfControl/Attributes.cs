// Stands in for Calcium's IoC attributes and resolution error.
using System;

namespace Calcium.InversionOfControl
{
	/// <summary>Names the type the container builds when the interface it marks was never registered.</summary>
	[AttributeUsage(AttributeTargets.Interface | AttributeTargets.Class)]
	public class DefaultTypeAttribute : Attribute
	{
		public DefaultTypeAttribute(Type type) => Type = type;
		public Type Type { get; }
		public bool Singleton { get; set; }
	}

	/// <summary>Marks the constructor the container calls; its parameters are resolved.</summary>
	[AttributeUsage(AttributeTargets.Constructor | AttributeTargets.Property)]
	public class InjectDependenciesAttribute : Attribute
	{
	}

	public class ResolutionException : Exception
	{
		public ResolutionException(string message, Exception inner = null) : base(message, inner) { }
	}
}
