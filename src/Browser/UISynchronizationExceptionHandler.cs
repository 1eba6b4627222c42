/*
 * An exception handler for work invoked through UI synchronization, plus a table of navigation
 * route paths. The handler logs each exception it receives with the caller's member, file and
 * line, then tells the caller not to rethrow, so the exception stops there. Each route is a fixed
 * string made of a slash followed by a page name.
 */
using System;
using System.Runtime.CompilerServices;
using Calcium;
using Calcium.ComponentModel;
using Calcium.Logging;
using Lanrabex.UI.Controls;

namespace Lanrabex.Browser
{
    class UISynchronizationExceptionHandler: IExceptionHandler
    {
        /// <summary>
        /// The caller info attributes let the compiler fill in memberName, filePath and lineNumber
        /// at the call site. Unless the caller passes them explicitly, the log entry points to
        /// where the handler was invoked rather than to this method.
        /// </summary>
        public bool ShouldRethrowException(Exception exception, object owner, [CallerMemberName] string memberName = null, [CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0)
        {
            ILog log = Dependency.Resolve<ILog>();
            string subject = "Exception During Syncronization Invoke";
            log.Error(subject, exception, memberName: memberName, filePath: filePath, lineNumber: lineNumber);
            // Returning false means the exception is swallowed after it is logged.
            return false;
        }
    }

    [System.Reflection.ObfuscationAttribute(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
    class Routes
    {
        public Routes()
        {

        }
        /// <summary>
        /// These are static readonly fields rather than constants, so callers read each path at run
        /// time instead of having it compiled in. The public constructor adds nothing.
        /// </summary>
        public static readonly string About = "/About";

        public static readonly string BarcodeDecoderList = "/BarcodeDecoderList";
    

        public static readonly string CssEditor = "/CssEditor";


        public static readonly string DeviceConfiguration = "/DeviceConfiguration";

        public static readonly string Downloads = "/Downloads";
        public static readonly string EnterpriseAdministration = "/EnterpriseAdministration";
        public static readonly string Eula = "/Eula";
        public static readonly string Favourites = "/Favourites";
        public static readonly string History = "/History";
        public static readonly string JavaScriptEditor = "/JavaScriptEditor";
        public static readonly string JavaScriptItems = "/JavaScriptItems";
        public static readonly string JavaScriptTemplateSelector = "/JavaScriptTemplateSelector";
        public static readonly string License = "/License";
        public static readonly string ListView = "/ListView";
        public static readonly string MenuCustomization = "/MenuCustomization";
        public static readonly string MenuIdChooser = "/MenuIdChooser";
        public static readonly string MultiSelect = "/MultiSelect";
        public static readonly string Options = "/Options";
        public static readonly string OptionList = "/OptionList";
        public static readonly string Purchase = "/Purchase";



        public static readonly string RemoteApplication = "/RemoteApplication";
        public static readonly string Reusable = "/Reusable";
        public static readonly string SelectFromList = "/SelectFromList";
    
        public static readonly string SharingHistory = "/SharingHistory";
        public static readonly string UrlRules = "/UrlRules";
    }
}
