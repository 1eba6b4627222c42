/*
 * A coach-mark bubble built from a fixed layout, with an arrow pointing from the left or the right
 * and a body that holds a caller-supplied view. Each constructor passes the layout id to the base
 * class. InitializeView finds the two arrows and the content holder and shows the arrow for the
 * current Side, and setting Side later swaps which arrow is visible.
 */
using System;
using System.Reflection;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Lanrabex.Browser.Launcher;
using Lanrabex.Browser.Views;

namespace Lanrabex.Browser.Controls.CoachMark
{
  [Obfuscation( Exclude = true, Feature = "renaming" )]
  class PositionableCoachMark : ViewBase
  {
    private const int layoutResourceId = Resource.Layout.coach_mark_1;

    #region UI
    private View leftArrow;
    private View rightArrow;
    private ViewGroup contentHolder;
    #endregion

    #region Properties
    Lanrabex.UI.Controls.Side side;
    public Lanrabex.UI.Controls.Side Side
    {
      get
      {
        return side;
      }
      set
      {
        // The setter touches the arrow views, so Side can only change after InitializeView has
        // found them. The same-value check skips that work.
        if ( side != value )
        {
          side = value;

          if ( side == Lanrabex.UI.Controls.Side.Right )
          {
            leftArrow.Visibility = ViewStates.Gone;
            rightArrow.Visibility = ViewStates.Visible;
          }
          else
          {
            leftArrow.Visibility = ViewStates.Visible;
            rightArrow.Visibility = ViewStates.Gone;
          }
        }
      }
    }

    /// <summary>
    /// Write-only. A non-null view is appended to the holder, so setting it twice keeps both views,
    /// while null removes all content.
    /// </summary>
    public View Content
    {
      set
      {
        // Throws until InitializeView has found the holder.
        if ( contentHolder == null ) { throw new Exception( "Not yet initialized." ); }
        if ( value != null )
        {
          contentHolder.AddView( value );
        }
        else
        {
          contentHolder.RemoveAllViews();
        }
      }
    }
    #endregion

    protected override void InitializeView()
    {
      leftArrow = FindViewById( Resource.Id.coach_mark_arrow_left );
      rightArrow = FindViewById( Resource.Id.coach_mark_arrow_right );
      contentHolder = FindViewById<ViewGroup>( Resource.Id.coach_mark_content );

      // Applies the arrow for whatever Side is at this point, since the setter only reacts to
      // changes.
      if ( Side == Lanrabex.UI.Controls.Side.Right )
      {
        rightArrow.Visibility = ViewStates.Visible;
        leftArrow.Visibility = ViewStates.Gone;
      }
      else
      {
        leftArrow.Visibility = ViewStates.Visible;
        rightArrow.Visibility = ViewStates.Gone;
      }
    }

    public PositionableCoachMark( IntPtr javaReference, JniHandleOwnership transfer ) :
      base( javaReference, transfer, layoutResourceId )
    {
    }

    public PositionableCoachMark( Context context ) :
      base( context, layoutResourceId )
    {
    }

    public PositionableCoachMark( Context context, IAttributeSet attrs ) :
      base( context, attrs, layoutResourceId )
    {
    }

    public PositionableCoachMark( Context context, IAttributeSet attrs, int defStyleAttr ) :
      base( context, attrs, defStyleAttr, layoutResourceId )
    {
    }

    public PositionableCoachMark( Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes ) :
      base( context, attrs, defStyleAttr, defStyleRes, layoutResourceId )
    {
    }
  }
}
