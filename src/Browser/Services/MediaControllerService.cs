/*
 * Drives an in-app media controller panel and a VU meter from the state changes of an
 * IMediaPlayerProxy. SetElements must run first, because ShowPlayer and the state handler use the
 * meter, panel and root view it stores. Started shows the panel, plays the meter and starts
 * listening for media buttons. Stopped hides everything, stops listening, unsubscribes and
 * publishes a Hidden message. Clicking the meter toggles the panel, and clicking the root hides
 * it.
 */
namespace Lanrabex.Browser.Services
{
    using Android.Views;
    using Calcium;
    using Calcium.Services;
    using Lanrabex.Browser.ApplicationModel;
    using Lanrabex.Browser.Views;
    using Lanrabex.UI.Controls;
    using System;

    internal class MediaControllerService : IMediaControllerService
    {
        private IMediaPlayerProxy mediaPlayer;
        private IVUMeter vuMeter;
        private IMediaControllerView mediaControllerView;
        private View mediaControllerRoot;
        /// <summary>
        /// Created on first use by the MediaButtonListener property.
        /// </summary>
        private MediaButtonListener mediaButtonListener;

        private MediaButtonListener MediaButtonListener => mediaButtonListener ?? (mediaButtonListener = new MediaButtonListener());

        public void ShowPlayer(IMediaPlayerProxy mediaPlayerProxy)
        {
            // Removing before adding keeps the handler attached once when the same proxy is shown
            // again; a different previous proxy is unsubscribed as well.
            if (mediaPlayer != null)
            {
                mediaPlayer.StateChanged -= HandleMediaPlayerStateChanged;
            }
            mediaPlayerProxy.StateChanged -= HandleMediaPlayerStateChanged;
            // Stops the meter at once, without the drop animation, for the new proxy.
            vuMeter.Stop(animate: false);

            // Only the latest proxy is kept. Stopped-state cleanup unsubscribes from this field,
            // not from the event sender.
            mediaPlayer = mediaPlayerProxy;
            mediaPlayerProxy.StateChanged += HandleMediaPlayerStateChanged;
            // Published as soon as the proxy is attached, before the player panel itself is shown
            // by a Started state.
            Dependency.Resolve<IMessenger>().PublishAsync(new MediaControllerVisibilityChangedMessage(this, ViewVisibility.Visible));
        }

        private void HandleMediaPlayerStateChanged(object sender, SpeachReaderStateChangedEventArgs e)
        {
            MediaPlayerState state = e.State;
            // Any state other than these four is ignored.
            if (state == MediaPlayerState.Stopped)
            {
                vuMeter.Stop(animate: true);
                vuMeter.Visible = false;
                // After Stopped, no more states arrive until ShowPlayer attaches a proxy again.
                mediaPlayer.StateChanged -= HandleMediaPlayerStateChanged;
                HidePlayer();
                MediaButtonListener.StopListening();
                Dependency.Resolve<IMessenger>().PublishAsync(new MediaControllerVisibilityChangedMessage(this, ViewVisibility.Hidden));
            }
            else if (state == MediaPlayerState.Started)
            {
                vuMeter.Visible = true;
                vuMeter.Play();
                ShowPlayer();
                MediaButtonListener.StartListening();
            }
            else if (state == MediaPlayerState.Resumed)
            {
                // Resumed only restores the meter, leaving panel visibility and button listening
                // as they were.
                vuMeter.Visible = true;
                vuMeter.Play();
            }
            else if (state == MediaPlayerState.Paused)
            {
                vuMeter.Pause();
            }
        }

        public void SetElements(IVUMeter vuMeter, IMediaControllerView mediaControllerView, View mediaControllerRoot)
        {
            this.vuMeter = AssertArg.IsNotNull(vuMeter, nameof(vuMeter));
            // Removing each handler before adding it keeps a single subscription when SetElements
            // is called more than once with the same objects.
            vuMeter.Click -= HandleVUMeterClick;
            vuMeter.Click += HandleVUMeterClick;

            this.mediaControllerView = AssertArg.IsNotNull(mediaControllerView, nameof(mediaControllerView));
            this.mediaControllerRoot = AssertArg.IsNotNull(mediaControllerRoot, nameof(mediaControllerRoot));
            mediaControllerRoot.Click -= HandleRootClick;
            mediaControllerRoot.Click += HandleRootClick;
            // The panel always starts hidden after elements are set.
            HidePlayer();
        }

        private void HandleRootClick(object sender, EventArgs eventArgs)
        {
            HidePlayer();
        }

        private void HandleVUMeterClick(object sender, EventArgs eventArgs)
        {
            ToggleMediaControllerVisibility();
        }

        private void ToggleMediaControllerVisibility()
        {
            // Only exactly Visible counts as shown, so Invisible or Gone both lead to ShowPlayer.
            if (mediaControllerView.Visibility == ViewStates.Visible)
            {
                HidePlayer();
            }
            else
            {
                ShowPlayer();
            }
        }

        public void ShowPlayer()
        {
            mediaControllerView.Visibility = ViewStates.Visible;
            // The root is clickable only while the panel shows, so a click on it can hide the
            // panel only then.
            mediaControllerRoot.Clickable = true;
            PlayerVisible = true;
        }

        public void HidePlayer()
        {
            mediaControllerView.Visibility = ViewStates.Invisible;
            mediaControllerRoot.Clickable = false;
            PlayerVisible = false;
        }

        /// <summary>
        /// Unlike HidePlayer, this also hides the meter but leaves PlayerVisible and the root's
        /// clickability unchanged. It always returns true.
        /// </summary>
        public bool HideAll()
        {
            mediaControllerView.Visibility = ViewStates.Invisible;
            vuMeter.Visible = false;
            return true;
        }

        public bool PlayerVisible { get; private set; }

        /// <summary>
        /// Not set anywhere in this class.
        /// </summary>
        public bool Playing { get; set; }

        public void HandlePaused()
        {
            // Does nothing before SetElements has stored a meter.
            vuMeter?.Pause();
        }

        public void HandleStart()
        {
            vuMeter?.Play();
        }
    }
}
