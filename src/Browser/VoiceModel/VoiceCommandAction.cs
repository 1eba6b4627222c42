/*
 * Describes what a voice command asks the browser to do: an action value plus an argument, which
 * VoiceCommandManager fills with the URL to open.
 */
using System.Windows;

namespace Lanrabex.Browser.VoiceModel
{
    public class VoiceCommandAction
    {
        public VoiceCommandActionValue VoiceCommandActionValue { get; private set; }
     
        public string Arg { get; private set; }
        
        public VoiceCommandAction(VoiceCommandActionValue actionValue, string arg)
        {
            this.VoiceCommandActionValue = actionValue;
            this.Arg = arg;
        }

        /// <summary>
        /// Means no command matched; Arg stays null.
        /// </summary>
        public VoiceCommandAction()
        {
            this.VoiceCommandActionValue = Lanrabex.Browser.VoiceModel.VoiceCommandActionValue.NoVoiceCommandFound;
        }
    }
}
