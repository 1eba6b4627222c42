/*
 * Listens for hardware media buttons through an Android MediaSession and republishes each press as
 * a MediaButtonEvent message. StartListening creates the session once and activates it, and
 * StopListening deactivates it. The session callback turns the intent's KeyEvent into this app's
 * MediaButton and KeyAction values, using the extension methods below, and hands them to
 * ReceiveButtonEvent.
 */
using System;
using Android.Content;
using Android.Media.Session;
using Android.Views;
using Calcium;
using Calcium.Services;
using static Android.Views.KeyEvent;
using static Android.Media.Session.MediaSession;

namespace Lanrabex.Browser.Services
{
  class MediaButtonListener
  {
    private MediaSession ms;

    public void StartListening()
    {
      if ( ms == null )
      {
        var context = Android.App.Application.Context;

        // One session is created lazily and reused, so later calls only reactivate it.
        ms = new MediaSession( context, context.PackageName );
        // Both flags are set so that media button and transport control events reach this session.
        ms.SetFlags( MediaSessionFlags.HandlesMediaButtons | MediaSessionFlags.HandlesTransportControls );
        ms.SetCallback( new CustomMediaSession( this ) );
      }

      ms.Active = true;
    }

    public void StopListening()
    {
      // ms is null until the first StartListening, and then there is nothing to stop.
      if ( ms != null )
      {
        ms.Active = false;
      }
    }

    private class CustomMediaSession : Callback
    {
      private readonly MediaButtonListener listener;

      public CustomMediaSession( MediaButtonListener listener )
      {
        this.listener = listener;
      }

      public override bool OnMediaButtonEvent( Intent mediaButtonIntent )
      {
        // Set to true once the action matches, before the key is converted.
        bool handled = false;

        SafeExecutor.ExecuteSafely( delegate
        {
          if ( mediaButtonIntent.Action == Intent.ActionMediaButton )
          {
            handled = true;
            var keyEvent = (KeyEvent)mediaButtonIntent.GetParcelableExtra( Intent.ExtraKeyEvent );

            // Any key code other than play, pause, play/pause, next and previous throws
            // ArgumentOutOfRangeException.
            var mediaButton = keyEvent.KeyCode.ToMediaButton();
            var buttonEventAction = keyEvent.Action.ToKeyAction();

            listener.ReceiveButtonEvent( mediaButton, buttonEventAction );
          }
        } );
        // Intents this code did not handle fall through to the base MediaSession callback.
        return handled || base.OnMediaButtonEvent( mediaButtonIntent );
      }
    }

    private void ReceiveButtonEvent( MediaButton mediaButton, KeyAction keyEventAction )
    {
      // Published without awaiting, with the button and action carried as a tuple payload.
      Dependency.Resolve<IMessenger>().PublishAsync( new MediaButtonEvent( this, ( mediaButton, keyEventAction ) ) );
    }
  }

  static class AndroidKeyCodeExtensions
  {
    public static MediaButton ToMediaButton( this Keycode keycode )
    {
      switch ( keycode )
      {
        case Keycode.MediaPlay:
          return MediaButton.Play;

        case Keycode.MediaPlayPause:
          return MediaButton.PlayPause;

        case Keycode.MediaPause:
          return MediaButton.Pause;

        case Keycode.MediaNext:
          return MediaButton.Next;

        case Keycode.MediaPrevious:
          return MediaButton.Previous;
      }

      throw new ArgumentOutOfRangeException();
    }
  }

  static class AndroidKeyActionExtensions
  {
    /// <summary>
    /// Maps the three key event actions. Any other value throws ArgumentOutOfRangeException.
    /// </summary>
    public static KeyAction ToKeyAction( this KeyEventActions actions )
    {
      switch ( actions )
      {
        case KeyEventActions.Down:
          return KeyAction.Down;

        case KeyEventActions.Up:
          return KeyAction.Up;

        case KeyEventActions.Multiple:
          return KeyAction.Multiple;
      }

      throw new ArgumentOutOfRangeException();
    }
  }
}
