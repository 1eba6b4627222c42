/*
 * Composite control that inflates the roundButton2 layout into itself and keeps the inner
 * RoundButton. It passes the inflated view, this control and the layout id to an
 * XmlBindingApplicator. Command, Label and IconColor only store their value and raise
 * PropertyChanged, while Icon reads and writes the inner button's text directly. The control
 * subscribes to theme-change messages after inflation and unsubscribes when it is detached from
 * the window.
 */
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;
using Android.Widget;

using Calcium;
using Calcium.Messaging;
using Calcium.UI.Data;

using Lanrabex.Browser;
using Lanrabex.Browser.Theming;

using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Lanrabex.UI.Controls
{
	public class RoundButton2 : LinearLayout, INotifyPropertyChanged, IMessageSubscriber<ThemePropertyChangedMessage>
	{
		private const int layoutId = Lanrabex.Browser.Resource.Layout.roundButton2;
		private readonly XmlBindingApplicator applicator = new XmlBindingApplicator();

		private RoundButton roundButton;

		private ICommand command;
		private string label;

		/// <summary>
		/// Default icon color until a binding or caller sets another one.
		/// </summary>
		private Color iconColor = Color.Green;
		
		protected override void OnFinishInflate()
		{
			base.OnFinishInflate();
			InitializeView();
		}

		private void InitializeView()
		{
			// Inflating with this control as the root attaches the layout's views to this
			// LinearLayout, so the returned view is this control.
			View view = View.Inflate(Context, layoutId, this);

			roundButton = view.FindViewById<RoundButton>(Lanrabex.Browser.Resource.Id.roundButton);

			applicator.ApplyBindings(view, this, layoutId);

			Dependency.Resolve<Calcium.Services.IMessenger>().Subscribe(this);
		}

		public ICommand Command 
		{
			get { return command; }
			set 
			{
				if (command != value) 
				{
					command = value;
					OnPropertyChanged();
				}
			} 
		}

		public string Label 
		{
			get { return label; }
			set 
			{ 
				if (label != value) 
				{
					label = value;
					OnPropertyChanged();
				}
			} 
		}

		public Color IconColor 
		{
			get 
			{ 
				return iconColor; 
			} 
			set 
			{ 
				if (iconColor != value) 
				{
					iconColor = value;
					OnPropertyChanged();
				}
			} 
		}

		public string Icon 
		{
			get 
			{ 
				// Works only after inflation. Before that, roundButton is null and this throws a
				// NullReferenceException.
				return roundButton.Text; 
			} 
			set 
			{						
				// Unlike the other properties, this setter raises no PropertyChanged.
				roundButton.Text = value;
			} 
		}

		public RoundButton2(System.IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public RoundButton2(Context context) : base(context)
		{
		}

		public RoundButton2(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		public RoundButton2(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
		{
		}

		public RoundButton2(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
		{
		}

		public Task ReceiveMessageAsync(ThemePropertyChangedMessage message)
		{
			var propertyName = message.Payload;

			if (propertyName == nameof(message.Theme.AppBarBackgroundColor)
				|| propertyName == nameof(message.Theme.ForegroundColor)
				)
			{
				// Nothing 
			}
			else if (propertyName == nameof(message.Theme.AccentColor))
			{
				// Nothing
			}

			return Task.CompletedTask;
		}

		protected override void OnDetachedFromWindow()
		{
			base.OnDetachedFromWindow();

			// This pairs with the Subscribe call in InitializeView, which runs once per inflation
			// and not on each attach.
			Dependency.Resolve<Calcium.Services.IMessenger>().Unsubscribe(this);
		}

		public event PropertyChangedEventHandler PropertyChanged;
		protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
