/*
 * Shows the favicon for the address in Url, fetched through the resolved IFaviconService.
 * Assigning a different Url clears the image to transparent and starts an asynchronous fetch. When
 * the bitmap arrives, the update goes through UIContext and is applied only if Url still equals
 * the address that was requested, so a slow reply for an older address cannot replace a newer one.
 * With AnimateExpand on, the icon grows from a tiny scale to full size with an overshoot; the XML
 * constructors read that flag from the FaviconView styleable attributes.
 */
namespace Lanrabex.Browser.Controls
{
    using System;
    using System.Reflection;
    using Android.Content;
    using Android.Content.Res;
    using Android.Graphics;
    using Android.Util;
    using Android.Views;
    using Android.Views.Animations;
    using Android.Widget;
    using Calcium;
    using Calcium.Logging;
    using Services;
    using Lanrabex.Browser.Launcher;

    [Obfuscation(Exclude = true, Feature = "renaming")]
    class FaviconView : ImageView
    {
        #region Fields

        /// <summary>
        /// Resolved once, when the type is first used, and shared by every instance.
        /// </summary>
        static readonly IFaviconService faviconService = Dependency.Resolve<IFaviconService>();
        static readonly ILog log = Dependency.Resolve<ILog>();

        OvershootInterpolator interpolator;
        string url;
        bool animated;
        
        #endregion Fields

        #region Constructors

        protected FaviconView(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            
        }

        public FaviconView(Context context) : base(context)
        {
            
        }

        public FaviconView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            // Only the constructors given an attribute set read the styleable value; the others
            // leave AnimateExpand at its default of true.
            RetrieveAttributeValues(context, attrs);
        }

        public FaviconView(Context context, IAttributeSet attrs, int defStyleAttr)
            : base(context, attrs, defStyleAttr)
        {
            RetrieveAttributeValues(context, attrs);
        }

        public FaviconView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes)
            : base(context, attrs, defStyleAttr, defStyleRes)
        {
            RetrieveAttributeValues(context, attrs);
        }

        #endregion Constructors

        #region Properties

        public string Url
        {
            get { return url; }
            set
            {
                // Assigning the same address again does nothing, so there is no second fetch and
                // no clearing flicker.
                if (url != value)
                {
                    url = value;
                    SetImage();
                }
            }
        }

        public bool AnimateExpand { get; set; } = true;

        #endregion Properties

        #region Methods

        async void SetImage()
        {
            // clear previous favicon
            SetImageResource(global::Android.Resource.Color.Transparent);

            // must have a non-zero length value for the url 
            if (string.IsNullOrWhiteSpace(url))
                return;

            await RetrieveBitmapAsync();
        }

        async System.Threading.Tasks.Task RetrieveBitmapAsync()
        {
            Bitmap bitmap;
            // Captures the address now so the callback can tell whether Url changed while the
            // fetch was in flight.
            string requestedUrl = url;
            try
            {
                // ConfigureAwait(false) lets the continuation run off the UI thread, which is why
                // the view changes below go through InvokeIfRequired.
                bitmap = await faviconService.GetFaviconAsync(requestedUrl).ConfigureAwait(false);
            }
            catch (Exception e)
            {
                // A failed fetch is only logged, and the view keeps the transparent image that
                // SetImage set.
                log.Debug("FaviconView: Unable to retrieve favicon.", e);
                return;
            }

            InvokeIfRequired(() =>
            {
                // Example: Url is set to a, then to b before a's fetch completes; a's callback
                // compares requestedUrl a against url b and drops its bitmap.
                if (requestedUrl != url)
                {
                    return;
                }

                if (bitmap != null)
                {
                    try
                    {
                        if (AnimateExpand && !animated)
                        {
                            SetImageBitmap(bitmap);
                            // Starts at one percent of full size so the animation to 1.0 reads as
                            // an expansion; the overshoot interpolator passes 1.0 briefly before
                            // settling.
                            ScaleY = ScaleX = 0.01f;

                            if (interpolator == null)
                            {
                                interpolator = new OvershootInterpolator();
                            }

                            Animate()
                                .ScaleY(1.0f)
                                .ScaleX(1.0f)
                                .SetInterpolator(interpolator)
                                .WithLayer();
                        }
                        else
                        {
                            SetImageBitmap(bitmap);
                        }
                    }
                    catch (Exception e)
                    {
                        log.Warn("FaviconView: Unable to set favicon.", e);
                    }
                }
                else
                {
                    // A null bitmap from the service leaves the view transparent rather than
                    // showing an old icon.
                    SetImageResource(global::Android.Resource.Color.Transparent);
                }
            });
        }

        void InvokeIfRequired(Action action)
        {
            UIContext.Instance.Send(action);
        }

        void RetrieveAttributeValues(Context context, IAttributeSet attrs)
        {
            var typedArray = context.Theme.ObtainStyledAttributes(attrs, Resource.Styleable.FaviconView, 0, 0);
            // Defaults to true when the attribute is absent; the typed array is recycled after the
            // read.
            AnimateExpand = typedArray.GetBoolean(Resource.Styleable.FaviconView_AnimateExpand, true);
            typedArray.Recycle();
        }

        #endregion Methods
    }
}
