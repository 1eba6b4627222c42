/*
 * Named resolvers: a resolver type is registered under a name, and Resolve asynchronously produces
 * an object from a resolver name, a type and an argument dictionary. IResolver resolves either
 * from a dictionary or, asynchronously, from an XElement.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace Lanrabex.Data.FactoryModel
{
	public interface IFactory
	{
		void RegisterResolver<TResolver>(string name) where TResolver : IResolver;
		Task<object> Resolve(string resolverName, Type resolverType, IDictionary<string, object> argsDictionary);
	}

	public interface IResolver
	{
		object ResolveObjectAsync(IDictionary<string, object> argsDictionary);
		Task<object> ResolveObjectAsync(XElement xElement);
	}
}
