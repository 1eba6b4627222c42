// Stands in for Calcium's argument guards: throw when an argument breaks its rule, else return it.
using System;
using System.Runtime.CompilerServices;

namespace Calcium
{
	/// <summary>
	/// Argument guards that return the value when its rule holds and otherwise throw
	/// ArgumentNullException, ArgumentException or ArgumentOutOfRangeException. The extension class
	/// forwards to the same checks.
	/// </summary>
	public static class AssertArg
	{
		public static T IsNotNull<T>(T value, string name, [CallerMemberName] string memberName = null,
			[CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0)
			=> value != null ? value : throw new ArgumentNullException(name);

		public static T IsNotNullAndOfType<T>(object value, string name, [CallerMemberName] string memberName = null,
			[CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0)
			=> IsNotNull(value, name) is T t ? t : throw new ArgumentException($"Expected {typeof(T)}, got {value.GetType()}.", name);

		public static string IsNotNullOrWhiteSpace(string value, string name, [CallerMemberName] string memberName = null,
			[CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0)
			=> string.IsNullOrWhiteSpace(IsNotNull(value, name)) ? throw new ArgumentException("Must not be empty.", name) : value;

		static T Check<T>(bool ok, T value, string name, string rule)
			=> ok ? value : throw new ArgumentOutOfRangeException(name, value, rule);

		public static T IsBetweenInclusive<T>(T lower, T upper, T value, string name, [CallerMemberName] string memberName = null,
			[CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0) where T : IComparable<T>
			=> Check(value.CompareTo(lower) >= 0 && value.CompareTo(upper) <= 0, value, name, $"Must be between {lower} and {upper}.");

		public static T IsGreaterThan<T>(T limit, T value, string name, [CallerMemberName] string memberName = null,
			[CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0) where T : IComparable<T>
			=> Check(value.CompareTo(limit) > 0, value, name, $"Must be greater than {limit}.");

		public static uint IsGreaterThan(uint limit, uint value, string name, [CallerMemberName] string memberName = null,
			[CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0)
			=> IsGreaterThan<uint>(limit, value, name);

		public static T IsGreaterThanOrEqual<T>(T limit, T value, string name, [CallerMemberName] string memberName = null,
			[CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0) where T : IComparable<T>
			=> Check(value.CompareTo(limit) >= 0, value, name, $"Must be at least {limit}.");

		public static T IsLessThanOrEqual<T>(T limit, T value, string name, [CallerMemberName] string memberName = null,
			[CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0) where T : IComparable<T>
			=> Check(value.CompareTo(limit) <= 0, value, name, $"Must be at most {limit}.");
	}
}

namespace Calcium
{
	/// <summary>The AssertArg guards as extension methods on the argument itself.</summary>
	public static class AssertArgExtensions
	{
		public static T IsNotNull<T>(this T value, string name) => AssertArg.IsNotNull(value, name);

		public static T AssertIsNotNull<T>(this T value, string name) => AssertArg.IsNotNull(value, name);

		public static string AssertIsNotNullOrWhiteSpace(this string value, string name) => AssertArg.IsNotNullOrWhiteSpace(value, name);

		public static string IsNotNullOrWhiteSpace(this string value, string name) => AssertArg.IsNotNullOrWhiteSpace(value, name);
	}
}
