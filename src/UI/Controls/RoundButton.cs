/*
 * Draws an icon button on an oval background filled with the theme's app bar background color. The
 * oval drawable is built once after XML inflation and assigned as the background. The button then
 * subscribes to theme messages, and each relevant message repaints that same drawable.
 */
using Android.Content;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Calcium;
using Calcium.Messaging;
using Calcium.Services;
using Lanrabex.Browser;
using Lanrabex.Browser.Theming;
using System;
using System.Threading.Tasks;

namespace Lanrabex.UI.Controls
{
    public class RoundButton : IconButton, IMessageSubscriber<ThemePropertyChangedMessage>
    {
        private GradientDrawable shape;

        /// <summary>
        /// Resolved once, the first time the class is used, and shared by every RoundButton; a
        /// Theme must be registered in Dependency by then.
        /// </summary>
        private static readonly Theme theme = Dependency.Resolve<Theme>();

        public RoundButton(System.IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public RoundButton(Context context) : base(context) { }

        public RoundButton(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public RoundButton(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }

        public RoundButton(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { }

        /// <summary>
        /// Setup runs only here, after inflation, so the code-only constructors neither create the
        /// shape nor subscribe.
        /// </summary>
        protected override void OnFinishInflate()
        {
            base.OnFinishInflate();

            InitializeView();
        }

        /// <summary>
        /// The shape must exist before SetBackground, which writes its fill color.
        /// </summary>
        private void InitializeView()
        {
            shape = new GradientDrawable();

            shape.SetShape(ShapeType.Oval);
        
            SetBackground();

            Dependency.Resolve<IMessenger>().Subscribe(this);
        }

        /// <summary>
        /// Reuses the single drawable and only changes its fill, so repeated theme messages
        /// allocate nothing new.
        /// </summary>
        private void SetBackground()
        {
            var backgroundColor = theme.AppBarBackgroundColor.Color;

            shape.SetColor(backgroundColor);

            this.Background = shape;
        }

        public Task ReceiveMessageAsync(ThemePropertyChangedMessage message)
        {
            var payload = message.Payload;

            // Foreground and accent changes also trigger a repaint, although only the app bar
            // background color is read; any other payload is ignored.
            if (payload == nameof(Theme.AppBarBackgroundColor) ||
                payload == nameof(Theme.ForegroundColor) ||
                payload == nameof(Theme.AccentColor)
            )
            {
                SetBackground();
            }

            // The work is synchronous, so an already completed task is returned.
            return Task.CompletedTask;
        }
    }
}
