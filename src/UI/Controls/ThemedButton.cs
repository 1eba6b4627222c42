/*
 * Button that takes its colors from AppSettings.Instance.Theme once bootstrapping has completed.
 * It then reapplies them whenever a theme message reports a change to the accent, button fill or
 * button foreground color. A Tag of "Borderless" gives a transparent background with
 * accent-colored text; otherwise the background is tinted with the button fill color. In both
 * modes, disabled text uses the color returned by ColorUtility.ChangeAlpha with 0.5.
 */
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Widget;

using Calcium;
using Calcium.Messaging;

using Lanrabex.Browser;
using Lanrabex.Browser.Theming;

using System.Threading.Tasks;

namespace Lanrabex.UI.Controls
{
	public class ThemedButton : Button, IMessageSubscriber<ThemePropertyChangedMessage>
	{
		protected override void OnFinishInflate()
		{
			base.OnFinishInflate();

			// The theme is read only after bootstrapping, so both the colors and the message
			// subscription wait for that event instead of running at inflation.
			BootstrapperCompletionSignaler.Instance.BootstrappingComplete += HandleBootstrappingComplete;
		}

		private void HandleBootstrappingComplete(object sender, System.EventArgs eventArgs)
		{
			InitializeView();
		}

		private void InitializeView()
		{
			SetColors();

			Dependency.Resolve<Calcium.Services.IMessenger>().Subscribe(this);
		}

		private void SetColors()
		{
			Theme theme = AppSettings.Instance.Theme;

			bool use_borderless_style = false;

			// Only a tag whose string form is exactly "Borderless" selects the borderless style. A
			// null Tag keeps the filled style.
			if (Tag?.ToString() == "Borderless")
				use_borderless_style = true;

			Color foregroundColor;

			if (!use_borderless_style)
			{
				Color navBarFillColor = theme.ButtonFillColor.Color;
				foregroundColor = theme.ButtonForegroundColor.Color;

				// Android matches state sets in order, and the negated attribute means not
				// enabled. The first entry therefore applies while the button is enabled and the
				// second otherwise.
				int[][] states = new int[][]
				{
					new int[] {global::Android.Resource.Attribute.StateEnabled} , // enabled
					new int[] {-global::Android.Resource.Attribute.StateEnabled} , // disabled
				};

				int[] colors = new int[] 
				{
					(int)(navBarFillColor), // Enabled
					(int)(Theme.KnownColors.Gray.Color), // Disabled
				};

				var colorStateList = new Android.Content.Res.ColorStateList(states, colors);
				BackgroundTintList = colorStateList;
			}
			else
			{
				foregroundColor = theme.SafeAccentColor.Color;
				SetBackgroundColor(Color.Transparent);
			}

			var foregroundColorWeak = ColorUtility.ChangeAlpha(foregroundColor, 0.5f);

			{
				int[][] states = new int[][]
				{
					new int[] {global::Android.Resource.Attribute.StateEnabled} , // enabled
					new int[] {-global::Android.Resource.Attribute.StateEnabled} , // disabled
				};

				int[] colors = new int[] 
				{
					(int)(foregroundColor), // Enabled
					(int)(foregroundColorWeak), // Disabled
				};

				var colorStateList = new Android.Content.Res.ColorStateList(states, colors);
				SetTextColor(colorStateList);
			}
		}

		public Task ReceiveMessageAsync(ThemePropertyChangedMessage message)
		{
			var propertyName = message.Payload;

			// Other theme properties are ignored, because SetColors reads only these three.
			if (propertyName == nameof(message.Theme.SafeAccentColor)
				|| propertyName == nameof(message.Theme.ButtonFillColor)
				|| propertyName == nameof(message.Theme.ButtonForegroundColor)
				)
			{
				SetColors();
			}

			return Task.CompletedTask;
		}

		public ThemedButton(System.IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public ThemedButton(Context context) : base(context)
		{
		}

		public ThemedButton(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		public ThemedButton(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
		{
		}

		public ThemedButton(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
		{
		}
	}
}
