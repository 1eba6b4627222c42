/*
 * Wraps an Android ProgressBar so its fill and track colours can be set as properties that raise
 * PropertyChanged for data binding. Each colour setter stores the value, notifies listeners, then
 * pushes the colour to the view. On API 21 and later it does this through tint lists. Below that,
 * the fill colour is applied as a colour filter on the progress drawable and the track colour is
 * not applied at all.
 */
using System;
using Android.Widget;
using Android.Content;
using Android.Util;
using Android.OS;
using Android.Graphics;
using Android.Content.Res;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Android.Graphics.Drawables;

namespace Lanrabex.Browser.Controls
{
  public class BindableProgressBar : ProgressBar, INotifyPropertyChanged
  {
    protected override void OnFinishInflate()
    {
      base.OnFinishInflate();

      InitializeView();
    }

    private void InitializeView()
    {
    }

    Color progressBackgroundColor;
    public Color ProgressBackgroundColor
    {
      get
      {
        return progressBackgroundColor;
      }
      set
      {
        // Equal values return early, so a binding round-trip raises no event and does not reapply
        // the tint.
        if ( progressBackgroundColor != value )
        {
          progressBackgroundColor = value;
          OnPropertyChanged();
          SetProgressBackgroundColor( value );
        }
      }
    }
    private void SetProgressBackgroundColor( Color color )
    {
      // Background tinting needs API 21. On older devices the stored value still changes and the
      // event still fires, but the view keeps its default track colour.
      if ( (int)Build.VERSION.SdkInt >= 21 )
      {
        ProgressBackgroundTintList = ColorStateList.ValueOf( color );
      }
    }
   
    Color progressColor;
    public Color ProgressColor
    {
      get
      {
        return progressColor;
      }
      set
      {
        if ( progressColor != value )
        {
          progressColor = value;
          OnPropertyChanged();
          SetProgressColor( value );
        }
      }
    }

    private void SetProgressColor( Color color )
    {
      if ( (int)Build.VERSION.SdkInt >= 21 )
      {
        ProgressTintList = ColorStateList.ValueOf( color );
      }
      else
      {
        // SrcIn keeps the drawable's shape and alpha but replaces its colour with the given one.
        ProgressDrawable.SetColorFilter( color, PorterDuff.Mode.SrcIn );
      }
    }

    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// CallerMemberName fills in the calling property's name, so the setters report ProgressColor
    /// or ProgressBackgroundColor without naming them.
    /// </summary>
    protected virtual void OnPropertyChanged( [CallerMemberName] string propertyName = null )
    {
      PropertyChanged?.Invoke( this, new PropertyChangedEventArgs( propertyName ) );
    }

    /// <summary>
    /// The Xamarin runtime uses this constructor when wrapping an existing Java object. The other
    /// constructors mirror the platform ProgressBar ones so the control can be created from code or
    /// from layout XML.
    /// </summary>
    public BindableProgressBar( IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer )
      : base( javaReference, transfer )
    {
    }

    public BindableProgressBar( Context context )
      : base( context )
    {
    }

    public BindableProgressBar( Context context, IAttributeSet attrs )
      : base( context, attrs )
    {
    }

    public BindableProgressBar( Context context, IAttributeSet attrs, int defStyleAttr )
      : base( context, attrs, defStyleAttr )
    {
    }

    public BindableProgressBar( Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes )
      : base( context, attrs, defStyleAttr, defStyleRes )
    {
    }
  }
}
