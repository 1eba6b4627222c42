// Stands in for Calcium's component model: ObservableBase, AssignmentResult, IProvider<T>, IExceptionHandler.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading;

namespace Calcium.ComponentModel
{
	/// <summary>What a property assignment did. Assigned, Changed and UpdateOccured are other names for Success.</summary>
	public enum AssignmentResult
	{
		Success, Cancelled, AlreadyAssigned, OwnerDisposed,
		Assigned = Success, Changed = Success, UpdateOccured = Success
	}

	/// <summary>Something that hands out an item, e.g. a view its native control.</summary>
	public interface IProvider<out T>
	{
		T ProvidedItem { get; }
	}

	/// <summary>Decides whether an exception caught by the framework is rethrown.</summary>
	public interface IExceptionHandler
	{
		bool ShouldRethrowException(Exception exception, object owner, [CallerMemberName] string memberName = null,
			[CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0);
	}

	/// <summary>
	/// Raises PropertyChanged for assignments made through Set. Unless raiseChangedEventOffUiThread,
	/// the event is raised on the UI thread (posted there when assigned from another thread). With
	/// defaultThreadSafety, Set compares and assigns under a lock. Set always raises the event, so
	/// autoRaisePropertyChanged changes nothing.
	/// </summary>
	public abstract class ObservableBase : INotifyPropertyChanged
	{
		readonly bool raiseChangedEventOffUiThread;
		readonly object assignmentLock;

		protected ObservableBase(bool raiseChangedEventOffUiThread = false, bool autoRaisePropertyChanged = true, bool defaultThreadSafety = false)
		{
			this.raiseChangedEventOffUiThread = raiseChangedEventOffUiThread;
			assignmentLock = defaultThreadSafety ? new object() : null;
		}

		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			var handler = PropertyChanged;
			if (handler == null)
			{
				return;
			}
			var args = new PropertyChangedEventArgs(propertyName);
			var context = raiseChangedEventOffUiThread ? null : UIContext.Instance;
			if (context != null && context.InvokeRequired)
			{
				context.Post(() => handler(this, args));
			}
			else
			{
				handler(this, args);
			}
		}

		/// <summary>Assigns and raises PropertyChanged when the value differs; else AlreadyAssigned.</summary>
		protected AssignmentResult Set<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
		{
			if (assignmentLock != null)
			{
				Monitor.Enter(assignmentLock);
			}
			try
			{
				if (EqualityComparer<T>.Default.Equals(field, value))
				{
					return AssignmentResult.AlreadyAssigned;
				}
				field = value;
			}
			finally
			{
				if (assignmentLock != null)
				{
					Monitor.Exit(assignmentLock);
				}
			}
			OnPropertyChanged(propertyName);
			return AssignmentResult.Success;
		}

		protected AssignmentResult Set<T>(string propertyName, ref T field, T value) => Set(ref field, value, propertyName);
	}
}

namespace Calcium.ComponentModel
{
	/// <summary>A wrapper that can be attached to, and detached from, the object it presents.</summary>
	public interface IAttachObject<T>
	{
		void AttachObject(T item);
		T DetachObject();
		T GetObject();
	}

	public static class ExecutionEnvironment
	{
		/// <summary>True inside a designer; the app never runs in one here.</summary>
		public static bool DesignTime => false;

		/// <summary>True on an emulator, as Android's build fingerprint says.</summary>
		public static bool UsingEmulator
			=> (Android.OS.Build.Fingerprint ?? string.Empty).Contains("generic") || (Android.OS.Build.Model ?? string.Empty).Contains("Emulator");
	}
}
