/*
 * A tab header view that shows a title, a lock glyph and a menu button, and switches between an
 * active and an inactive look. After inflation it looks up its child views, resolves the theme and
 * subscribes to theme messages. Setting Active then refreshes the custom drawable state and,
 * through ProcessActiveChanged, shows or clears the shade and enables or disables the menu button.
 * Touches go to a GestureDetector whose double taps and confirmed single taps are re-raised as
 * this view's DoubleTap and SingleTap events. Theme changes to the fill colour, accent or theme
 * type reapply the background and the shade alpha.
 */
using System;
using System.Reflection;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.Content;
using Android.Support.V7.App;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Calcium;
using Calcium.Messaging;
using Calcium.Services;
using Calcium.UI;
using Lanrabex.Browser.Launcher;
using Lanrabex.Browser.Resources;
using Lanrabex.Browser.Theming;
using Lanrabex.UI.Controls;

namespace Lanrabex.Browser.Controls
{
  public class BrowserTabHeader : FrameLayout, Calcium.Messaging.IMessageSubscriber<ThemePropertyChangedMessage>
  {
    [Obfuscation( Exclude = true, Feature = "renaming" )]
    public event EventHandler<DoubleTapEventArgs> DoubleTap;
    protected virtual void OnDoubleTap( DoubleTapEventArgs e )
    {
      DoubleTap?.Invoke( this, e );
    }

    [Obfuscation( Exclude = true, Feature = "renaming" )]
    public event EventHandler<SingleTapEventArgs> SingleTap;
    protected virtual void OnSingleTap( SingleTapEventArgs e )
    {
      SingleTap?.Invoke( this, e );
    }

    /// <summary>
    /// InitializeView finds these children, so they stay null until OnFinishInflate runs. That is
    /// why ProcessActiveChanged returns early when inactiveShade is null.
    /// </summary>
    private View inactiveShade;
    private TextView lockImage;
    private View menuButton;
    private TextView titleView;
    private GestureDetector gestureDetector;
    private Theme theme;
    private bool active;
    private bool animatingActiveState;

    /// <summary>
    /// These custom states are merged into the drawable state so background selectors can style
    /// active and inactive tabs differently.
    /// </summary>
    private static readonly int[] activeDrawableStates = { Resource.Attribute.state_activeTab };
    private static readonly int[] inactiveDrawableStates = { Resource.Attribute.state_inactiveTab };

    protected override int[] OnCreateDrawableState( int extraSpace )
    {
      // Extra slots are reserved beyond the caller's request so MergeDrawableStates has room for
      // the one custom state added below.
      var drawableState = base.OnCreateDrawableState( extraSpace + 2 );
      if ( Active )
      {
        MergeDrawableStates( drawableState, activeDrawableStates );
      }
      else
      {
        MergeDrawableStates( drawableState, inactiveDrawableStates );
      }
      return drawableState;
    }

    public bool Active
    {
      get { return active; }
      set
      {
        // The field must be set first, because RefreshDrawableState calls back into
        // OnCreateDrawableState, which reads Active.
        if ( active != value )
        {
          active = value;
          RefreshDrawableState();
          ProcessActiveChanged();
        }
      }
    }

    private void ProcessActiveChanged()
    {
      // Before inflation finishes there are no child views to update. The value is still stored,
      // and InitializeView later applies the menu clickability and shade alpha from it, though the
      // lock and menu glyphs stay hidden until the next change.
      if ( inactiveShade == null ) { return; }

      var opacity = GetInactiveShadeOpacity();

      animatingActiveState = active;

      SetBackground();

      if ( active )
      {
        // Active: the menu button accepts taps and long presses, the shade is cleared, and the
        // lock and menu glyphs are shown.
        menuButton.Clickable = true;
        menuButton.LongClickable = true;

        inactiveShade.Alpha = 0;
        lockImage.Alpha = 1;
        menuButton.Alpha = 1;
      }
      else
      {
        // Inactive: the shade is made visible at the theme's opacity, and the lock and menu are
        // hidden and stop taking taps.
        inactiveShade.Alpha = 0;
        inactiveShade.Visibility = ViewStates.Visible;
        menuButton.Clickable = false;
        menuButton.LongClickable = false;

        inactiveShade.Alpha = opacity;
        lockImage.Alpha = 0;
        menuButton.Alpha = 0;
      }
    }

    /// <summary>
    /// Light themes get a lighter shade: alpha 0.25, versus 0.4 for every other theme type.
    /// </summary>
    private float GetInactiveShadeOpacity()
    {
      if ( theme.ThemeType == ThemeType.Light )
        return .25f;
      else
        return .4f;
    }

    protected override void OnFinishInflate()
    {
      base.OnFinishInflate();

      InitializeView();
    }

    private void InitializeView()
    {
      // The theme must be resolved first, because SetBackground and the opacity lookup both read
      // it.
      theme = Dependency.Resolve<Theme>();
      inactiveShade = FindViewById<View>( Resource.Id.clear_shade );

      lockImage = FindViewById<TextView>( Resource.Id.header_lock_image );
      lockImage.Text = "\uE897";
      var font = Dependency.Resolve<GlobalResources>().Fonts.MaterialIcons;
      lockImage.Typeface = font;
      lockImage.Alpha = 0;
      lockImage.SetTextColor( theme.SslLockColor );

      menuButton = FindViewById<View>( Resource.Id.header_menu_view );
      menuButton.Alpha = 0;
      // The menu button opens (or closes) the tab menu of the active tab.
      menuButton.Click += ( sender, e ) => ( Dependency.Resolve<IMainViewModel>() as Views.MainViewModel )?.BrowserTabs.HandleContextMenuButtonTap();
      menuButton.Clickable = active;
      var menuImage = FindViewById<TextView>( Resource.Id.header_menu_image );
      menuImage.Typeface = font;
      menuImage.Text = MaterialIconCharacters.EllipsisVertical;

      titleView = FindViewById<TextView>( Resource.Id.header_text_view );

      // Every touch on the header is fed to the detector. A touch counts as handled only when the
      // detector reports that it consumed it.
      Touch += HandleTouch;

      gestureDetector = new GestureDetector( Context, new GestureListener() );
      gestureDetector.DoubleTap += HandleGestureDoubleTap;
      gestureDetector.SingleTapConfirmed += HandleGestureSingleTap;

      SetBackground();
      SetInactiveShadeAlpha();

      // This registers the view for ThemePropertyChangedMessage, and the messenger then calls
      // ReceiveMessageAsync below.
      Calcium.Dependency.Resolve<IMessenger>().Subscribe( this );
    }

    private void SetBackground()
    {
      if(Active)     
        this.SetBackgroundColor( theme.BrowserTabFillColor.Color );
      else
      {
        Color color = theme.BrowserTabFillColor.Color;
        this.SetBackgroundColor( color );
      }
    }

    private void SetInactiveShadeAlpha()
    {
      inactiveShade.Alpha = active ? 0 : GetInactiveShadeOpacity();
    }

    /// <summary>
    /// Handled, as set by a DoubleTap subscriber, is copied back so the detector knows whether the
    /// gesture was consumed. The single-tap handler below does the same.
    /// </summary>
    private void HandleGestureDoubleTap( object sender, GestureDetector.DoubleTapEventArgs e )
    {
      var args = new DoubleTapEventArgs();
      OnDoubleTap( args );
      e.Handled = args.Handled;
    }

    private void HandleGestureSingleTap( object sender, GestureDetector.SingleTapConfirmedEventArgs e )
    {
      var args = new SingleTapEventArgs();
      OnSingleTap( args );
      e.Handled = args.Handled;
    }

    private void HandleTouch( object sender, TouchEventArgs e )
    {
      e.Handled = gestureDetector.OnTouchEvent( e.Event );
    }

    protected BrowserTabHeader( IntPtr javaReference, JniHandleOwnership transfer )
      : base( javaReference, transfer )
    {
    }

    public BrowserTabHeader( Context context )
      : base( context )
    {
    }

    public BrowserTabHeader( Context context, IAttributeSet attrs )
      : base( context, attrs )
    {
    }

    public BrowserTabHeader( Context context, IAttributeSet attrs, int defStyleAttr )
      : base( context, attrs, defStyleAttr )
    {
    }

    public BrowserTabHeader( Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes )
      : base( context, attrs, defStyleAttr, defStyleRes )
    {
    }

    private class GestureListener : GestureDetector.SimpleOnGestureListener
    {
      public override bool OnDoubleTap( MotionEvent e )
      {
        return false;
      }

      public override bool OnSingleTapConfirmed( MotionEvent e )
      {
        return false;
      }
    }

    public class DoubleTapEventArgs : EventArgs
    {
      public bool Handled { get; set; }
    }

    public class SingleTapEventArgs : EventArgs
    {
      public bool Handled { get; set; }
    }

    /// <summary>
    /// This sets only the title's layout width and requests no layout, so the new width shows once
    /// the view is next laid out.
    /// </summary>
    public void SetMaximumWidth( int width )
    {
      titleView.LayoutParameters.Width = width;
    }

    /// <summary>
    /// Payload is the name of the changed theme property. Only the three names that affect the
    /// background or the shade trigger a refresh. The work is synchronous, so a completed task is
    /// returned.
    /// </summary>
    Task IMessageSubscriber<ThemePropertyChangedMessage>.ReceiveMessageAsync( ThemePropertyChangedMessage message )
    {
      var property = message.Payload;

      if ( property == "BrowserTabFillColor" ||
          property == "TabAccentColor" ||
          property == "ThemeType" )
      {
        SetBackground();
        SetInactiveShadeAlpha();
      }

      return Task.CompletedTask;
    }
  }
}
