/*
 * Gives the process one shared signal that bootstrapping has finished. NotifyBootstrappingComplete
 * sets the flag on its first call and raises BootstrappingComplete, and any later calls return at
 * once. A handler added after completion is invoked immediately from the add accessor. Stored
 * handlers are cleared whenever the event is raised, so each registration runs at most once.
 */
namespace Lanrabex.Browser
{
    using System;

    internal class BootstrapperCompletionSignaler
    {
        public static BootstrapperCompletionSignaler Instance { get; } = new BootstrapperCompletionSignaler();

        private static bool isBootstrappingComplete;
        private event EventHandler<EventArgs> bootstrappingComplete;
        
        public bool IsBootstrappingComplete => isBootstrappingComplete;

        internal void NotifyBootstrappingComplete()
        {
            if (isBootstrappingComplete)
            {
                return;
            }
            
            isBootstrappingComplete = true;

            if (isBootstrappingComplete)
            {
                this.OnBootstrappingComplete(EventArgs.Empty);
            }
        }

        public event EventHandler<EventArgs> BootstrappingComplete
        {
            add
            {
                this.bootstrappingComplete += value;

                // Handlers subscribing late would otherwise never run, because the completion
                // notification has already happened.
                if (isBootstrappingComplete)
                {
                    this.OnBootstrappingComplete(EventArgs.Empty);
                }
            }

            remove
            {
                this.bootstrappingComplete -= value;
            }
        }

        private void OnBootstrappingComplete(EventArgs e)
        {
            var handler = this.bootstrappingComplete;
            // The field is cleared before invoking, so a second raise, e.g. from a late
            // subscription, does not re-run earlier handlers.
            this.bootstrappingComplete = null;

            if (handler is not null)
            {
                handler(this, e);
            }
        }

        private BootstrapperCompletionSignaler()
        {
        }
    }
}
