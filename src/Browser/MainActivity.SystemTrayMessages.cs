/*
 * Handles save-state requests by capturing a screenshot when MainViewModel asks for one on
 * deactivation. Each button simulation message goes to a new simulator instance.
 */
using System.Threading.Tasks;
using Calcium.Messaging;
using Calcium.StatePreservation;
using Lanrabex.Browser.ApplicationModel.ButtonSimulation;

namespace Lanrabex.Browser
{
    partial class MainActivity : IMessageSubscriber<SaveStateRequest>,
                                 IMessageSubscriber<ButtonSimulationMessage>
    {
        Task IMessageSubscriber<SaveStateRequest>.ReceiveMessageAsync(SaveStateRequest message)
        {
            // Nothing is captured while MainViewModel is null.
            if (MainViewModel != null && MainViewModel.ShouldCaptureDeactivationScreenshot)
            {
                this.CaptureScreenshotSafely();
            }

            return Task.CompletedTask;
        }

        Task IMessageSubscriber<ButtonSimulationMessage>.ReceiveMessageAsync(ButtonSimulationMessage message)
        {
            new Lanrabex.Browser.Launcher.ApplicationModel.ButtomSimulator().Simulate(message);
            return Task.CompletedTask;
        }
    }
}
