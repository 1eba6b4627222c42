// Stands in for Calcium's slim observable base: a property change made through Set raises PropertyChanged at once.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Calcium.UIModel
{
	public abstract class ObservableSlimBase : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
			=> PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

		/// <summary>Calls setAction with the new value when it differs from the current one; true if it did.</summary>
		protected bool Set<T>(T currentValue, T newValue, Action<T> setAction, [CallerMemberName] string propertyName = null)
		{
			if (EqualityComparer<T>.Default.Equals(currentValue, newValue))
				return false;
			setAction(newValue);
			OnPropertyChanged(propertyName);
			return true;
		}
	}
}
