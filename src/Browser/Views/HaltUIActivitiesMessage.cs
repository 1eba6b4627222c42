/*
 * Sends typeof(T) as its payload, together with a halt flag and an optional view id that defaults
 * to null.
 */
namespace Lanrabex.Browser.Views;

using Calcium.Messaging;
using Lanrabex.Browser.ApplicationModel;

class HaltUIActivitiesMessage<T> : MessageBase<System.Type>
{
    public string ViewId { get; private set; }
    public bool Halt { get; private set; }

    public HaltUIActivitiesMessage(object sender, bool halt, string viewId = null)
        : base(sender, typeof(T))
    {
        ViewId = viewId;
        this.Halt = halt;
    }
}
