/*
 * Adapts an Android MediaPlayer to the MediaController.IMediaPlayerControl interface so the stock
 * controller can drive it. Pause and Start also notify MediaPlayerService, which mirrors the
 * change on its VU meter. Other members pass straight through to the player.
 */
namespace Lanrabex.Browser.Services
{
    using Android.Media;
    using Android.Widget;
    using Calcium;

    /// <summary>
    /// Deriving from Java.Lang.Object is required for a managed class to implement an Android Java
    /// interface.
    /// </summary>
    internal class MediaPlayerControl : Java.Lang.Object, MediaController.IMediaPlayerControl
    {
        private readonly MediaPlayerService mediaPlayerService;
        private readonly MediaPlayer mediaPlayer;

        public MediaPlayerControl(MediaPlayer mediaPlayer, MediaPlayerService mediaPlayerService)
        {
            this.mediaPlayerService = mediaPlayerService;
            this.mediaPlayer = AssertArg.IsNotNull(mediaPlayer, nameof(mediaPlayer));
        }

        /// <summary>
        /// Always true, so the controller enables its pause and seek buttons.
        /// </summary>
        public bool CanPause()
        {
            return true;
        }

        public bool CanSeekBackward()
        {
            return true;
        }

        public bool CanSeekForward()
        {
            return true;
        }

        public void Pause()
        {
            mediaPlayer.Pause();
            // The service is told after the player pauses, so its meter follows the player.
            mediaPlayerService.HandlePaused();
        }

        public void SeekTo(int pos)
        {
            mediaPlayer.SeekTo(pos);
        }

        public void Start()
        {
            mediaPlayer.Start();
            mediaPlayerService.HandleStart();
        }

        public int AudioSessionId => mediaPlayer.AudioSessionId;
        /// <summary>
        /// Always 0, so the controller shows no buffered range.
        /// </summary>
        public int BufferPercentage => 0;
        public int CurrentPosition => mediaPlayer.CurrentPosition;
        public int Duration => mediaPlayer.Duration;
        public bool IsPlaying => mediaPlayer.IsPlaying;
    }
}
