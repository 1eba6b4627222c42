/*
 * An exception that adds no members, offering constructors for a message alone or a message
 * wrapping an inner exception.
 */
using System;

namespace Lanrabex.Browser.Enterprise
{
    public class ScriptCallException : Exception
    {
        public ScriptCallException(string message)
            : base(message)
        {
        }

        public ScriptCallException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
