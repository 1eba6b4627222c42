/*
 * Creates six view-model behaviors, keeps them in a list and exposes five of them through public
 * properties. After all six are created, each one is subscribed to the messenger and initialized
 * in list order. RefreshBehaviorsAsync later refreshes them one by one in the same order. A
 * failure in one behavior is logged with its 1-based position and does not stop the others.
 */
using Calcium;
using Calcium.Services;
using Lanrabex.Browser.ApplicationModel;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Lanrabex.Browser.Views
{
    public partial class MainViewModel
    {
        public class MainViewModelBehaviors
        {
            private readonly List<ViewModelBehaviorBase> behaviors = new List<ViewModelBehaviorBase>();
                        
            public PurchaseBehavior PurchaseBehavior { get; private set; }
            public UndoCloseTabBehavior UndoCloseTabBehavior { get; private set; }            
            public PrintBehavior PrintBehavior { get; }
            public SavePageBehavior SavePageBehavior { get; }
            public SharePageBehavior SharePageBehavior { get; }
            MemoryStatusChangedBehavior MemoryStatusChangedBehavior { get; set; }

            internal MainViewModelBehaviors(MainViewModel viewModel)
            {
                var undoCloseTabBehavior = new UndoCloseTabBehavior(viewModel);
                behaviors.Add(undoCloseTabBehavior);
                this.UndoCloseTabBehavior = undoCloseTabBehavior;

                var printBehavior = new PrintBehavior(viewModel);
                behaviors.Add(printBehavior);
                this.PrintBehavior = printBehavior;

                var savePageBehavior = new SavePageBehavior(viewModel);
                behaviors.Add(savePageBehavior);
                this.SavePageBehavior = savePageBehavior;

                var sharePageBehavior = new SharePageBehavior(viewModel);
                behaviors.Add(sharePageBehavior);
                this.SharePageBehavior = sharePageBehavior;

                var memoryStatusChangedBehavior = new MemoryStatusChangedBehavior(viewModel);
                behaviors.Add(memoryStatusChangedBehavior);
                this.MemoryStatusChangedBehavior = memoryStatusChangedBehavior;

                var purchaseBehavior = new PurchaseBehavior(viewModel);
                behaviors.Add(purchaseBehavior);
                this.PurchaseBehavior = purchaseBehavior;

                var messenger = Dependency.Resolve<IMessenger>();
                // count is incremented before the try, so the logged number is the behavior's
                // 1-based position; for example, PrintBehavior is number 2.
                int count = 0;
                foreach (var behavior in behaviors)
                {
                    count++;
                    try
                    {
                        messenger.Subscribe(behavior);
                        // InitializeAsync is started without awaiting, since a constructor cannot
                        // await, so the catch covers only exceptions thrown synchronously.
                        behavior.InitializeAsync();
                    }
                    catch (Exception ex)
                    {
                        viewModel.Log.Error("Error initializing MainViewModel behavior number " + count, ex);
                    }
                }
            }

            internal async Task RefreshBehaviorsAsync()
            {
                int count = 0;
                foreach (var behavior in behaviors)
                {
                    count++;
                    try
                    {
                        // Each refresh is awaited before the next one starts, so behaviors refresh
                        // strictly in creation order.
                        await behavior.RefreshAsync();
                    }
                    catch (Exception ex)
                    {
                        Dependency.Resolve<Calcium.Logging.ILog>().Error("Error initializing MainViewModel behavior number " + count, ex);
                    }
                }
            }
        }
    }
}
