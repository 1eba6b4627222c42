/*
 * Wraps an Android SeekBar so callers work with an integer Value between Minimum and Maximum,
 * while the base Progress runs from 0 to Max, which the constructors set to 100. Code that sets a
 * property pushes Value into Progress through CalculateProgress. A user drag flows back from
 * Progress to Value in HandleProgressChanged, which can snap to ticks and raises PropertyChanged.
 * The ignoreChange flag stops each direction from triggering the other. The event handlers, theme
 * colours and messenger subscription are attached only in OnFinishInflate, so an instance built in
 * code without inflation gets none of them.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Android.Views;
using Calcium;
using Calcium.Messaging;
using Calcium.Services;
using JetBrains.Annotations;
using Lanrabex.UI;

namespace Lanrabex.Browser.Controls
{
	/// <summary>
	/// The integral SeekBar.
	/// </summary>
	public sealed class IntegerSeekBar : SeekBar, INotifyPropertyChanged, IMessageSubscriber<ThemePropertyChangedMessage>
	{
		private readonly TickSnapper tickSnapper = new TickSnapper();

		/// <summary>
		/// This is the Progress resolution given to the base Max by every constructor, and also the
		/// initial Maximum.
		/// </summary>
		private const int maxDefault = 100;
		/// <summary>
		/// This is true while this class itself writes Progress or raises Value's change, so the
		/// resulting ProgressChanged callback returns early instead of recomputing Value.
		/// </summary>
		private bool ignoreChange;

		private int minimum;
		private int maximum = maxDefault;
		private int valueField;
		private uint tickDistance = 1;
		private bool snapToTicks = true;

		/// <summary>
		/// Occurs when a property value changes.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		public int Minimum
		{
			get { return this.minimum; }
			set
			{
				if (this.minimum != value)
				{
					this.minimum = value;
					CalculateProgress();
					OnPropertyChanged();
				}
			}
		}

		public int Maximum
		{
			get { return this.maximum; }
			set
			{
				if (this.maximum != value)
				{
					this.maximum = value;
					CalculateProgress();
					OnPropertyChanged();
				}
			}
		}

		public int Value
		{
			get { return this.valueField; }
			set
			{
				if (this.valueField != value)
				{
					this.valueField = value;
					CalculateProgress();
					OnPropertyChanged();
				}
			}
		}


		public uint TickDistance
		{
			get { return this.tickDistance; }
			set
			{
				if (this.tickDistance != value)
				{
					this.tickDistance = value;
					CalculateProgress();
					OnPropertyChanged();
				}
			}
		}

		public bool SnapToTicks
		{
			get { return this.snapToTicks; }
			set
			{
				if (this.snapToTicks != value)
				{
					this.snapToTicks = value;
					CalculateProgress();
					OnPropertyChanged();
				}
			}
		}

		/// <summary>
		/// Maps Value onto Progress proportionally. For example, with Minimum 0, Maximum 10, Value
		/// 3 and Max 100, percent is 0.3 and Progress becomes 30. A zero range returns before the
		/// division, leaving Progress unchanged. Value is not clamped here.
		/// </summary>
		private void CalculateProgress()
		{
			int range = maximum - minimum;
			if (range == 0)
				return;

			try
			{
				// The flag is reset in finally, so an exception from the Progress setter cannot
				// leave user input ignored.
				this.ignoreChange = true;
				double percent = (double)(this.valueField - this.minimum) / range;
				int progress = (int)Math.Round(Max * percent);
				Progress = progress;
			}
			finally
			{
				this.ignoreChange = false;
			}
		}

		/// <summary>
		/// Performs the inverse mapping from Progress to Value. For example, with Minimum 0,
		/// Maximum 10, Max 100 and progress 47, percent is 0.47 and newValue is Math.Round(4.7),
		/// which is 5. A Maximum not greater than Minimum throws instead of dividing by a zero or
		/// negative range.
		/// </summary>
		private void HandleProgressChanged(object sender, SeekBar.ProgressChangedEventArgs e)
		{
			if (this.ignoreChange)
				return;

			int progress = e.Progress;

			if (maximum <= minimum)
				throw new Exception($"{nameof(IntegerSeekBar)} {Id} {nameof(Minimum)} must be less than {nameof(Maximum)}.");
			int range = maximum - minimum;
			double percent = progress / (double)Max;
			int newValue = (int)Math.Round(this.minimum + range * percent);

			if (snapToTicks)
			{
				// The unsigned tick distance is cast to int for the snapper.
				newValue = this.tickSnapper.CalculateOffset(minimum, maximum, newValue, (int)tickDistance);
			}

			// Only the field is written here, not the Value setter, so Progress is not moved
			// during a drag. The thumb is realigned to the snapped Value when tracking stops, in
			// HandleStopTrackingTouch.
			if (valueField != newValue)
			{
				valueField = newValue;
				try
				{
					this.ignoreChange = true;
					OnPropertyChanged(nameof(Value));
				}
				finally
				{
					this.ignoreChange = false;
				}
			}
		}

		/// <summary>
		/// Raises the PropertyChanged event.
		/// </summary>
		/// <param name="propertyName">Name of the changed property</param>
		[NotifyPropertyChangedInvocator]
		private void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		protected override void OnFinishInflate()
		{
			base.OnFinishInflate();

			InitializeView();
		}

		private void InitializeView()
		{
			ProgressChanged += HandleProgressChanged;
			StopTrackingTouch += HandleStopTrackingTouch;

			SetColors();

			// Registers for theme messages, which arrive in ReceiveMessageAsync.
			Dependency.Resolve<IMessenger>().Subscribe(this);
		}

		private void HandleStopTrackingTouch(object sender, StopTrackingTouchEventArgs e)
		{
			CalculateProgress();
		}

		private void SetColors()
		{
			// The accent multiplies the track drawable's colours but replaces the thumb's colour
			// (SrcIn), so the thumb takes the plain accent.
			Color accent = AppSettings.Instance.Theme.TabAccentColor.Color;
			ProgressDrawable.SetColorFilter(new PorterDuffColorFilter(accent, PorterDuff.Mode.Multiply));
			Thumb.SetColorFilter(new PorterDuffColorFilter(accent, PorterDuff.Mode.SrcIn));
		}

		#region ctor.

		private void SetDefaults()
		{
			Max = maxDefault;
		}

		public IntegerSeekBar(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
			SetDefaults();
		}

		public IntegerSeekBar(Context context) : base(context)
		{
			SetDefaults();
		}

		public IntegerSeekBar(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			SetDefaults();
		}

		public IntegerSeekBar(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
		{
			SetDefaults();
		}

		public IntegerSeekBar(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
		{
			SetDefaults();
		}

		#endregion ctor.

		public Task ReceiveMessageAsync(ThemePropertyChangedMessage message)
		{
			// Only a change to the tab accent colour triggers a recolour; every other theme
			// property is ignored.
			if (message.Payload == nameof(Theming.Theme.TabAccentColor))
			{
				SetColors();
			}

			return Task.CompletedTask;
		}

		public override bool OnTouchEvent(MotionEvent e)
		{
			// Asks the parent not to intercept this touch stream, so a scrolling container cannot
			// take over a horizontal drag on the bar.
			Parent.RequestDisallowInterceptTouchEvent(true);
			return base.OnTouchEvent(e);
		}
	}
}
