/*
 * A layout shown as a square "new tile" button that runs a bound command when clicked. Setup waits
 * for inflation: InitializeView hooks Click, finds the inner image view, tints it from the current
 * theme and sizes the layout to the tile width. It then subscribes to the messenger, and theme or
 * orientation messages rerun the same color and size updates. Command and CommandParameter raise
 * PropertyChanged only when their value actually changes.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Widget;
using Calcium;
using Calcium.Messaging;
using Calcium.Services;
using Lanrabex.Browser;
using Lanrabex.Browser.Launcher.UI.Controls;
using Lanrabex.Browser.Theming;
using Lanrabex.UI;

namespace Lanrabex.UI.Xaml
{
    /// <summary>
    /// Provides a widget that displays a touchable "new tile" button.
    /// </summary>
    public class NewTileButton : RelativeLayout, INotifyPropertyChanged,
        IMessageSubscriber<ThemePropertyChangedMessage>,
        IMessageSubscriber<ScreenOrientationChangedMessage>
    {
        /// <summary>
        /// Assigned only in InitializeView; UpdateColors depends on it being resolved first.
        /// </summary>
        private View mainView;
        private ICommand command;
        private object commandParameter;


        protected override void OnFinishInflate()
        {
            base.OnFinishInflate();
            this.InitializeView();
        }

        private void InitializeView()
        {
            base.Click += this.OnClick;

            // Main view
            this.mainView = this.FindViewById(Resource.Id.TileRegion_NewTileButton_ImageView);
            // The inflated layout must contain this image view, or inflation fails with an
            // exception.
            if (this.mainView == null)
                throw new Exception("Unable to resolve TileRegion_NewTileButton_ImageView");

            this.UpdateColors();
            this.UpdateWidth();

            // Subscribing last means any message handler runs only after mainView is resolved.
            Dependency.Resolve<IMessenger>().Subscribe(this);
        }

        private void UpdateColors()
        {
            Theme t = AppSettings.Instance.Theme;

            // DstIn keeps the background's own pixels and scales its alpha by the theme color's
            // alpha.
            this.mainView.Background.SetColorFilter(t.SubtleForegroundColor.Color, PorterDuff.Mode.DstIn);
        }

        private void OnClick(object sender, EventArgs eventArgs)
        {
            // A null command, or CanExecute returning false, leaves the click with no effect.
            if (this.command?.CanExecute(this.commandParameter) ?? false)
                this.command.Execute(this.commandParameter);
        }

        /// <summary>
        /// Gets or sets the command to invoke when tapped.
        /// </summary>
        /// <value>
        /// The command.
        /// </value>
        public ICommand Command
        {
            get { return this.command; }
            set
            {
                if (this.command != value)
                {
                    this.command = value;
                    this.OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the command parameter.
        /// </summary>
        /// <value>
        /// The command parameter.
        /// </value>
        public object CommandParameter
        {
            get { return this.commandParameter; }
            set
            {
                // Object operands compare by reference, so two separately boxed equal values, such
                // as 5 and 5, still count as a change.
                if (this.commandParameter != value)
                {
                    this.commandParameter = value;
                    this.OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// The constructors do no setup, so an instance made in code and never inflated gets no
        /// click handling, colors, size or messages.
        /// </summary>
        public NewTileButton(Context context) : base(context)
        {
        }

        public NewTileButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public NewTileButton(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        public NewTileButton(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) :
            base(context, attrs, defStyleAttr, defStyleRes)
        {
        }

        #region Property Changed Notification

        /// <summary>
        /// Raised to indicate that a property value has changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the <see cref="PropertyChanged"/> event.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null) =>
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

        #endregion

        public Task ReceiveMessageAsync(ThemePropertyChangedMessage message)
        {
            // Only a change to SubtleForegroundColor, matched by property name, triggers a
            // repaint.
            if (message.Payload == nameof(Theme.SubtleForegroundColor))
                this.UpdateColors();

            return Task.CompletedTask;
        }

        /// <summary>
        /// Writes one value into both width and height of the view's existing layout parameters,
        /// making it square.
        /// </summary>
        private void SetDimensions(View view, int width)
        {
            ViewGroup.LayoutParams layoutParameters = view.LayoutParameters;
            layoutParameters.Width = width;
            layoutParameters.Height = width;
        }

        private void UpdateWidth()
        {
            int width = TileWidthCalculator.WidthPlusPaddingInPixels;
            this.SetDimensions(this, width);
        }

        public Task ReceiveMessageAsync(ScreenOrientationChangedMessage message)
        {
            // Recomputes the size from the current value of TileWidthCalculator.
            this.UpdateWidth();
            return Task.CompletedTask;
        }
    }
}
