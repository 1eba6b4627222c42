/*
 * Exposes JavaScript templates as an observable collection; DefaultType names
 * JavaScriptTemplateService without Singleton.
 */
using System.Collections.ObjectModel;
using Calcium.InversionOfControl;

namespace Lanrabex.Browser.Views
{
	[DefaultType( typeof( JavaScriptTemplateService ) )]
	interface IJavaScriptTemplateService
    {
        ObservableCollection<JavaScriptTemplate> Templates { get; }
    }
}
