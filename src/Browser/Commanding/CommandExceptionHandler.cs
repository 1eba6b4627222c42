/*
 * Handles exceptions raised by commands: breaks into an attached debugger, resolves the logger on
 * first use and keeps it, then logs the error with the caller's member, file and line.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Calcium;
using Calcium.ComponentModel;
using Calcium.Logging;

namespace Lanrabex.Browser.Commanding
{
	class CommandExceptionHandler : IExceptionHandler
	{
		ILog log;

		public Boolean ShouldRethrowException(Exception exception, Object owner, [CallerMemberName] String memberName = null, [CallerFilePath] String fileName = null, [CallerLineNumber] Int32 lineNumber = 0)
		{
			if (Debugger.IsAttached)
			{
				Debugger.Break();
			}

			if (log == null)
			{
				log = Dependency.Resolve<ILog>();
			}

			log.Error("Command raised exception.", exception, memberName: memberName, filePath: fileName, lineNumber: lineNumber);

			// Always true, so every exception is reported as one to rethrow.
			return true;
		}
	}
}
