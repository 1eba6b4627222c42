using System;
using System.Runtime.CompilerServices;
using Calcium;
using Calcium.ComponentModel;
using Calcium.Logging;

namespace Lanrabex.Browser
{
	/// <summary>
	/// Logs an exception thrown by a message subscriber, so one failing subscriber does not stop
	/// the others from receiving the message.
	/// </summary>
	class MessengerExceptionHandler : IExceptionHandler
	{
		public bool ShouldRethrowException(Exception exception, object owner, [CallerMemberName] string memberName = null, [CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0)
		{
			if (Dependency.TryResolve(out ILog log))
			{
				log.Error("Exception raised by a message subscriber", exception, memberName: memberName, filePath: filePath, lineNumber: lineNumber);
			}

			return false;
		}
	}
}
