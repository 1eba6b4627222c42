/*
 * Captures an exception's message and runtime type name as plain strings, so the details can be
 * passed on and shown as text.
 */
using Android.Runtime;
using Android.Webkit;
using Calcium;
using Newtonsoft.Json;
using System;

namespace Lanrabex.Browser.BrowserModel
{
    public class JSRethrowableExceptionInfo
    {
        public string Message { get; }
        public string ExceptionType { get; }

        public JSRethrowableExceptionInfo(Exception exception)
        {
            AssertArg.IsNotNull(exception, nameof(exception));

            // Appends the innermost exception's string form, for example "outer failed, base
            // exception: System.IO.IOException: disk full" followed by its stack trace.
            this.Message = exception.Message + ", base exception: " + exception.GetBaseException();
            this.ExceptionType = exception.GetType().ToString();
        }

        public override string ToString()
        {
            return this.ExceptionType + ": " + this.Message;
        }
    }
}
