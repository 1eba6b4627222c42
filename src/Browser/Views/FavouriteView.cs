/*
 * A list item view for one favourite. Every constructor passes the FavouriteListItem layout id up
 * to ViewBase, and the Favourite property holds the entry that FavouritesActivity acts on when the
 * row is clicked.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Lanrabex.Browser.Favourites;
using Lanrabex.UI.Controls;

namespace Lanrabex.Browser.Views
{
    public class FavouriteView : ViewBase
    {
        /// <summary>
        /// This is static because a constructor's base call cannot read instance fields, and every
        /// constructor hands this same layout to ViewBase.
        /// </summary>
        private static int layoutResourceId = Resource.Layout.FavouriteListItem;

        protected override void InitializeView()
        {
        }

        /// <summary>
        /// FavouritesActivity.HandleItemClick reads this and passes it to the view model's default
        /// action. It stays null until something assigns it.
        /// </summary>
        public Favourite Favourite { get; set; }

        public FavouriteView(IntPtr javaReference, JniHandleOwnership transfer) 
            : base(javaReference, transfer, layoutResourceId)
        {
        }

        public FavouriteView(Context context) 
            : base(context, layoutResourceId)
        {
        }

        public FavouriteView(Context context, IAttributeSet attrs) 
            : base(context, attrs, layoutResourceId)
        {
        }

        public FavouriteView(Context context, IAttributeSet attrs, int defStyleAttr) 
            : base(context, attrs, defStyleAttr, layoutResourceId)
        {
        }

        public FavouriteView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) 
            : base(context, attrs, defStyleAttr, defStyleRes, layoutResourceId)
        {
        }
    }
}
