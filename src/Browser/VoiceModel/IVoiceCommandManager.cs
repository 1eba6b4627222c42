/*
 * Voice commands: Initialize, then ProcessQueryString maps a query-string dictionary to a
 * VoiceCommandAction, whose value says that no command was found, that nothing should be done, or
 * that a page should open.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using Calcium.InversionOfControl;
using Lanrabex.Browser.Services;

namespace Lanrabex.Browser.VoiceModel
{
    /// <summary>
    /// NoVoiceCommandFound is zero, so an unset value reads as not found rather than as None, which
    /// is 1.
    /// </summary>
    [Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "renaming")]
    public enum VoiceCommandActionValue
    {
        [Description("No voice command action was detected")]
        NoVoiceCommandFound = 0,
        [Description("Do nothing")]
        None = 1,
        [Description("Open the specified web page")]
        OpenPage = 2
    }

	interface IVoiceCommandManager {
        void Initialize();
        VoiceCommandAction ProcessQueryString(IDictionary<string, string> queryStringDictionary);
    }
}
