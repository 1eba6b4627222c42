/*
 * Shows swipe hint bubbles over the main content view and removes them on request. Each shown
 * bubble is stored by location together with an action that removes it from the root view. A
 * location can therefore have at most one bubble, and DismissCoachMark can undo it without holding
 * a view reference. Only the two swipe locations produce a bubble, and any other location is
 * ignored.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Media;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Calcium;
using Calcium.UI;
using Lanrabex.Browser.Controls.CoachMark;
using Lanrabex.Browser.Launcher;
using Lanrabex.Browser.Resources;

namespace Lanrabex.Browser.Services
{
  class CoachMarkService : ICoachMarkService
  {
    Dictionary<CoachMarkLocation, Action> visibleCoachMarks = new Dictionary<CoachMarkLocation, Action>();

    public void ShowCoachMark( CoachMarkLocation location )
    {
      switch ( location )
      {
        case CoachMarkLocation.SwipeRight:
          ShowSwipeCoachMark( location );
          break;
        case CoachMarkLocation.SwipeLeft:
          ShowSwipeCoachMark( location );
          break;
      }
    }

    private void ShowSwipeCoachMark( CoachMarkLocation location )
    {
      // A location that already has a bubble is left as is until it is dismissed.
      if ( visibleCoachMarks.ContainsKey( location ) ) { return; }

      var context = Dependency.Resolve<Context>();
      var activity = Dependency.Resolve<Activity>();
      var rootView = activity.FindViewById<ViewGroup>( Resource.Id.main_content_view_group );

      // The root is passed only to supply layout parameters, without attaching. The bubble is
      // added below once its own layout is set.
      View layoutView = LayoutInflater.FromContext( context ).Inflate( Resource.Layout.coach_mark_1, rootView, false );
      var bubble = (PositionableCoachMark)layoutView;

      var layoutParams = new FrameLayout.LayoutParams( ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent );
      // Places the bubble 110 dp below the top of the root, converted to pixels for the screen
      // density.
      var offsetY = DipsPixelTranslator.TranslateDipsToPixels( 110 );
      bubble.SetY( offsetY );

      string text;
      // The swipe-right hint sits at the left edge with its arrow on the left, and the swipe-left
      // hint mirrors it on the right.
      if ( location == CoachMarkLocation.SwipeRight )
      {
        text = AppResources.CoachMark_SwipeRightToOpenLaunchpad;
        layoutParams.Gravity = GravityFlags.Left;
        bubble.Side = Lanrabex.UI.Controls.Side.Left;
      }
      else
      {
        text = AppResources.CoachMark_SwipeLeftToOpenHub;
        layoutParams.Gravity = GravityFlags.Right;
        bubble.Side = Lanrabex.UI.Controls.Side.Right;
      }

      bubble.LayoutParameters = layoutParams;

      var textView = new TextView( context );
      textView.LayoutParameters = new ViewGroup.LayoutParams( ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent );
      textView.Text = text;
      textView.TextSize = 18;
      bubble.Content = textView;

      // Starts at a tiny scale so the animation below can grow it to full size with an overshoot.
      bubble.ScaleY = 0.01f;
      bubble.ScaleX = 0.01f;

      rootView.AddView( bubble );

      Action hideOverlay = delegate
      {
        rootView.RemoveView( bubble );
      };

      // Stored before the animation starts, so an immediate dismiss still removes the view.
      visibleCoachMarks[ location ] = hideOverlay;

      bubble.Animate().ScaleX( 1f ).ScaleY( 1f ).SetInterpolator( new Android.Views.Animations.OvershootInterpolator() );
    }

    public void DismissCoachMark( CoachMarkLocation location )
    {
      Action hideOverlay;
      // Unknown or already dismissed locations are ignored. Removing the entry first lets the
      // location be shown again.
      if ( !visibleCoachMarks.TryGetValue( location, out hideOverlay ) ) { return; }

      visibleCoachMarks.Remove( location );
      hideOverlay();
    }
  }
}
