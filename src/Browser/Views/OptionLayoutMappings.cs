/*
 * Chooses the Android layout that renders a user option, keyed by the option's template name.
 * GetLayoutId reads the name from the option held by the reader-writer and looks it up in a static
 * table; for example an option whose template name is UserOptionTemplateName.Boolean gets
 * Resource.Layout.launch_option_boolean.
 */
using System;
using System.Collections.Generic;
using Calcium;
using Calcium.UI.Data;
using Lanrabex.Browser.UI;
using Calcium.Services;
using Android.Content;
using Lanrabex.Browser;
using Calcium.UserOptionsModel;

namespace Lanrabex.Browser.Views
{
    class OptionLayoutMappings
    {
        /// <summary>
        /// Keys use the default ordinal, case-sensitive string comparison. RangeInt32 and
        /// RangeInt64 share one layout. If two of the template name constants were equal, this
        /// initializer would throw while the class is first initialized.
        /// </summary>
        internal static readonly Dictionary<string, int> templateDictionary = new Dictionary<string, int>()
        {
            { UserOptionTemplateName.Boolean, Resource.Layout.launch_option_boolean },
            { UserOptionTemplateName.String, Resource.Layout.launch_option_string },
            { UserOptionTemplateName.StringUpdate, Resource.Layout.launch_option_string_update },
            { UserOptionTemplateName.Int, Resource.Layout.launch_option_int },
            { UserOptionTemplateName.IntPicker, Resource.Layout.launch_option_int_picker },
            { UserOptionTemplateName.IntSlider, Resource.Layout.launch_option_int_slider },
            { UserOptionTemplateName.WebsitePreference, Resource.Layout.launch_option_website_preferences },            
            { UserOptionTemplateName.Command, Resource.Layout.launch_option_command },
            { UserOptionTemplateName.Button, Resource.Layout.launch_option_button },
            { UserOptionTemplateName.MobilizerMode, Resource.Layout.launch_option_mobilizer_mode },
            { UserOptionTemplateName.Language, Resource.Layout.launch_option_language },
            { UserOptionTemplateName.Enum, Resource.Layout.launch_option_enum },
            { UserOptionTemplateName.Theme, Resource.Layout.launch_option_theme },
            { UserOptionTemplateName.LaunchPasscode, Resource.Layout.launch_option_passcode },
            { UserOptionTemplateName.Fingerprint, Resource.Layout.launch_option_fingerprint },
            { UserOptionTemplateName.Range, Resource.Layout.launch_option_range },
            { UserOptionTemplateName.RangeInt32, Resource.Layout.launch_option_range_int },
            { UserOptionTemplateName.RangeInt64, Resource.Layout.launch_option_range_int },
            { UserOptionTemplateName.AllowedUrls, Resource.Layout.launch_option_allowed_urls },
            { UserOptionTemplateName.BooleanWithCommand, Resource.Layout.launch_option_boolean_with_command }
        };

        internal static int GetLayoutId(IUserOptionReaderWriter readerWriter)
        {
            var templateName = readerWriter.UserOption.TemplateName;

            if (templateDictionary.TryGetValue(templateName, out int result))
            {
                return result;
            }

            // Reached for any template name absent from the table; a null name instead makes
            // TryGetValue throw an ArgumentNullException.
            throw new Exception("Unknown UserOption template name: " + templateName);
        }
    }
}
