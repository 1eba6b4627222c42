/*
 * Event data for page script dialogs: it carries the page URL and message, and runs a callback
 * when the handler confirms. The alert subclass adds a cancel callback and makes confirm and
 * cancel exclusive, throwing if one is called after the other.
 */
using System;
using Calcium;

namespace Lanrabex.Browser.BrowserModel
{
	public class ScriptPromptEventArgs : EventArgs
	{
		private readonly Action confirmAction;

		public string Url { get; set; }
		public string Message { get; set; }
		/// <summary>The page's default answer to a prompt, and the text the user answers with.</summary>
		public string DefaultValue { get; set; }
		public string Text { get; set; }

		public bool Confirmed { get; private set; }

		public ScriptPromptEventArgs(string url, string message, Action confirmAction)
		{
			this.confirmAction = confirmAction;
			Url = url;
			Message = message;
		}

		/// <summary>
		/// Only the first call runs the confirm callback; later calls do nothing because Confirmed
		/// is already true.
		/// </summary>
		public virtual void Confirm()
		{
			if (!Confirmed)
			{
				Confirmed = true;
				this.confirmAction();
			}
		}
	}

	public class ScriptAlertEventArgs : ScriptPromptEventArgs
	{
		private readonly Action cancelAction;
		public ScriptAlertEventArgs(string url, string message, Action confirmAction, Action cancelAction) : base(url, message, confirmAction)
		{
			Calcium.AssertArg.IsNotNull(cancelAction, nameof(cancelAction));
			this.cancelAction = cancelAction;
		}

		public bool Cancelled { get; private set; }

		/// <summary>
		/// Throws if Confirm has already run; otherwise marks the args cancelled and runs the
		/// cancel callback.
		/// </summary>
		public void Cancel()
		{
			if (Confirmed)
			{
				throw new Exception("Confirmed already called.");
			}

			Cancelled = true;
			this.cancelAction();
		}

		public override void Confirm()
		{
			if (Cancelled)
			{
				throw new Exception("Cancelled already called.");
			}

			base.Confirm();
		}
	}
}
