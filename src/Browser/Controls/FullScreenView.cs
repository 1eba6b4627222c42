/*
 * Acts as a stack of full-screen overlays. Show adds a view and makes the layout visible. Dismiss
 * removes a view, hides the layout with Gone once no children remain, and raises Dismissed
 * carrying the removed view. ViewCount reports how many views are currently shown.
 */
namespace Lanrabex.Browser.Controls
{
    using System;
    using Android.Content;
    using Android.Util;
    using Android.Views;
    using Android.Widget;
    using Calcium;

    class FullScreenView : FrameLayout, IFullScreenView
    {
        #region Constructors

        public FullScreenView(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public FullScreenView(Context context) : base(context)
        {
        }

        public FullScreenView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public FullScreenView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        public FullScreenView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
        }
        #endregion Constructors

        #region Events

        public event EventHandler<FullScreenViewDismissedEventArgs> Dismissed;

        #endregion Events

        #region Properties

        public int ViewCount
        {
            get { return ChildCount; }
        }

        #endregion Properties

        #region Methods

        public void Show(View view)
        {
            AddView(view);
            Visibility = ViewStates.Visible;
        }

        public void Dismiss(View view)
        {
            AssertArg.IsNotNull(view, nameof(view));

            RemoveView(view);

            // Gone rather than Invisible, so the empty overlay takes no layout space; the next
            // Show makes it visible again.
            if (ChildCount < 1)
                Visibility = ViewStates.Gone;

            // Raised after the removal and any hiding, so handlers see the updated ViewCount.
            OnDismissed(new FullScreenViewDismissedEventArgs(view));
        }

        protected virtual void OnDismissed(FullScreenViewDismissedEventArgs e)
        {
            Dismissed?.Invoke(this, e);
        }

        #endregion Methods
    }
}
