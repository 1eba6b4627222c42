/*
 * Wraps a value returned from a script call together with a Handled flag. A string variant also
 * records whether its text is already JSON.
 */
using Android.Runtime;
using Android.Webkit;
using Calcium;
using Newtonsoft.Json;

namespace Lanrabex.Browser.BrowserModel
{
    public class ScriptCallResult
    {
        public object Result { get; protected set; }
        public bool Handled { get; protected set; }

        /// <summary>
        /// The parameterless form marks the call as handled and leaves the result null.
        /// </summary>
        public ScriptCallResult()
        {
            this.Handled = true;
        }

        public ScriptCallResult(object result, bool handled = true)
        {
            this.Result = result;
            this.Handled = handled;
        }
    }

    public class ScriptCallStringResult : ScriptCallResult
    {
        public bool JsonEncoded { get; }

        /// <summary>
        /// The parameterless string result is flagged as JSON-encoded yet holds a null result, and
        /// Handled stays false here.
        /// </summary>
        public ScriptCallStringResult()
        {
            this.JsonEncoded = true;
        }

        /// <summary>
        /// The text counts as plain by default; pass true when the string already holds JSON.
        /// </summary>
        public ScriptCallStringResult(string result, bool jsonEncoded = false)
        {            
            this.Result = result;
            this.JsonEncoded = jsonEncoded;
            // Handled is always true here, whereas the base constructor takes it as an argument.
            this.Handled = true;
        }
    }
}
