/*
 * Stores and reads one boolean flag in a private Android shared-preferences file that records
 * whether the app is being launched for the first time.
 */
using Android.Content;

namespace Lanrabex.Browser.Settings
{
    class BasicPreferencesManager
    {
        private ISharedPreferences preferences;
        private ISharedPreferencesEditor editor;
        private readonly Context context;

        // Shared preferences file name
        private const string preferenceKey = "androidhive-welcome";

        private const string firstLaunchKey = "IsFirstTimeLaunch";

        public BasicPreferencesManager(Context context)
        {
            this.context = context;
            preferences = this.context.GetSharedPreferences(preferenceKey, FileCreationMode.Private);
        }

        public void SetFirstTimeLaunch(bool isFirstTime)
        {
            // Each call gets a new editor from the preferences, so no pending edits carry over
            // between calls.
            editor = preferences.Edit();
            editor.PutBoolean(firstLaunchKey, isFirstTime);
            editor.Commit();
        }

        public bool IsFirstTimeLaunch()
        {
            // If the flag has never been written, this returns true, so a first launch is reported
            // until SetFirstTimeLaunch(false) is called.
            return preferences.GetBoolean(firstLaunchKey, true);
        }
    }
}
