/*
 * Declares immutable event data for a scroll change: new and old left and top offsets plus a
 * touching flag, all set once by the constructor and exposed through private setters.
 */
using System;
using Calcium;
using Calcium.Collections;
using Calcium.Networking;
using Calcium.ComponentModel;
using Calcium.IO;

using Calcium.UI.Data;
using Android.Webkit;
using System.Web;
using Android.Graphics;
using Android.Views;
using Lanrabex.Browser.ApplicationModel;
using Lanrabex.Browser.Data;

namespace Lanrabex.Browser.BrowserModel
{
	partial class BrowserViewModel
	{
		public class ScrollEventArgs : EventArgs
		{
			public int NewLeft { get; private set; }
			public int NewTop { get; private set; }
			public int OldLeft { get; private set; }
			public int OldTop { get; private set; }

			public bool Touching { get; private set; }

			/// <summary>
			/// The arguments come in the order new left, new top, old left, old top; callers
			/// swapping pairs would report reversed movement.
			/// </summary>
			public ScrollEventArgs(int newLeft, int newTop, int oldLeft, int oldTop, bool touching)
			{
				this.NewLeft = newLeft;
				this.NewTop = newTop;
				this.OldLeft = oldLeft;
				this.OldTop = oldTop;
				this.Touching = touching;
			}
		}
	}
}
