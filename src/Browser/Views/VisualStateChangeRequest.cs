/*
 * Carries a request to put a sender into a named visual state, with or without animation; only the
 * constructor sets the properties.
 */
namespace Lanrabex.Browser.Views
{
    using System.Reflection;

    [Obfuscation(Feature = "renaming", Exclude = true)]
    class VisualStateChangeRequest
    {
        public object Sender { get; private set; }
        public string StateName { get; private set; }
        public bool UseAnimation { get; private set; }

        public VisualStateChangeRequest(object sender, string stateName, bool useAnimation)
        {
            this.Sender = sender;
            this.StateName = stateName;
            this.UseAnimation = useAnimation;
        }
    }
}
