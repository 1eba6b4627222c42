/*
 * Base for dialog fragments. OnCreateDialog delegates to the subclass's CreateDialog, and one
 * XmlBindingApplicator holds the dialog's bindings. Subclasses bind through Bind, and the bindings
 * are removed by RemoveBindings or on managed disposal.
 */
using Android.App;
using Android.OS;
using Android.Runtime;
using Calcium;
using Calcium.UI.Data;
using Android.Graphics;
using Android.Views;
using Android.Content;

namespace Lanrabex.Browser.Views
{
	public abstract class DialogFragmentBase : DialogFragment
	{
		/// <summary>
		/// Subclasses build the actual dialog here. OnCreateDialog returns whatever this produces.
		/// </summary>
		protected abstract Dialog CreateDialog (Bundle savedInstanceState);

		protected XmlBindingApplicator XmlBindingApplicator { get { return applicator;} }

		public override Dialog OnCreateDialog (Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);

			var dialog = CreateDialog (savedInstanceState);
			return dialog;
		}

		private readonly XmlBindingApplicator applicator = new XmlBindingApplicator ();

		public void Bind (View target, object dataContext, int layoutResourceId)
		{
			applicator.ApplyBindings (target, dataContext, layoutResourceId);
		}

		public void RemoveBindings ()
		{
			applicator.RemoveBindings ();
		}

		/// <summary>
		/// Bindings are removed only for managed disposal, not when called from a finalizer.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (disposing) {
				applicator.RemoveBindings ();
			}

			base.Dispose (disposing);
		}
	}
}
