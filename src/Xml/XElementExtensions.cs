using System;
using System.Xml.Linq;

namespace Lanrabex.Xml
{
	public static class XElementExtensions
	{
		/// <summary>
		/// Calls action with the child element of that name, when there is one.
		/// </summary>
		public static void PerformIfElementExists(this XElement element, string name, Action<XElement> action)
		{
			XElement child = element.Element(name);
			if (child != null)
				action(child);
		}

		/// <summary>
		/// Adds a child element holding the value, unless the value is null.
		/// </summary>
		public static void AddElementIfHasValue<T>(this XElement element, T? value, string name) where T : struct
		{
			if (value.HasValue)
				element.Add(new XElement(name, value.Value));
		}

		public static void AddElementIfNotNullOrWhiteSpace(this XElement element, string value, string name)
		{
			if (!string.IsNullOrWhiteSpace(value))
				element.Add(new XElement(name, value));
		}
	}
}
