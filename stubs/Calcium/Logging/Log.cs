// Stands in for Calcium's logging: ILog, its levels, a LogBase to write a log on, and a default
// log that writes to the console.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Calcium.InversionOfControl;

namespace Calcium.Logging
{
	public enum LogLevel
	{
		None, Trace, Verbose, Debug, Info, Warning, Error, Fatal,
		Information = Info, Critical = Fatal
	}

	[DefaultType(typeof(ConsoleLog), Singleton = true)]
	public interface ILog
	{
		LogLevel MinimumLogLevel { get; set; }

		Task WriteAsync(LogLevel logLevel, string message, Exception exception, IDictionary<string, object> properties,
			[CallerMemberName] string memberName = null, [CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0);

		void Trace(string message, Exception exception = null, IDictionary<string, object> properties = null,
			[CallerMemberName] string memberName = null, [CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0);
		void Verbose(string message, Exception exception = null, IDictionary<string, object> properties = null,
			[CallerMemberName] string memberName = null, [CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0);
		void Debug(string message, Exception exception = null, IDictionary<string, object> properties = null,
			[CallerMemberName] string memberName = null, [CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0);
		void Info(string message, Exception exception = null, IDictionary<string, object> properties = null,
			[CallerMemberName] string memberName = null, [CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0);
		void Warn(string message, Exception exception = null, IDictionary<string, object> properties = null,
			[CallerMemberName] string memberName = null, [CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0);
		void Error(string message, Exception exception = null, IDictionary<string, object> properties = null,
			[CallerMemberName] string memberName = null, [CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0);
		void Fatal(string message, Exception exception = null, IDictionary<string, object> properties = null,
			[CallerMemberName] string memberName = null, [CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0);
	}

	/// <summary>Each level method writes through WriteAsync when the level reaches MinimumLogLevel.</summary>
	public abstract class LogBase : ILog
	{
		public LogLevel MinimumLogLevel { get; set; } = LogLevel.Debug;

		public abstract Task WriteAsync(LogLevel logLevel, string message, Exception exception, IDictionary<string, object> properties,
			[CallerMemberName] string memberName = null, [CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0);

		void Write(LogLevel level, string message, Exception exception, IDictionary<string, object> properties, string memberName, string filePath, int lineNumber)
		{
			if (level < MinimumLogLevel || level == LogLevel.None)
			{
				return;
			}
			// A failing log must not fail the code that logs.
			try
			{
				WriteAsync(level, message, exception, properties, memberName, filePath, lineNumber).ContinueWith(
					t => Console.Error.WriteLine("Log write failed: " + t.Exception), TaskContinuationOptions.OnlyOnFaulted);
			}
			catch (Exception ex)
			{
				Console.Error.WriteLine("Log write failed: " + ex);
			}
		}

		public void Trace(string message, Exception exception = null, IDictionary<string, object> properties = null,
			[CallerMemberName] string memberName = null, [CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0)
			=> Write(LogLevel.Trace, message, exception, properties, memberName, filePath, lineNumber);
		public void Verbose(string message, Exception exception = null, IDictionary<string, object> properties = null,
			[CallerMemberName] string memberName = null, [CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0)
			=> Write(LogLevel.Verbose, message, exception, properties, memberName, filePath, lineNumber);
		public void Debug(string message, Exception exception = null, IDictionary<string, object> properties = null,
			[CallerMemberName] string memberName = null, [CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0)
			=> Write(LogLevel.Debug, message, exception, properties, memberName, filePath, lineNumber);
		public void Info(string message, Exception exception = null, IDictionary<string, object> properties = null,
			[CallerMemberName] string memberName = null, [CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0)
			=> Write(LogLevel.Info, message, exception, properties, memberName, filePath, lineNumber);
		public void Warn(string message, Exception exception = null, IDictionary<string, object> properties = null,
			[CallerMemberName] string memberName = null, [CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0)
			=> Write(LogLevel.Warning, message, exception, properties, memberName, filePath, lineNumber);
		public void Error(string message, Exception exception = null, IDictionary<string, object> properties = null,
			[CallerMemberName] string memberName = null, [CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0)
			=> Write(LogLevel.Error, message, exception, properties, memberName, filePath, lineNumber);
		public void Fatal(string message, Exception exception = null, IDictionary<string, object> properties = null,
			[CallerMemberName] string memberName = null, [CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0)
			=> Write(LogLevel.Fatal, message, exception, properties, memberName, filePath, lineNumber);
	}

	/// <summary>The log used until the app registers its own.</summary>
	public class ConsoleLog : LogBase
	{
		public override Task WriteAsync(LogLevel logLevel, string message, Exception exception, IDictionary<string, object> properties,
			string memberName = null, string filePath = null, int lineNumber = 0)
		{
			Console.Error.WriteLine($"{logLevel} {memberName}: {message}{(exception == null ? "" : " " + exception)}");
			return Task.CompletedTask;
		}
	}
}

namespace Calcium
{
	using Calcium.Logging;

	/// <summary>Static shortcuts to the registered ILog.</summary>
	public static class Logger
	{
		static ILog Log => Dependency.Resolve<ILog>();

		public static void Debug(string message, Exception exception = null, IDictionary<string, object> properties = null,
			[CallerMemberName] string memberName = null, [CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0)
			=> Log.Debug(message, exception, properties, memberName, filePath, lineNumber);
		public static void Info(string message, Exception exception = null, IDictionary<string, object> properties = null,
			[CallerMemberName] string memberName = null, [CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0)
			=> Log.Info(message, exception, properties, memberName, filePath, lineNumber);
		public static void Warn(string message, Exception exception = null, IDictionary<string, object> properties = null,
			[CallerMemberName] string memberName = null, [CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0)
			=> Log.Warn(message, exception, properties, memberName, filePath, lineNumber);
		public static void Error(string message, Exception exception = null, IDictionary<string, object> properties = null,
			[CallerMemberName] string memberName = null, [CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0)
			=> Log.Error(message, exception, properties, memberName, filePath, lineNumber);
		public static void Fatal(string message, Exception exception = null, IDictionary<string, object> properties = null,
			[CallerMemberName] string memberName = null, [CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0)
			=> Log.Fatal(message, exception, properties, memberName, filePath, lineNumber);
	}
}
