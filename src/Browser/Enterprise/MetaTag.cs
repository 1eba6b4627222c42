/*
 * Holds two independent strings, a content value and an action value, in a plain serializable
 * object whose properties are both publicly settable.
 */
using System;
using Calcium;
using Calcium.UIModel;
using Calcium.IO;
using Calcium.UserOptionsModel;
using Newtonsoft.Json.Linq;
using Obfuscation = System.Reflection.ObfuscationAttribute;


namespace Lanrabex.Browser.Enterprise
{
    [Serializable, Obfuscation(Feature = "renaming")]
    public class MetaTag
    {
        public string Content { get; set; }

        public string Action { get; set; }
    }
}
