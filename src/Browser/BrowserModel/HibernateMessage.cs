/*
 * Pairs a HibernateRequest payload with the view model that owns the request, as a message.
 */
using Calcium.Messaging;
using Calcium.UIModel;

namespace Lanrabex.Browser.BrowserModel
{
    class HibernateMessage : MessageBase<HibernateRequest>
    {
        /// <summary>
        /// Only the constructor assigns this, and it does not check the owner for null.
        /// </summary>
        public ViewModelBase Owner { get; private set; }

        public HibernateMessage(object sender, HibernateRequest payload, ViewModelBase owner) : base(sender, payload)
        {
            Owner = owner;
        }
    }
}
