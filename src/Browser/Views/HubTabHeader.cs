/*
 * Draws a hub tab header whose look follows an Active flag and the current Theme. After inflation
 * it finds the title and icon text views, applies the styling for the current state and subscribes
 * to theme messages. Setting Active to a new value refreshes the drawable state, adding
 * state_active or state_inactive, then re-applies the background, colours and alphas. Theme
 * changes to the app bar colours, tab fill or theme type re-run the same styling.
 */
using System;
using System.Threading.Tasks;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Calcium;
using Calcium.Messaging;
using Calcium.Services;
using Lanrabex.Browser.Theming;
using Lanrabex.UI.Xaml;

namespace Lanrabex.Browser.Views
{
    public class HubTabHeader : FrameLayout, IMessageSubscriber<ThemePropertyChangedMessage>
    {
        private TextView titleView;
        private TextView iconView;
        private bool active;

        /// <summary>
        /// Custom drawable states merged into the base set so that state-based drawables can tell
        /// an active tab from an inactive one.
        /// </summary>
        private static readonly int[] activeDrawableStates = {Resource.Attribute.state_active};
        private static readonly int[] inactiveDrawableStates = {Resource.Attribute.state_inactive};

        protected override int[] OnCreateDrawableState(int extraSpace)
        {
            // Asks for two slots beyond those requested; one of them receives the merged active or
            // inactive state.
            var drawableState = base.OnCreateDrawableState(extraSpace + 2);

            if (Active)
                MergeDrawableStates(drawableState, activeDrawableStates);
            else
                MergeDrawableStates(drawableState, inactiveDrawableStates);

            return drawableState;
        }

        public bool Active
        {
            get { return active; }
            set
            {
                // Setting the same value does nothing. ProcessActiveChanged uses the text views,
                // so this needs OnFinishInflate to have run first.
                if (active != value)
                {
                    active = value;

                    RefreshDrawableState();
                    ProcessActiveChanged();
                }
            }
        }

        private void ProcessActiveChanged()
        {
            SetBackground();
            SetIconColor();

            // When active, the title and icon get TabAccentColor and animate to alpha 0.7 and 1.0
            // on a hardware layer. When inactive, the alphas are set at once: 0.5 for both on any
            // non-Light theme, and 0.7 and 1.0 on Light.
            if (active)
            {
                titleView.SetTextColor(Theme.TabAccentColor.Color);
                titleView.Animate().Alpha(0.7f).WithLayer();
                iconView.Animate().Alpha(1.0f).WithLayer();
            }
            else
            {
                if (Theme.ThemeType != ThemeType.Light)
                {
                    titleView.Alpha = 0.5f;
                    iconView.Alpha = 0.5f;
                }
                
                else
                {
                    titleView.Alpha = 0.7f;
                    iconView.Alpha = 1.0f;
                }
                
                titleView.SetTextColor(Theme.TabAccentColor.Color);
            }
        }

        private void SetIconColor()
        {
            if (active)
                iconView.SetTextColor(Theme.TabAccentColor.Color);
            else
                iconView.SetTextColor(Theme.AppBarAccentColor.Color);
        }

        /// <summary>
        /// Holds only the most recent Theme resolved by the property below; it is not read on its
        /// own.
        /// </summary>
        private Theme theme_UseProperty;

        private Theme Theme
        {
            get
            {
                // Resolved again on every read, so a newly registered Theme is picked up.
                theme_UseProperty = Dependency.Resolve<Theme>();
                return theme_UseProperty;
            }
        }

        protected HubTabHeader(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public HubTabHeader(Context context) : base(context)
        {
        }

        public HubTabHeader(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public HubTabHeader(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        public HubTabHeader(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) :
            base(context, attrs, defStyleAttr, defStyleRes)
        {
        }

        protected override void OnFinishInflate()
        {
            base.OnFinishInflate();
            InitializeView();
        }

        private void InitializeView()
        {
            titleView = FindViewById<TextView>(Resource.Id.HubTabHeaderTitleView);
            iconView = FindViewById<TextView>(Resource.Id.HubTabHeaderIconView);
            // Called here because the Active setter reacts only to changes, so the initial
            // inactive styling would otherwise never be applied.
            ProcessActiveChanged();
            Dependency.Resolve<IMessenger>().Subscribe(this);
        }

        public void SetMaximumWidth(int width)
        {
            // Changes only the title view's layout width, and needs InitializeView to have found
            // the title first.
            titleView.LayoutParameters.Width = width;
        }

        private void SetBackground()
        {
            var color = Theme.BrowserTabFillColor.Color;

            if (active)
            {
                SetBackgroundColor(color);
            }
            else
            {
                // Inactive tabs use the fill colour with brightness factor 0.5 on the Dark theme
                // and 0.9 on the others; active tabs use it unchanged.
                if (Theme.ThemeType == ThemeType.Dark)
                {
                    var inactiveTwoColor = ColorUtility.ChangeBrightness(color, 0.5f);
                    SetBackgroundColor(inactiveTwoColor);
                }
                else
                {
                    var inACtiveOneColor = ColorUtility.ChangeBrightness(color, 0.9f);
                    SetBackgroundColor(inACtiveOneColor);
                }
            }
        }

        /// <summary>
        /// The payload is compared with Theme property names. Any of the four listed re-applies the
        /// styling for the current Active state, and other names are ignored.
        /// </summary>
        Task IMessageSubscriber<ThemePropertyChangedMessage>.ReceiveMessageAsync(ThemePropertyChangedMessage message)
        {
            var changedTheme = message.Payload;

            switch (changedTheme)
            {
                case nameof(Theme.AppBarBackgroundColor):
                case nameof(Theme.AppBarAccentColor):
                case nameof(Theme.ThemeType):
                case nameof(Theme.BrowserTabFillColor):
                    ProcessActiveChanged();
                    break;
            }

            return Task.CompletedTask;
        }
    }
}
