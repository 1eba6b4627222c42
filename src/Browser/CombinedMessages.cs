/*
 * Two message types carry a UI culture change, one named for before the change and one for after.
 * Each holds the old and new culture strings, which are set once in the constructor and are
 * read-only to other code.
 */
using Android.Content.PM;
using Calcium;
using Calcium.Messaging;
using Lanrabex.Browser.Services;
using Lanrabex.UI.Controls;
using Calcium.Logging;

namespace Lanrabex.Browser
{
    public class UICultureChangeMessage
	{
		public string OldCulture
		{
			get;
			private set;
		}
		public string NewCulture
		{
			get;
			private set;
		}

		public UICultureChangeMessage(string oldCulture, string newCulture)
		{
			OldCulture = oldCulture;
			NewCulture = newCulture;
		}
	}
	public class UICultureChangingMessage
	{
		public string OldCulture
		{
			get;
			private set;
		}
		public string NewCulture
		{
			get;
			private set;
		}

		public UICultureChangingMessage(string oldCulture, string newCulture)
		{
			OldCulture = oldCulture;
			NewCulture = newCulture;
		}
	}
}
