/*
 * Defines a media control panel view that exposes rewind, pause/resume, stop and forward commands
 * as properties that raise PropertyChanged. Every constructor hands the same layout id to
 * ViewBase. InitializeView inflates that layout into this view, and InitializeAfterBootstrapper
 * later passes the view and the layout id to the inherited Bind. The two steps are separate
 * methods, so the caller decides when binding happens after construction.
 */
using System;
using System.Windows.Input;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Android.Views.InputMethods;
using Lanrabex.Browser.Services;
using Lanrabex.Browser.Views;
using Object = Java.Lang.Object;

namespace Lanrabex.Browser.Controls
{
	public class MediaControllerView : ViewBase, IMediaControllerView
	{
		public static int LayoutResourceId { get; } = Resource.Layout.media_controller_view;

		private View rootView;

		protected override void InitializeView()
		{
			// Inflating with this view as the root attaches the layout's children directly to it.
			this.rootView = View.Inflate(Context, LayoutResourceId, this);
		}

		public void InitializeAfterBootstrapper()
		{
			// This view is passed as both of Bind's first two arguments, together with the layout
			// already inflated in InitializeView.
			Bind(this, this, LayoutResourceId);
		}

		private ICommand rewindCommand;

		public ICommand RewindCommand
		{
			get { return this.rewindCommand; }
			set
			{
				// Compares by reference, so assigning the same command instance again raises no
				// notification.
				if (this.rewindCommand != value)
				{
					this.rewindCommand = value;
					OnPropertyChanged();
				}
			}
		}

		private ICommand pauseResumeCommand;

		public ICommand PauseResumeCommand
		{
			get { return this.pauseResumeCommand; }
			set
			{
				if (this.pauseResumeCommand != value)
				{
					this.pauseResumeCommand = value;
					OnPropertyChanged();
				}
			}
		}

		private ICommand stopCommand;

		public ICommand StopCommand
		{
			get { return this.stopCommand; }
			set
			{
				if (this.stopCommand != value)
				{
					this.stopCommand = value;
					OnPropertyChanged();
				}
			}
		}

		private ICommand forwardCommand;

		public ICommand ForwardCommand
		{
			get { return this.forwardCommand; }
			set
			{
				if (this.forwardCommand != value)
				{
					this.forwardCommand = value;
					OnPropertyChanged();
				}
			}
		}

		#region ctors

		/// <summary>
		/// Each constructor forwards LayoutResourceId so that ViewBase receives the same layout
		/// that InitializeView inflates.
		/// </summary>
		public MediaControllerView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer, LayoutResourceId)
		{
		}

		public MediaControllerView(Context context) : base(context, LayoutResourceId)
		{
		}

		public MediaControllerView(Context context, IAttributeSet attrs) : base(context, attrs, LayoutResourceId)
		{
		}

		public MediaControllerView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr, LayoutResourceId)
		{
		}

		public MediaControllerView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes, LayoutResourceId)
		{
		}

		#endregion ctors

		#region INotifyPropertyChanged

		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

		protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
		{
			// Copying the delegate to a local keeps an unsubscription between the null check and
			// the call from causing a null invocation.
			var handler = PropertyChanged;
			handler?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
		}
		#endregion
	}
}
