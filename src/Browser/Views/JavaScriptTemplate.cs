/*
 * Defines JavaScript templates and a service that offers a fixed starting list of them. Each
 * template has a fixed name and an editable content and execution event. The service fills its
 * list in its constructor, in a set order, from the Blank, BarcodeScan, Speech, Print and
 * LoadExternalScript resource entries.
 */
namespace Lanrabex.Browser.Views;

using System.Collections.ObjectModel;
using Lanrabex.Browser.Enterprise;

[System.Reflection.Obfuscation(Exclude = true, Feature="renaming", ApplyToMembers=true)]
public class JavaScriptTemplate
{
    public string Name { get; }

    public string Content { get; set; }

    public ScriptExecutionEvent ExecutionEvent { get; set; }

    public JavaScriptTemplate(string name)
    {
        Name = name;
    }
}

class JavaScriptTemplateService : IJavaScriptTemplateService
{
    public ObservableCollection<JavaScriptTemplate> Templates { get; }
        = new ObservableCollection<JavaScriptTemplate>();

    public JavaScriptTemplateService()
    {
        // The blank template leaves Content null and ExecutionEvent at the enum's default.
        Templates.Add(new JavaScriptTemplate(AppResources.JavaScriptTemplate_Blank));

        // Only this template sets an execution event; the others keep the default.
        Templates.Add(new JavaScriptTemplate(AppResources.JavaScriptTemplate_BarcodeScan)
                    {
                        Content = BrowserModel.JSScripts.UserTemplates.BarcodeScan,
                        ExecutionEvent = ScriptExecutionEvent.BeforeBarcodeWedgeInsert
                    });

        Templates.Add(new JavaScriptTemplate(AppResources.JavaScriptTemplate_Speech)
        {
            Content = BrowserModel.JSScripts.UserTemplates.SpeakText
        });

        Templates.Add(new JavaScriptTemplate(AppResources.JavaScriptTemplate_Print)
        {
            Content = BrowserModel.JSScripts.UserTemplates.PrintPage
        });

        Templates.Add(new JavaScriptTemplate(AppResources.JavaScriptTemplate_LoadExternalScript)
        {
            Content = BrowserModel.JSScripts.UserTemplates.LoadExternalScript
        });
    }
}
