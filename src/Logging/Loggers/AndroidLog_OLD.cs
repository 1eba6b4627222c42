/*
 * Writes one message to Android's system log under a caller-supplied tag, mapping each log level
 * to an Android priority and attaching any exception as a Java throwable. Unlike AndroidLog, it
 * does not derive from LogBase, it takes the tag directly, and it runs synchronously with no task.
 */
using System;
using Android.Util;
using Calcium.Logging;
using Java.Lang;

namespace Lanrabex.Logging.Loggers
{
    class AndroidLog_OLD
    {
        /// <summary>
        /// The tag goes to Android unchanged; this method does not check it for null or length.
        /// </summary>
        public void Write(string tag, LogLevel logLevel, string message, System.Exception exception)
        {
            Throwable javaThrowable = null;
            if (exception != null)
            {
                // Converting the exception lets Android print its trace after the message. Without
                // one, the two-argument overloads are used.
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
                // Trace is written at Verbose priority, so the two cannot be told apart in the
                // output.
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
                // Critical shares Error priority.
                case LogLevel.Critical:
                    if (javaThrowable != null) {
                        Android.Util.Log.Error(tag, javaThrowable, message);
                    } else {
                        Android.Util.Log.Error(tag, message);   
                    }
                    break;
                // None writes nothing, and so does any value without a case.
                case LogLevel.None:
                    break;
            }
        }
    }
}
