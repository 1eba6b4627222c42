/*
 * Sends typeof(T) as its payload, together with a requested visibility and an optional view id
 * that stays null when omitted.
 */
namespace Lanrabex.Browser.Views;

using Calcium.Messaging;
using Lanrabex.Browser.ApplicationModel;

class ChangeVisibilityRequest<T> : MessageBase<System.Type>
{
    public string ViewId { get; private set; }
    public ViewVisibility Visibility { get; private set; }

    public ChangeVisibilityRequest(object sender, ViewVisibility visibility, string viewId = null)
        : base(sender, typeof(T))
    {
        ViewId = viewId;
        Visibility = visibility;
    }
}
