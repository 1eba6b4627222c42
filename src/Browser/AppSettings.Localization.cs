/*
 * Stores the user's preferred UI language in the settings service, applies it to the Android
 * context and announces changes on the messenger. Setting PreferredLanguage publishes a changing
 * message before the value is saved and a changed message after the culture is applied, then
 * raises FlowDirection's property change so bound views re-read the layout direction, which comes
 * from the current UI culture's name. SetPreferredCulture and InitializeUICultureForActivity
 * reapply the stored language, the latter only when one is set. LanguageTitles maps culture names
 * to the titles shown for them, with the empty key for the phone's own language.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using Android.Content;
using Calcium;
using FlowDirection = global::Windows.UI.Xaml.FlowDirection;
using Thread = System.Threading.Thread;

namespace Lanrabex.Browser
{
    // Partial class containing localization specific code for AppSettings
    public partial class AppSettings
    {
        #region Localization

        public const string PreferredLanguageKey = "PreferredLanguage";

        /// <summary>
        /// An empty string means no language was chosen; the empty key in the title map and the
        /// blank check in InitializeUICultureForActivity both rely on it.
        /// </summary>
        private static readonly string preferredLanguageDefaultValue = String.Empty;

        public string PreferredLanguage
        {
            get { return settingsService.GetSetting(PreferredLanguageKey, preferredLanguageDefaultValue); }
            set
            {
                Thread currentThread = Thread.CurrentThread;
                var oldLanguage = settingsService.GetSetting(PreferredLanguageKey, preferredLanguageDefaultValue);
                string newLanguage;
                string newCurrentCulture = null;

                // Blank or whitespace input counts as clearing the choice, so the compared
                // language becomes the empty default. For example, setting "   " while "de" is
                // stored gives old "de" and new "", so both messages are published.
                if (!string.IsNullOrWhiteSpace(value))
                {
                    newLanguage = value;
                    newCurrentCulture = value;
                }
                else
                {
                    newLanguage = preferredLanguageDefaultValue;
                }

                // Messages go out only on a real change; setting the value that is already stored
                // just rewrites the setting.
                if (oldLanguage != newLanguage)
                {
                    Messenger.PublishAsync(new UICultureChangingMessage(oldLanguage, newLanguage));
                }

                settingsService.SetSetting(PreferredLanguageKey, newCurrentCulture);

                if (oldLanguage != newLanguage)
                {
                    UICultureUtility.TrySetUICulture(value, global::Android.App.Application.Context);

                    Messenger.PublishAsync(new UICultureChangeMessage(oldLanguage, newLanguage));
                    OnPropertyChanged("FlowDirection");
                }
            }
        }

        internal void SetPreferredCulture()
        {
            string oldLanguage = Thread.CurrentThread.CurrentUICulture.Name;
            string newLanguage = PreferredLanguage;
            string.Compare(oldLanguage, newLanguage, StringComparison.OrdinalIgnoreCase);

            // Unlike the setter, this publishes both messages and reapplies the culture every
            // time, even when the stored language matches the current culture.
            Messenger.PublishAsync(new UICultureChangingMessage(oldLanguage, newLanguage));

            Context context = Dependency.Resolve<global::Android.Content.Context>();
            UICultureUtility.TrySetUICulture(newLanguage, context);

            Messenger.PublishAsync(new UICultureChangeMessage(oldLanguage, newLanguage));
            OnPropertyChanged("FlowDirection");
        }

        internal void InitializeUICultureForActivity(Context context)
        {
            string newLanguage = PreferredLanguage;

            // A blank preference leaves the activity on the device culture and raises no property
            // change.
            if (!string.IsNullOrWhiteSpace(newLanguage))
            {
                UICultureUtility.TrySetUICulture(newLanguage, context);
                OnPropertyChanged("FlowDirection");
            }

        }

        public string PreferredWebPageLanguage
        {
            get
            {
                // Reflects whatever culture is current when it is read, not the stored preference.
                return CultureInfo.CurrentUICulture.Name;
            }
        }

        [Obfuscation(Exclude = true, Feature = "renaming")]
        public FlowDirection FlowDirection
        {
            get
            {
                string language = CultureInfo.CurrentUICulture.Name;
                // A prefix test on the culture name, so "ar-SA" and "ar" both give RightToLeft
                // while "en-US" gives LeftToRight.
                if (language.StartsWith("ar") || language.StartsWith("he") || language.StartsWith("fa"))
                {
                    return FlowDirection.RightToLeft;
                }
                else
                {
                    return FlowDirection.LeftToRight;
                }
            }
        }

        /// <summary>
        /// The keys follow the values PreferredLanguage stores; the empty key's title comes from
        /// resources, unlike the fixed native names.
        /// </summary>
        private Dictionary<string, string> languageTitles = new Dictionary<string, string>
        {
            {string.Empty, AppResources.Options_UsePhoneSettingsLanguage},
            {"en-US", "English"},
            {"ar", "العربية"},
            {"bn", "বাংলা"},
            {"cs", "Český"},
            {"de", "Deutsch"},
            {"es", "Español"},
            {"fa", "فارسی"},
            {"fi", "Suomi"},
            {"fr", "Français"},
            {"hi", "हिंदी"},
            {"id", "Indonesia"},
            {"it", "Italiano"},
            {"ja", "日本語"},
            {"kn", "ಕನ್ನಡ"},
            {"ko", "한국의"},
            {"nl", "Nederlands"},
            {"pa", "ਪੰਜਾਬੀ"},
            {"pl", "Polski"},
            {"pt", "Português"},
            {"ro", "Română"},
            {"ru", "Pусский"},
            {"ta", "தமிழ்"},
            {"tr", "Türk"},
            {"uk", "Українська"},
            {"vi", "Việt"},
            {"zh-CN", "中文 (简体)"},
            {"zh-TW", "中文 (繁體)"}
        };

        private readonly List<string> languages = new List<String>();

        public IDictionary<string, string> LanguageTitles { get { return languageTitles; } }
        #endregion Localization
    }
}
