/*
 * Sends log writes to Android's system log, picking the Android priority from the log level and
 * attaching any exception as a Java throwable. The whole write happens synchronously and an
 * already-completed task is returned. The properties and memberName arguments are accepted but not
 * used.
 */
using System;
using Android.Util;
using Calcium.Logging;
using Java.Lang;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Lanrabex.Logging.Loggers
{
    class AndroidLog : LogBase
    {
        public override Task WriteAsync(LogLevel logLevel, string message, System.Exception exception, IDictionary<string, object> properties, string memberName = null,
          string filePath = null, int lineNumber = 0)
        {
            // The tag is the caller's file path and line number joined by an underscore. With both
            // left at their defaults it becomes "_0", because a null string concatenates as empty.
            var tag = filePath + "_" + lineNumber;

            Throwable javaThrowable = null;
            if (exception != null)
            {
                // The conversion lets Android print the exception's trace after the message.
                // Without an exception, each case below uses the two-argument overload.
                javaThrowable = Throwable.FromException(exception);
            }

            switch (logLevel)
            {
                case LogLevel.Verbose:
                    if (javaThrowable != null) {
                        Android.Util.Log.Verbose(tag, javaThrowable, message);
                    } else {
                        Android.Util.Log.Verbose(tag, message);   
                    }
                    break;
                case LogLevel.Information:
                    if (javaThrowable != null) {
                        Android.Util.Log.Info(tag, javaThrowable, message);
                    } else {
                        Android.Util.Log.Info(tag, message);   
                    }
                    break;
                case LogLevel.Debug:
                    if (javaThrowable != null) {
                        Android.Util.Log.Debug(tag, javaThrowable, message);
                    } else {
                        Android.Util.Log.Debug(tag, message);   
                    }
                    break;
                // Android has no trace priority in this mapping, so Trace is written at Verbose,
                // the same as Verbose itself.
                case LogLevel.Trace:
                    if (javaThrowable != null) {
                        Android.Util.Log.Verbose(tag, javaThrowable, message);
                    } else {
                        Android.Util.Log.Verbose(tag, message);   
                    }
                    break;
                case LogLevel.Warning:
                    if (javaThrowable != null) {
                        Android.Util.Log.Warn(tag, javaThrowable, message);
                    } else {
                        Android.Util.Log.Warn(tag, message);   
                    }
                    break;
                case LogLevel.Error:
                    if (javaThrowable != null) {
                        Android.Util.Log.Error(tag, javaThrowable, message);
                    } else {
                        Android.Util.Log.Error(tag, message);   
                    }
                    break;
                // Critical is written at Error priority, so the two levels look alike in the
                // Android log.
                case LogLevel.Critical:
                    if (javaThrowable != null) {
                        Android.Util.Log.Error(tag, javaThrowable, message);
                    } else {
                        Android.Util.Log.Error(tag, message);   
                    }
                    break;
                // None writes nothing, and a level value with no case here also falls through
                // without output.
                case LogLevel.None:
                    break;
            }

            return Task.CompletedTask;
        }
    }
}
