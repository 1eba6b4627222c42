/*
 * Shows a collection of browser view models as ViewPager pages and supplies a custom tab header
 * for each one. Any change to the collection calls NotifyDataSetChanged through UIContext, and the
 * pager then asks GetItemPosition again for each live page. Pages are BrowserView instances that
 * InstantiateItem inflates, binds to their view model and initializes. Tab headers get their own
 * XmlBindingApplicator, stored by header view in bindingApplicators. These bindings are removed
 * when the header leaves the window and applied again when it comes back.
 */
using Android.Support.V4.View;
using Android.Views;
using Calcium.UI.Data;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using Android.Widget;
using Calcium;
using Android.Graphics;
using Lanrabex.Browser.BrowserModel;
using System.Collections.Generic;
using Lanrabex.Browser.Controls;
using Android.App;
using Android.Runtime;
using System;

namespace Lanrabex.Browser.Views
{
    /// <summary>
    /// Gets its data only through the collection passed to the constructor, and stays subscribed to
    /// that collection's changes.
    /// </summary>
    public class BrowserPagerAdapter : PagerAdapter, ICustomTabProvider
    {
        private readonly ObservableCollection<BrowserViewModel> browserCollection;

        public BrowserPagerAdapter(ObservableCollection<BrowserViewModel> browserCollection)
        {
            this.browserCollection = browserCollection;
            // Without this subscription, the pager would keep showing pages for tabs that were
            // added or removed.
            browserCollection.CollectionChanged += HandleCollectionChanged;
        }

        /// <summary>
        /// Used by the Android runtime when it recreates the managed wrapper. In that case
        /// browserCollection stays null, which Count handles by returning 0.
        /// </summary>
        protected BrowserPagerAdapter(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        void HandleCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Goes through UIContext.Instance.Send because CollectionChanged may be raised off the
            // UI thread, and the pager must be notified on it.
            UIContext.Instance.Send(NotifyDataSetChanged, "HandleCollectionChanged");
        }

        /// <summary>
        /// Icon typeface, resolved once on the first tab header and reused by every later one.
        /// </summary>
        private Typeface font;

        public override Java.Lang.ICharSequence GetPageTitleFormatted(int position)
        {
            // A null Title gives an empty title rather than an exception.
            return new Java.Lang.String(browserCollection[position].Title?.ToString() ?? string.Empty);
        }

        public override bool IsViewFromObject(View view, Java.Lang.Object objectValue)
        {
            // Pages are keyed by the view itself, because InstantiateItem returns the inflated
            // BrowserView as the page object.
            return view == objectValue;
        }

        public override int Count
        {
            get
            {
                return browserCollection?.Count ?? 0;
            }
        }

        /// <summary>
        /// The pager calls this after NotifyDataSetChanged. A page whose view model has left the
        /// collection returns PositionNone, so the pager destroys it. Otherwise the page moves to
        /// its view model's current index.
        /// </summary>
        public override int GetItemPosition(Java.Lang.Object objectValue)
        {
            // Check the type of the object, for now we use BrowserView.
            var instance = objectValue as BrowserView;

            if (instance != null)
            {
                var vm = instance.ViewModel;
                if (!browserCollection.Contains(vm))
                    return PositionNone;

                return browserCollection.IndexOf(vm);
            }

            return base.GetItemPosition(objectValue);
        }

        /// <summary>
        /// Inflates without attaching and then adds the view by hand. ViewModel must be set before
        /// InitializeView, which reads it.
        /// </summary>
        public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
        {
            // Get the current item.
            var view = browserCollection[position];

            // Inflate the template.
            var template = (BrowserView)LayoutInflater.From(container.Context).Inflate(Resource.Layout.Control_BrowserView, container, false);

            container.AddView(template);
            template.ViewModel = view;
            template.InitializeView();
            return template;
        }

        /// <summary>
        /// Maps each tab header view to the applicator holding its bindings. Only GetCustomTabView
        /// and its attach handler add entries.
        /// </summary>
        private readonly Dictionary<View, XmlBindingApplicator> bindingApplicators = new Dictionary<View, XmlBindingApplicator>();

        public override void DestroyItem(View container, int position, Java.Lang.Object objectValue)
        {
            RemoveBindings(container);
            base.DestroyItem(container, position, objectValue);
        }

        public override void DestroyItem(ViewGroup container, int position, Java.Lang.Object objectValue)
        {
            var item = (View)objectValue;
            RemoveBindings(item);
            container.RemoveView(item);
        }

        /// <summary>
        /// Does nothing for views that have no entry, such as pager pages. The entry is removed so
        /// a later attach can bind again.
        /// </summary>
        private void RemoveBindings(View container)
        {
            XmlBindingApplicator applicator;
            if (bindingApplicators.TryGetValue(container, out applicator))
            {
                if (applicator != null)
                {
                    applicator.RemoveBindings();
                }

                bindingApplicators.Remove(container);
            }
        }

        /// <summary>
        /// Tab width is capped by screen width: below 480 pixels it is one fifth of the width (for
        /// example, 400 gives 80), otherwise a fixed 200.
        /// </summary>
        public View GetCustomTabView(ViewGroup parent, int position)
        {
            var inflater = LayoutInflater.FromContext(parent.Context);
            var template = Resource.Layout.Control_BrowserView_TabHeader;

            var v =
                (BrowserTabHeader)
                    inflater.Inflate(template, parent,
                        false);

            var display = ((Activity)parent.Context).WindowManager.DefaultDisplay;

            var size = new Point();
            display.GetSize(size);

            var width = size.X;

            int w;
            if (width < 480)
            {
                w = width / 5;
            }
            else
            {
                w = 200;
            }

            v.SetMeasureAllChildren(true);
            v.SetMaximumWidth(w);

            var label = v.FindViewById<TextView>(Resource.Id.BrowserView_TabHeader);
            if (font == null)
            {
                var r = Dependency.Resolve<GlobalResources>();
                font = r.Fonts.MaterialIcons;
            }

            label.Typeface = font;

            var viewModel = browserCollection[position];

            var applicator = new XmlBindingApplicator();
            bindingApplicators.Add(v, applicator);
            applicator.ApplyBindings(v, viewModel, template);
            // Detaching releases the bindings so the header does not stay tied to the view model
            // while off screen.
            v.ViewDetachedFromWindow += (s, e) => RemoveBindings(v);
            v.ViewAttachedToWindow += (s, e) =>
            {
                // The key check makes sure each attach binds once, even if the header was never
                // detached.
                if (!bindingApplicators.ContainsKey(v))
                {
                    var reattached = new XmlBindingApplicator();
                    bindingApplicators.Add(v, reattached);
                    reattached.ApplyBindings(v, viewModel, template);
                }
            };
            return v;
        }
    }
}
