// Stands in for small Calcium helpers: a timing scope and string formatting.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using Calcium.Logging;

namespace Calcium
{
	/// <summary>
	/// Logs, at debug level, how long the scope between construction and Dispose took, unless
	/// Enabled is false.
	/// </summary>
	public sealed class TimerTool : IDisposable
	{
		readonly string name;
		readonly Stopwatch stopwatch = Stopwatch.StartNew();

		public static bool Enabled { get; set; } = true;

		public TimerTool(string name, string tag = null) => this.name = tag == null ? name : name + "." + tag;

		public void Dispose()
		{
			stopwatch.Stop();
			if (Enabled && Dependency.TryResolve(out ILog log))
			{
				log.Debug($"{name} took {stopwatch.ElapsedMilliseconds} ms");
			}
		}
	}

	public static class StringExtensions
	{
		/// <summary>Fills the format's placeholders with the arguments, e.g. "{0} of {1}".With(1, 2).</summary>
		public static string With(this string format, params object[] args) => string.Format(CultureInfo.CurrentCulture, format, args);

		public static bool ContainsIgnoreCase(this string text, string value) => text.IndexOf(value, StringComparison.OrdinalIgnoreCase) >= 0;

		public static string UrlDecode(this string text) => System.Net.WebUtility.UrlDecode(text);
	}
}

namespace Calcium
{
	/// <summary>The outcome of an attempt to get a value: whether it succeeded, and the value if so.</summary>
	public class TryGetResult<T>
	{
		public TryGetResult() { }

		public TryGetResult(bool success, T value)
		{
			Success = success;
			Value = value;
		}

		public bool Success { get; }
		public T Value { get; }
	}
}

namespace Calcium
{
	/// <summary>Event arguments carrying one value.</summary>
	public class EventArgs<T> : EventArgs
	{
		public EventArgs(T value) => Value = value;

		public T Value { get; }
	}

	/// <summary>A choice in a list: the text shown, and the value it stands for.</summary>
	public class SelectableItem
	{
		public SelectableItem(string displayName, object item)
		{
			DisplayName = displayName;
			Item = item;
		}

		public string DisplayName { get; }
		public object Item { get; }

		public override string ToString() => DisplayName;
	}
}

namespace Calcium
{
	/// <summary>Snaps a value on a slider to the nearest tick.</summary>
	public class TickSnapper
	{
		/// <summary>The tick nearest to value, counting ticks every tickDistance from minimum, kept within maximum.</summary>
		public int CalculateOffset(int minimum, int maximum, int value, int tickDistance)
		{
			if (tickDistance <= 0)
			{
				return value;
			}
			int snapped = minimum + (int)Math.Round((value - minimum) / (double)tickDistance, MidpointRounding.AwayFromZero) * tickDistance;
			return Math.Clamp(snapped, minimum, maximum);
		}
	}
}
