/*
 * Base class for tab view models that derives UI focus from two flags: the tab's own Active and
 * its host's TabHostActive. A PropertyChanged handler reacts to either flag. When a flag turns
 * off, it collapses the application bar, then calls an overridable handler, which updates
 * UIFocussed and runs the focus hooks. A back-key message received while the tab is focused and
 * its bar is expanded collapses the bar and cancels the message.
 */
using System.Threading.Tasks;
using Lanrabex.Browser.ApplicationModel;
using Lanrabex.UI.Controls;
using System;
using Calcium.Messaging;

namespace Lanrabex.Browser.Views
{
	public abstract class TabViewModel : CustomViewModel, ITabViewModel, IMessageSubscriber<BackKeyPressedEvent>
	{
        [System.Reflection.Obfuscation(Exclude = true, Feature = "renaming")]
        internal IApplicationBar ApplicationBar { get; set; }

        protected TabViewModel(Func<string> getTitleFunc) : base(getTitleFunc)
		{
			PropertyChanged += HandlePropertyChanged;
		}

		/// <summary>
		/// The class reacts to its own notifications, so the handlers run after Set has stored the
		/// new value. The cases match on property names, so renaming either property stops them
		/// from running.
		/// </summary>
		private void HandlePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			switch (e.PropertyName)
			{
				case "Active":
                    if (!Active && ApplicationBar != null)
                    {
                        ApplicationBar.Expanded = false;
                    }

                    HandleActiveChanged();
					break;
				case "TabHostActive":
                    if (!TabHostActive && ApplicationBar != null)
                    {
                        ApplicationBar.Expanded = false;
                    }

				    HandleTabHostActiveChanged();
					break;
			}
		}

		protected virtual void HandleActiveChanged()
		{
			UponTabOrItemActiveChanged();

			// Focus is lost here only when the host is still active. If both flags turn off one
			// after the other, UponUIFocusLost runs once, from whichever change came first.
			if (tabHostActive && !active)
			{
				UponUIFocusLost();
			}
		}

		protected virtual void HandleTabHostActiveChanged()
		{
			UponTabOrItemActiveChanged();

			if (!tabHostActive && active)
			{
				UponUIFocusLost();
			}
		}

		/// <summary>
		/// Losing focus is applied at once. Gaining focus waits for Task.Yield and only then sets
		/// UIFocussed and calls UponUIFocussed.
		/// </summary>
		protected async void UponTabOrItemActiveChanged()
		{
			if (!active || !tabHostActive)
			{
				UIFocussed = false;
				return;
			}

			await Task.Yield();
			UIFocussed = true;
			UponUIFocussed();
		}

	    private bool uiFocussed;

		public bool UIFocussed
		{
		    get => uiFocussed;
		    private set => Set(ref uiFocussed, value);
		}

		protected virtual void UponUIFocussed()
		{
		}

		protected virtual void UponUIFocusLost()
		{
		}

		public virtual void UponActiveAnimationEnd(bool newState)
		{
			ActiveIdle = newState;
		}

	    private bool activeIdle;

		public bool ActiveIdle
		{
		    // The getter reads false whenever the tab is inactive, whatever the last animation
		    // stored; for example, after UponActiveAnimationEnd(true) and then Active becoming
		    // false, it reads false.
		    get => active && activeIdle;
		    private set => Set(ref activeIdle, value);
		}

	    public Type ViewType { get; set; }
	    private IconProvider iconProvider;

	    public IconProvider IconProvider
	    {
	        get => iconProvider;
	        set => Set(ref iconProvider, value);
	    }

	    private bool tabHostActive;

        public bool TabHostActive
	    {
	        get => tabHostActive;
	        set => Set(ref tabHostActive, value);
	    }

	    /// <summary>
	    /// Acts only when the tab and its host are both active and the bar is expanded. It
	    /// collapses the bar and sets message.Cancel instead of leaving the back press to other
	    /// handling.
	    /// </summary>
	    public virtual Task ReceiveMessageAsync(BackKeyPressedEvent message)
	    {
	        if (TabHostActive && Active && ApplicationBar!=null && ApplicationBar.Expanded)
	        {
                ApplicationBar.Expanded = false;
	            message.Cancel = true;
	        }

            return Task.CompletedTask;
	    }
	}
}
