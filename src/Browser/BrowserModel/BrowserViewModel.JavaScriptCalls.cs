/*
 * Holds a named method call with up to seven untyped arguments, a shape that Newtonsoft.Json can
 * fill from a JSON object whose keys match these property names.
 */
using Android.Runtime;
using Calcium;
using Newtonsoft.Json;

namespace Lanrabex.Browser.BrowserModel
{
    [global::System.Reflection.Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
    public class ScriptGetResultParameter
    {
        public string MethodName { get; set; }
        /// <summary>
        /// Each parameter is object-typed, so it takes whatever value the JSON supplies; slots with
        /// no matching key stay null.
        /// </summary>
        public object Parameter01 { get; set; }
        public object Parameter02 { get; set; }
        public object Parameter03 { get; set; }
        public object Parameter04 { get; set; }
        public object Parameter05 { get; set; }
        public object Parameter06 { get; set; }
        public object Parameter07 { get; set; }
    }
}
