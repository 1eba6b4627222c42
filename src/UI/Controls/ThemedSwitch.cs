/*
 * Tints a switch's thumb from the app theme: accent when checked, subtle foreground when
 * unchecked, and the app bar disabled color when disabled. Setup waits until bootstrapping raises
 * its completion event after inflation. It then applies the colors and listens to check changes,
 * to the switch's own EnabledChanged event and to theme messages. Each of these repaints the thumb
 * through SetColors.
 */
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Widget;
using Calcium;
using Calcium.Messaging;
using Calcium.Services;
using Lanrabex.Browser;
using Lanrabex.Browser.Theming;
using System;
using System.Threading.Tasks;

namespace Lanrabex.UI.Controls
{
    public class ThemedSwitch : Switch,
        IMessageSubscriber<ThemePropertyChangedMessage>
    {
        public ThemedSwitch(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public ThemedSwitch(Context context) : base(context) { }

        public ThemedSwitch(Context context, Android.Util.IAttributeSet attrs) : base(context, attrs) { }

        public ThemedSwitch(Context context, Android.Util.IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }

        protected override void OnFinishInflate()
        {
            base.OnFinishInflate();

            var signaler = BootstrapperCompletionSignaler.Instance;
            // InitializeView runs only when the signaler raises BootstrappingComplete after this
            // subscription.
            signaler.BootstrappingComplete += HandleBootstrappingComplete;
        }

        private void HandleBootstrappingComplete(object sender, EventArgs eventArgs)
        {
            InitializeView();
        }

        private void InitializeView()
        {
            SetColors();

            this.CheckedChange += HandleCheckedChanged;

            // The event comes from the Enabled override below, so toggling Enabled repaints the
            // thumb.
            EnabledChanged += (o, args) => SetColors();

            Dependency.Resolve<IMessenger>().Subscribe(this);
        }

        public event EventHandler<EnabledChangedEventArgs> EnabledChanged;

        protected virtual void OnEnabledChanged(EnabledChangedEventArgs e)
        {
            EnabledChanged?.Invoke(this, e);
        }

        /// <summary>
        /// Raises EnabledChanged only on a real change: setting false twice raises it once. The
        /// base value is set before the event fires, so handlers such as SetColors read the new
        /// state.
        /// </summary>
        public override bool Enabled
        {
            get { return base.Enabled; }
            set
            {
                bool oldValue = base.Enabled;

                if (oldValue != value)
                {
                    base.Enabled = value;
                    OnEnabledChanged(new EnabledChangedEventArgs(oldValue, value));
                }
            }
        }

        private void HandleCheckedChanged(object sender, CompoundButton.CheckedChangeEventArgs args)
        {
            SetColors();
        }

        /// <summary>
        /// Colors are read from AppSettings on every call, so a theme edit shows at the next
        /// repaint. Multiply blends the chosen color with the thumb's own pixels instead of
        /// replacing them.
        /// </summary>
        private void SetColors()
        {
            var theme = AppSettings.Instance.Theme;
            var accentColor = theme.AccentColor.Color;
            var subtleForegroundColor = theme.SubtleForegroundColor.Color;
            var disabledColor = theme.AppBarForegroundDisabledColor.Color;

            // Disabled takes precedence over the checked state: a disabled, checked switch shows
            // the disabled color.
            if (!this.Enabled)
            {
                this.ThumbDrawable.SetColorFilter(disabledColor, PorterDuff.Mode.Multiply);
                return;
            }

            if (this.Checked)
            {
                this.ThumbDrawable.SetColorFilter(accentColor, PorterDuff.Mode.Multiply);
            }
            else
            {
                this.ThumbDrawable.SetColorFilter(subtleForegroundColor, PorterDuff.Mode.Multiply);
            }
        }

        public Task ReceiveMessageAsync(ThemePropertyChangedMessage message)
        {
            var payload = message.Payload;

            // Only accent and subtle foreground changes repaint here; other payloads are ignored.
            if (payload == nameof(Theme.AccentColor) ||
                payload == nameof(Theme.SubtleForegroundColor)
            )
            {
                SetColors();
            }

            return Task.CompletedTask;
        }
    }
}
