// Stands in for Calcium's string parser service: replaces ${tag} placeholders in text with the
// values registered for the tags.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Calcium.Services
{
	public interface IStringParserService
	{
		/// <summary>Registers the function that gives the text for ${tagName}.</summary>
		void RegisterConverter(string tagName, Func<string> valueFunc);

		/// <summary>Replaces each ${tag} with its value; tagValues, if given, come first. Unknown tags stay.</summary>
		string Parse(string text, IDictionary<string, string> tagValues = null);
	}

	public class StringParserService : IStringParserService
	{
		static readonly Regex tag = new(@"\$\{([^}]+)\}", RegexOptions.Compiled);
		readonly ConcurrentDictionary<string, Func<string>> converters = new(StringComparer.OrdinalIgnoreCase);

		public void RegisterConverter(string tagName, Func<string> valueFunc) => converters[tagName] = valueFunc;

		public string Parse(string text, IDictionary<string, string> tagValues = null)
			=> text == null ? null : tag.Replace(text, m =>
				tagValues != null && tagValues.TryGetValue(m.Groups[1].Value, out var value) ? value
				: converters.TryGetValue(m.Groups[1].Value, out var func) ? func() : m.Value);
	}
}
