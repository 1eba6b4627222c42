/*
 * A message naming a main view model event, whose only kind is RequestLayout. An optional payload
 * is passed to the base message and defaults to null.
 */
using Calcium.Messaging;

namespace Lanrabex.Browser.Views
{
    internal class MainViewModelEvent : MessageBase<object>
    {
        [System.Reflection.Obfuscation(Exclude = true, Feature="renaming", ApplyToMembers = true)]
        public enum MainViewModelEventType
        {
            RequestLayout
        }

        public MainViewModelEventType EventType { get; private set; }

        internal MainViewModelEvent(object sender, MainViewModelEventType eventType, object payload = null) 
            : base(sender, payload)
        {
            EventType = eventType;
        }
    }
}
