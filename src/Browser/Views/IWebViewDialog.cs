/*
 * A bindable web view dialog whose Source is an untyped object.
 */
namespace Lanrabex.Browser.Views {
	interface IWebViewDialog : IBindableView
    {
		object Source { get; set; }
    }
}
