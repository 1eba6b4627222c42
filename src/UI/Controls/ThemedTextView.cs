/*
 * Colors a text view with one theme color chosen by its Tag and keeps it current when the theme
 * changes. After inflation it initializes at once if bootstrapping is already complete, otherwise
 * on the completion event. Initialization maps the Tag string to a ThemeColorType, applies it
 * through ProcessForeground and subscribes to theme messages. ProcessForeground installs a
 * two-state color list, so disabled text shows the same color at half alpha. ReceiveMessageAsync
 * reapplies the color only when the changed theme property matches the stored type.
 */
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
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
    public class ThemedTextView : TextView,
        IMessageSubscriber<ThemePropertyChangedMessage>
    {
        /// <summary>
        /// Set from the Tag in InitializeView and read by ReceiveMessageAsync; it is left
        /// unassigned when the Tag is None.
        /// </summary>
        private ThemeColorType themeColorType;

        /// <summary>
        /// Backing value for Style; it only decides whether the text size is reset.
        /// </summary>
        private int style;

        public ThemedTextView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        
        public ThemedTextView(Context context) : base(context) { }
        
        public ThemedTextView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        
        public ThemedTextView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        
        public ThemedTextView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { }

        protected override void OnFinishInflate()
        {
            base.OnFinishInflate();

            var signaler = BootstrapperCompletionSignaler.Instance;

            // Checking first covers views inflated after bootstrapping, when the completion event
            // has already fired.
            if (signaler.IsBootstrappingComplete)
            {
                InitializeView();
            }
            else
            {
                signaler.BootstrappingComplete += HandleBootstrappingComplete;
            }
        }

        private void HandleBootstrappingComplete(object sender, EventArgs eventArgs)
        {
            InitializeView();
        }

        private void InitializeView()
        {
            // True only for the None tag, which leaves the text color from the layout in place.
            bool skip = false;

            // Tag can be any object; its string form must match a case exactly, so "accent" falls
            // to default and throws.
            var tag = this.Tag?.ToString();

            switch (tag)
            {
                case "Accent":
                    themeColorType = ThemeColorType.Accent;
                    break;

                case "Foreground":
                    themeColorType = ThemeColorType.Foreground;
                    break;

                case "SubtleForeground":
                    themeColorType = ThemeColorType.SubtleForeground;
                    break;

                case "AppBarSubtleForeground":
                    themeColorType = ThemeColorType.AppBarSubtleForeground;
                    break;

                case "AppBarForeground":
                    themeColorType = ThemeColorType.AppBarForeground;
                    break;

                case "AppBarAccent":
                    themeColorType = ThemeColorType.AppBarAccent;
                    break;

                case "TabAccent":
                    themeColorType = ThemeColorType.TabAccent;
                    break;

                case "OverlayForeground":
                    themeColorType = ThemeColorType.OverlayForeground;
                    break;

                case "Background":
                    themeColorType = ThemeColorType.Background;
                    break;

                case "BackgroundChromeColor":
                    themeColorType = ThemeColorType.BackgroundChromeColor;
                    break;

                case "None":
                    skip = true;
                    break;

                // A view without a tag gets the ordinary foreground color.
                case null:
                    themeColorType = ThemeColorType.Foreground;
                    break;

                default:
                    // An unrecognized tag throws during initialization instead of leaving the text
                    // uncolored.
                    throw new Exception("Unknown theme color specified in Tag");
            }

            if (!skip)
            {
                ProcessForeground(themeColorType);
            }

            // Subscribes even when skip is true, so a None view still receives theme messages.
            Dependency.Resolve<IMessenger>().Subscribe(this);
        }

        /// <summary>
        /// Maps the type to a theme color, then installs it as a ColorStateList so the enabled and
        /// disabled states need no further code.
        /// </summary>
        private void ProcessForeground(ThemeColorType themeColorType)
        {
            Color color;

            var theme = AppSettings.Instance.Theme;

            switch (themeColorType)
            {
                case ThemeColorType.Foreground:
                    color = theme.ForegroundColor.Color;
                    break;

                case ThemeColorType.Accent:
                    // The Accent type reads SafeAccentColor, while ReceiveMessageAsync reacts to
                    // AccentColor changes.
                    color = theme.SafeAccentColor.Color;
                    break;

                case ThemeColorType.SubtleForeground:
                    color = theme.SubtleForegroundColor.Color;
                    break;

                case ThemeColorType.AppBarForeground:
                    color = theme.AppBarForegroundColor.Color;
                    break;

                case ThemeColorType.AppBarSubtleForeground:
                    color = theme.AppBarSubtleForegroundColor.Color;
                    break;

                case ThemeColorType.AppBarAccent:
                    color = theme.AppBarAccentColor.Color;
                    break;

                case ThemeColorType.TabAccent:
                    color = theme.TabAccentColor.Color;
                    break;

                case ThemeColorType.OverlayForeground:
                    color = theme.OverlayForegroundColor.Color;
                    break;

                case ThemeColorType.Background:
                    color = theme.BackgroundColor.Color;
                    break;

                case ThemeColorType.BackgroundChromeColor:
                    color = theme.BackgroundChromeColor.Color;
                    break;

                default:
                    throw new ArgumentException("Unknown ThemeColorType: " + themeColorType.ToString());
            }

            // Disabled text keeps the same color, with its alpha changed by ChangeAlpha using 0.5.
            var disabledAlpha = 0.5f;
            var disabledColor = ColorUtility.ChangeAlpha(color, disabledAlpha);
            var states = new int[2][];

            // State sets are matched in order: the first matches enabled views, and the negated
            // attribute in the second matches disabled ones. The color at the same index in
            // stateList pairs with each set.
            states[0] = new int[] { Android.Resource.Attribute.StateEnabled };
            states[1] = new int[] { -Android.Resource.Attribute.StateEnabled };

            var stateList = new int[] { color, disabledColor };
            
            var colorStateList = new ColorStateList(states, stateList);

            SetTextColor(colorStateList);
        }

        /// <summary>
        /// Any new value sets the text size to 22 dip; the value itself is only stored, and
        /// assigning the current value does nothing.
        /// </summary>
        public int Style
        {
            get { return style; }
            set
            {
                if (style != value)
                {
                    style = value;

                    SetTextSize(ComplexUnitType.Dip, 22f);
                }
            }
        }

        public Task ReceiveMessageAsync(ThemePropertyChangedMessage message)
        {
            var payload = message.Payload;

            var resetColor = false;

            // Only seven types are listed, so OverlayForeground, Background and
            // BackgroundChromeColor views are not recolored here because resetColor stays false.
            switch (themeColorType)
            {
                // Accent views recolor on AccentColor changes, and ProcessForeground then rereads
                // SafeAccentColor.
                case ThemeColorType.Accent:
                    resetColor = payload == nameof(Theme.AccentColor);
                    break;

                case ThemeColorType.Foreground:
                    resetColor = payload == nameof(Theme.ForegroundColor);
                    break;

                case ThemeColorType.SubtleForeground:
                    resetColor = payload == nameof(Theme.SubtleForegroundColor);
                    break;

                case ThemeColorType.AppBarSubtleForeground:
                    resetColor = payload == nameof(Theme.AppBarSubtleForegroundColor);
                    break;

                case ThemeColorType.AppBarForeground:
                    resetColor = payload == nameof(Theme.AppBarForegroundColor);
                    break;

                case ThemeColorType.AppBarAccent:
                    resetColor = payload == nameof(Theme.AppBarAccentColor);
                    break;

                case ThemeColorType.TabAccent:
                    resetColor = payload == nameof(Theme.TabAccentColor);
                    break;
            }

            if (resetColor)
            {
                ProcessForeground(themeColorType);
            }

            return Task.CompletedTask;
        }
    }
}
