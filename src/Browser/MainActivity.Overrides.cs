/*
 * Publishes a TouchOccurredMessage for each touch-down once bootstrapping is complete, then always
 * passes the event on to normal dispatch.
 */
using Android.Views;

namespace Lanrabex.Browser
{
    partial class MainActivity
    {
        public override bool DispatchTouchEvent(MotionEvent ev)
        {
            if (ev.Action == MotionEventActions.Down)
            {
                if (BootstrapperCompletionSignaler.Instance.IsBootstrappingComplete)
                    this.Messenger.PublishAsync(new Services.TouchOccurredMessage());
            }

            return base.DispatchTouchEvent(ev);
        }
    }
}
