/*
 * Keeps one process-wide registry of three post-scan actions (enter, delete and tab key), keyed by
 * their names. The registry is reached only through Instance, which hands out the single object
 * held by a nested holder class.
 */
using System.Collections.Generic;

namespace Lanrabex.Browser.Enterprise
{
	public class PostScanActionsManager
	{
		private Dictionary<string, PostScanAction> actions = new Dictionary<string, PostScanAction>();

		private string enterKeyName = "Enter Key";
		private string deleteKeyName = "Delete Key";
		private string tabKeyName = "Tab Key";

		private PostScanActionsManager()
		{
			actions.Add(enterKeyName, new PostScanAction { Name = enterKeyName });
			actions.Add(deleteKeyName, new PostScanAction { Name = deleteKeyName });
			actions.Add(tabKeyName, new PostScanAction { Name = tabKeyName });
		}

		/// <summary>
		/// Throws KeyNotFoundException for any name other than the three registered in the
		/// constructor.
		/// </summary>
		public PostScanAction this[string name] { get { return this.actions[name]; } }
		public IEnumerable<PostScanAction> Actions { get { return this.actions.Values; } }

		public static PostScanActionsManager Instance { get { return Nested.instance; } }

		/// <summary>
		/// The type initializer runs once, so the private constructor runs once and every Instance
		/// read returns the same object.
		/// </summary>
		private class Nested
		{
			internal static readonly PostScanActionsManager instance = new PostScanActionsManager();
		}
	}
}
