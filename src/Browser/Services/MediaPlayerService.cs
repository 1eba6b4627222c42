/*
 * Shows an Android MediaController anchored to a view for a platform MediaPlayer and keeps a VU
 * meter in step with it. SetAnchorAndButtonView must run before ShowPlayer, which uses both stored
 * views. The controller is created once. Each later ShowPlayer stops and detaches the previous
 * player before wiring the new one through a new MediaPlayerControl. Completion clears
 * PlayerVisible and publishes a Hidden visibility message.
 */
namespace Lanrabex.Browser.Services
{
    using Android.App;
    using Android.Content;
    using Android.Views;
    using Android.Widget;
    using Calcium;
    using Calcium.Services;
    using Lanrabex.Browser.ApplicationModel;
    using Lanrabex.UI.Controls;
    using System;

    internal class MediaPlayerService
    {
        private MediaController controller;
        private MediaPlayerControl playerControl;
        private Android.Media.MediaPlayer mediaPlayer;
        private View anchorView;
        private IVUMeter vuMeter;

        public void ShowPlayer(Android.Media.MediaPlayer mediaPlayer)
        {
            // The first call builds the controller. Later calls reuse it and first stop the
            // previous player and its meter.
            if (controller == null)
            {
                Context context = Dependency.Resolve<Context>();
                // The true argument asks the controller to show its fast-forward and rewind
                // buttons.
                controller = new MediaController(context, true);
                controller.SetAnchorView(anchorView);
            }
            else
            {
                // Unsubscribing before Stop keeps the old player's completion from clearing
                // PlayerVisible for the new one.
                this.mediaPlayer.Completion -= HandleMediaPlayerCompletion;
                this.mediaPlayer.Stop();
                vuMeter.Stop(false);
            }

            this.mediaPlayer = mediaPlayer;
            // A new control is made for each player, so the controller never drives a stopped one.
            playerControl = new MediaPlayerControl(mediaPlayer, this);
            mediaPlayer.Completion += HandleMediaPlayerCompletion;
            controller.SetMediaPlayer(playerControl);
            controller.Enabled = true;
            anchorView.Visibility = ViewStates.Visible;
            vuMeter.Visible = true;
            controller.Show();
            PlayerVisible = true;
            Dependency.Resolve<IMessenger>().PublishAsync(new MediaControllerVisibilityChangedMessage(this, ViewVisibility.Visible));
        }

        /// <summary>
        /// Completion only updates the flag and publishes the message. The controller, anchor and
        /// meter stay as they are.
        /// </summary>
        private void HandleMediaPlayerCompletion(object sender, EventArgs eventArgs)
        {
            mediaPlayer.Completion -= HandleMediaPlayerCompletion;
            PlayerVisible = false;
            Dependency.Resolve<IMessenger>().PublishAsync(new MediaControllerVisibilityChangedMessage(this, ViewVisibility.Hidden));
        }

        public void SetAnchorAndButtonView(View anchorView, IVUMeter vuMeter)
        {
            this.anchorView = anchorView;
            this.vuMeter = vuMeter;
        }

        /// <summary>
        /// ShowPlayer and HidePlayer need the controller, which exists only after
        /// ShowPlayer(MediaPlayer) has run once.
        /// </summary>
        public void ShowPlayer()
        {
            controller.Show();
        }

        public void HidePlayer()
        {
            controller.Hide();
        }

        public bool HideAll()
        {
            // Returns false when no player has been shown yet, since there is nothing to hide.
            if (controller == null)
            {
                return false;
            }
            controller.Hide();
            anchorView.Visibility = ViewStates.Invisible;
            vuMeter.Visible = false;
            return true;
        }

        public bool PlayerVisible { get; private set; }

        public bool Playing { get; set; }

        public void Rewind()
        {
        }

        public void Stop()
        {
            // Does nothing before any player has been shown.
            mediaPlayer?.Stop();
        }

        public void Pause()
        {
            mediaPlayer?.Pause();
        }

        public void HandlePaused()
        {
            vuMeter?.Pause();
        }

        public void HandleStart()
        {
            vuMeter?.Play();
        }
    }
}
