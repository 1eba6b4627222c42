/*
 * Message carrying a Type payload, handed with its sender to MessageBase.
 */
using Calcium.Messaging;
using System;

namespace Lanrabex.Browser.Views
{
    public class NavigateToHubItemRequest : MessageBase<Type>
    {
        public NavigateToHubItemRequest(object sender, Type payload) : base(sender, payload)
        {
        }
    }
}
