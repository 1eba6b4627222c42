/*
 * Defines the exception type for device-support failures and a small holder that pairs an integer
 * id with a name that must not be blank.
 */
using System;
using Calcium;
using System.Reflection;
namespace Lanrabex.DeviceSupport
{
    public class DeviceSupportException : System.Exception
    {
        public DeviceSupportException(string message) : base(message)
        {
        }

        /// <summary>
        /// Keeps the caught exception as InnerException, so its stack trace travels with the new
        /// message.
        /// </summary>
        public DeviceSupportException(string message, System.Exception exception) : base(message, exception)
        {
        }
    }

    [Obfuscation(Feature = "stringencryption", Exclude = false, ApplyToMembers = true)]
    public class DeviceSdkName
    {
        public string Name
        {
            get;
            set;
        }
        public int Id
        {
            get;
            set;
        }

        public DeviceSdkName(int id, string name)
        {
            Id = id;
            // The value returned by AssertArg.IsNotNullOrWhiteSpace is what gets stored, so a
            // blank name is stopped here; the public setter does not repeat this check.
            Name = AssertArg.IsNotNullOrWhiteSpace(name, nameof(name));
        }
    }
}
