/*
 * Carries the outcome of a set operation back to script as a success flag and an optional error
 * message.
 */
using Calcium.Messaging;
using Newtonsoft.Json;
using Lanrabex.Browser.ApplicationModel;
using Calcium.Networking;
using Android.Webkit;
using Android.Runtime;
using Lanrabex.UI.Controls;

namespace Lanrabex.Browser.BrowserModel
{
    [global::System.Reflection.Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
    public class ScriptSetResult
    {
        /// <summary>
        /// The lowercase property names become the JSON keys exactly as written, because renaming
        /// is excluded for all members.
        /// </summary>
        public string error { get; set; }
        public bool successful { get; set; }

        /// <summary>
        /// Called with no arguments, it reports success with a null error.
        /// </summary>
        public ScriptSetResult(bool successful = true, string error = null)
        {
            this.successful = successful;            
            this.error = error;
        }
    }
}
