// Stands in for the Calcium view model base classes: ViewModelBase (observable, runs work on the UI thread) and
// PageViewModelBase (a screen's view model, told by its view when it is navigated to and from).
using System;
using System.Collections.Generic;
using Calcium.ComponentModel;
using Calcium.Concurrency;
using Calcium.Navigation;

namespace Calcium.UIModel
{
	public enum DialogResult { None, OK, Ok = OK, Cancel, Yes, No }

	public interface IViewModel : System.ComponentModel.INotifyPropertyChanged
	{
	}

	/// <summary>A view model made of child view models, one of which is active.</summary>
	public interface ICompositeViewModel
	{
		IEnumerable<IViewModel> ChildViewModels { get; }
		void ActivateViewModel(IViewModel viewModel);
	}

	/// <summary>What a view model keeps across deactivation.</summary>
	public class ViewState
	{
		/// <summary>When true, properties marked stateful are saved and restored with the page.</summary>
		public bool StatefulAttributesEnabled { get; set; } = true;
	}

	public abstract class ViewModelBase : ObservableBase, IViewModel
	{
		protected ViewModelBase() { }

		public ViewState State { get; } = new ViewState();

		/// <summary>Runs the action on the UI thread, after what is already queued there.</summary>
		public void BeginInvoke(Action action) => UIContext.Instance.Post(action);

		/// <summary>Runs the action on the UI thread: at once when already on it, else waits for it there.</summary>
		protected void InvokeIfRequired(Action action) => UIContext.Instance.Send(action);
	}

	public abstract class PageViewModelBase : ViewModelBase, INavigationAware
	{
		public event EventHandler<NavigatedArgs> NavigatedTo;
		public event EventHandler<NavigatingFromEventArgs> NavigatingFrom;

		void INavigationAware.HandleNavigatedTo(NavigatedArgs e) => OnNavigatedTo(e);

		void INavigationAware.HandleNavigatingFrom(NavigatingArgs e) => OnNavigatingFrom(new NavigatingFromEventArgs(e));

		protected virtual void OnNavigatedTo(NavigatedArgs e) => NavigatedTo?.Invoke(this, e);

		protected virtual void OnNavigatingFrom(NavigatingFromEventArgs e) => NavigatingFrom?.Invoke(this, e);
	}
}
