// Stands in for Calcium's reflection helpers.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Calcium.InversionOfControl;

namespace Calcium.Reflection
{
	public static class EnumToListConverter
	{
		/// <summary>Every value of the enum, in declared order, less the excluded ones.</summary>
		public static IList<TEnum> CreateEnumValueList<TEnum>(IEnumerable<TEnum> excludedValues = null) where TEnum : struct, Enum
			=> Enum.GetValues(typeof(TEnum)).Cast<TEnum>().Distinct().Except(excludedValues ?? Enumerable.Empty<TEnum>()).ToList();
	}

	public class PropertyWithAttribute
	{
		public PropertyWithAttribute(PropertyInfo propertyInfo, Attribute attribute)
		{
			PropertyInfo = propertyInfo;
			Attribute = attribute;
		}

		public PropertyInfo PropertyInfo { get; }
		public Attribute Attribute { get; }
	}

	[DefaultType(typeof(ReflectionCache), Singleton = true)]
	public interface IReflectionCache
	{
		/// <summary>The properties of the class that carry the attribute, with the attribute.</summary>
		IEnumerable<PropertyWithAttribute> GetPropertyAttributesForClass(Type classType, Type attributeType, bool includeInheritedAttributes = false);
	}

	public class ReflectionCache : IReflectionCache
	{
		readonly ConcurrentDictionary<(Type, Type, bool), PropertyWithAttribute[]> cache = new();

		public IEnumerable<PropertyWithAttribute> GetPropertyAttributesForClass(Type classType, Type attributeType, bool includeInheritedAttributes = false)
			=> cache.GetOrAdd((classType, attributeType, includeInheritedAttributes), k => k.Item1.GetProperties()
				.SelectMany(p => p.GetCustomAttributes(k.Item2, k.Item3).Select(a => new PropertyWithAttribute(p, (Attribute)a)))
				.ToArray());
	}
}
