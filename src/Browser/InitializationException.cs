/*
 * Exception type for initialization failures, carrying a message and optionally the exception that
 * caused it.
 */
namespace Lanrabex.Browser
{
    using System;

    public class InitializationException : Exception
    {
        public InitializationException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        public InitializationException(string message)
            : base(message)
        {
        }
    }
}
