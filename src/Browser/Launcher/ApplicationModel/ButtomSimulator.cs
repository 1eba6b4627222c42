/*
 * Carries out a simulated Back or Home press from a ButtonSimulationMessage on the activity
 * currently resolved from the Calcium container. Other buttons, or no resolved activity, do
 * nothing.
 */
namespace Lanrabex.Browser.Launcher.ApplicationModel {
    using Android.App;
    using Android.Content;

    using Calcium;

    using Lanrabex.Browser.ApplicationModel.ButtonSimulation;

    internal class ButtomSimulator {

        internal void Simulate(ButtonSimulationMessage message) {

            var currentActivity = Dependency.Resolve<Activity>();
            if (currentActivity != null) {
                if (message.Button == KnownButton.Back) {
                    currentActivity.OnBackPressed();
                } else if (message.Button == KnownButton.Home) {
                    // Home is simulated by starting the main/home intent, which brings up the
                    // device's home screen.
                    var intent = new Intent(Intent.ActionMain);
                    intent.AddCategory(Intent.CategoryHome);
                    currentActivity.StartActivity(intent);
                }
            }

        }

    }
}
