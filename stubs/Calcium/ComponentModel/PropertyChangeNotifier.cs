// Stands in for Calcium's property change helper for classes that cannot derive from
// ObservableBase (e.g. Android views): it assigns fields and raises PropertyChanged for the owner.
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Calcium.ComponentModel
{
	public class PropertyChangeNotifier
	{
		readonly object owner;
		readonly bool raiseOnUiThread;

		/// <summary>Set by the app at start; the events raised here are plain PropertyChangedEventArgs either way.</summary>
		public static bool UseExtendedEventArgs { get; set; }

		/// <summary>With raiseOnUiThread, an event raised off the UI thread is posted to it.</summary>
		public PropertyChangeNotifier(object owner, bool raiseOnUiThread = true)
		{
			this.owner = AssertArg.IsNotNull(owner, nameof(owner));
			this.raiseOnUiThread = raiseOnUiThread;
		}

		public event PropertyChangedEventHandler PropertyChanged;

		public void NotifyChanged([CallerMemberName] string propertyName = null)
		{
			var handler = PropertyChanged;
			if (handler == null)
			{
				return;
			}
			var args = new PropertyChangedEventArgs(propertyName);
			if (raiseOnUiThread && UIContext.Instance.InvokeRequired)
			{
				UIContext.Instance.Post(() => handler(owner, args));
			}
			else
			{
				handler(owner, args);
			}
		}

		/// <summary>Assigns and notifies when the value differs; else AlreadyAssigned.</summary>
		public AssignmentResult Set<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
		{
			if (EqualityComparer<T>.Default.Equals(field, value))
			{
				return AssignmentResult.AlreadyAssigned;
			}
			field = value;
			NotifyChanged(propertyName);
			return AssignmentResult.Success;
		}
	}
}
