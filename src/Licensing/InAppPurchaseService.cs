/*
 * Part of the in-app purchase service: it normalizes product ids for package purchases, posts
 * actions to the UI context, and keeps a per-product license cache. Cached negative entries are
 * dropped on each Launching message. Positive entries stay until the Initialized event clears the
 * whole cache.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Calcium;
using Calcium.ApplicationModel;
using Calcium.Concurrency;
using Calcium.Messaging;
using Calcium.Services;
using System.Collections.Generic;
using Lanrabex.InAppPurchasing;
using Lanrabex.ServiceModel;

using Lanrabex.Browser;
using Lanrabex.Browser.Cloud;

using Lanrabex.Analytics;

namespace Lanrabex.Licensing
{
    partial class InAppPurchaseService : ServiceBase,
        IInAppPurchaseService, 
        IMessageSubscriber<ApplicationLifeCycleMessage>
    {
        /// <summary>
        /// Maps a product id to a cached licensed flag; negative entries last only until the next
        /// launch.
        /// </summary>
        private readonly Dictionary<string, bool> licenseCache = new Dictionary<string, bool>();

        public InAppPurchaseService()
        {
            Dependency.Resolve<IMessenger>().Subscribe(this);
            Initialized+=HandleInitialized;
        }

        private void HandleInitialized(object sender, EventArgs eventArgs)
        {
            licenseCache.Clear();
        }

        async Task<PurchaseAddInResult> IInAppPurchaseService.PurchaseProductAsync(string packageId, string productId)
        {
            AssertArg.IsNotNullOrWhiteSpace(packageId, "packageId", "PurchaseProductAsync");
            AssertArg.IsNotNullOrWhiteSpace(productId, "productId", "PurchaseProductAsync");

            // Example: package "P" with product "HtmlApp_Pro" becomes "P_Pro".
            if (productId.StartsWith("HtmlApp_"))
                productId = productId.Substring("HtmlApp_".Length);

            string innerProductId = packageId+"_"+productId;
            return await PurchaseProductCoreAsync(innerProductId);
        }

        async Task<PurchaseAddInResult> IInAppPurchaseService.PurchaseProductAsync(string productId)
        {
            return await PurchaseProductCoreAsync(productId);
        }

        private void Invoke(Action action)
        {
            UISynchronizationContext ui = Dependency.Resolve<UISynchronizationContext>();
            ui.Post(action);
        }

        Task IMessageSubscriber<ApplicationLifeCycleMessage>.ReceiveMessageAsync(ApplicationLifeCycleMessage message)
        {
            if (message.State==ApplicationLifeCycleState.Launching)
            {
                // ToList copies the entries first, so removing keys inside the loop does not
                // change the collection being enumerated.
                var negatives = licenseCache.ToList().Where(e => !e.Value);
                foreach (var negative in negatives)
                    licenseCache.Remove(negative.Key);
            }
            return Task.CompletedTask;
        }
    }

    public class InAppPurchaseMadeMessage : MessageBase<string>
    {
        public InAppPurchaseMadeMessage(object sender, string payload)
            : base(sender, payload)
        {
        }
    }
}
