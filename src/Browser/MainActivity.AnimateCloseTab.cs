/*
 * Plays a close animation for the selected tab. When a tab-closing message names the selected
 * browser view model, it copies that tab's page view into an overlay image, shrinks the image,
 * then slides it down off screen while fading it out. The nested animator subscribes to the
 * activity's messenger in its constructor, so the activity's Messenger must be set before it is
 * created. Both value animators are built on the first run and reused after that. The shrink
 * animator's end handler starts the slide animator, so the two always play in that order.
 */
using System;
using Android.Animation;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Lanrabex.Browser.Windows;
using Calcium.Messaging;

namespace Lanrabex.Browser
{
    public partial class MainActivity
    {
        private CloseTabAnimatorInternal closeTabAnimator;

        private class CloseTabAnimatorInternal :
            IMessageSubscriber<TabClosingUncancellableMessage>
        {
            private readonly MainActivity activity;
            private ValueAnimator shrinkAnimator;
            private ValueAnimator slideAnimator;

            internal CloseTabAnimatorInternal(MainActivity activity)
            {
                this.activity = activity;

                this.activity.Messenger.Subscribe(this);
            }

            /// <summary>
            /// Every exception from the animation is caught. It is logged, after breaking into an
            /// attached debugger, and never reaches the messenger. The work is synchronous, so a
            /// completed task is returned.
            /// </summary>
            System.Threading.Tasks.Task IMessageSubscriber<TabClosingUncancellableMessage>.ReceiveMessageAsync(TabClosingUncancellableMessage message)
            {
                try
                {
                    this.ReceiveTabClosingMessage(message);
                }
                catch (Exception ex)
                {
                    if (System.Diagnostics.Debugger.IsAttached)
                        System.Diagnostics.Debugger.Break();

                    this.activity.log.Debug("Exception raised attempting to animate closing tab.", ex);
                }

                return System.Threading.Tasks.Task.CompletedTask;
            }

            private void ReceiveTabClosingMessage(TabClosingUncancellableMessage message)
            {
                var tabCloseImage = this.activity.tabCloseImage;
                var viewModel = this.activity.ViewModel;
                var pager = this.activity.viewPager;
                var oldSelectedIndex = pager.CurrentItem;

                // Animates only when the closing tab is the selected one, the pager has children
                // and the current item is valid. Closing any other tab shows no animation.
                if (message.Payload == viewModel.SelectedBrowserViewModel && pager.ChildCount > 0 && oldSelectedIndex > -1)
                {
                    var targetChild = pager.GetChildAt(oldSelectedIndex);
                    var locationOnScreenArray = new int[2];
                    // Element 1 of the on-screen location is the child's top in screen pixels. The
                    // overlay starts translated to that y, so it covers the tab it replaces.
                    targetChild.GetLocationOnScreen(locationOnScreenArray);
                    var topOfChild = locationOnScreenArray[1];
                    Bitmap bitmap;
                    try
                    {
                        // If the snapshot fails, the method logs and returns before the overlay is
                        // made visible, so nothing animates.
                        bitmap = ImageCaptureTool.CreateBitmapFromView(targetChild);
                    }
                    catch (Exception ex)
                    {
                        this.activity.log.Debug("Problem capturing screen shot of current tab.", ex);
                        return;
                    }

                    tabCloseImage.SetImageBitmap(bitmap);
                    // Visibility, scale and alpha are reset because a previous run leaves the
                    // overlay invisible, scaled down and faded out.
                    tabCloseImage.Visibility = ViewStates.Visible;
                    tabCloseImage.ScaleX = 1;
                    tabCloseImage.ScaleY = 1;
                    tabCloseImage.Alpha = 1;
                    tabCloseImage.TranslationY = topOfChild;

                    // The image shrinks from full size to 40 percent.
                    var minimumScale = 0.4f;

                    var wm = activity.WindowManager;
                    var d = wm.DefaultDisplay;
                    var metrics = new DisplayMetrics();
                    d.GetMetrics(metrics);
                    // Screen height in pixels is the slide's end value, which moves the overlay
                    // below the bottom edge.
                    var height = metrics.HeightPixels;

                    // Animators are created only on the first run. Later runs reuse them and only
                    // update the slide's values below.
                    if (this.shrinkAnimator == null)
                    {
                        var interpolatorId = Android.Resource.Interpolator.DecelerateQuint;

                        var interpolator = Android.Views.Animations.AnimationUtils.LoadInterpolator(this.activity, interpolatorId);

                        this.slideAnimator = ValueAnimator.OfFloat(0, height);
                        this.slideAnimator.SetDuration(500);
                        this.slideAnimator.SetInterpolator(interpolator);
                        // Each frame moves the overlay down and fades it by the same fraction. At
                        // fraction 0.25, alpha is 0.75.
                        this.slideAnimator.Update += (sender, args) =>
                        {
                            var animator = args.Animation;
                            var animatedFraction = animator.AnimatedFraction;
                            var inverseFraction = 1.0f - animatedFraction;
                            var translation = (float)animator.AnimatedValue;
                            tabCloseImage.TranslationY = translation;
                            tabCloseImage.Alpha = inverseFraction;
                        };

                        // Ending or cancelling the slide hides the overlay and returns it to a
                        // software layer. This undoes the hardware layer set just before the
                        // shrink starts.
                        this.slideAnimator.AnimationEnd += (sender, args) =>
                        {
                            tabCloseImage.SetLayerType(LayerType.Software, null);
                            tabCloseImage.Visibility = ViewStates.Invisible;
                        };
                        this.slideAnimator.AnimationCancel += (sender, args) =>
                        {
                            tabCloseImage.SetLayerType(LayerType.Software, null);
                            tabCloseImage.Visibility = ViewStates.Invisible;
                        };

                        this.shrinkAnimator = ValueAnimator.OfFloat(1, minimumScale);
                        this.shrinkAnimator.SetInterpolator(interpolator);
                        this.shrinkAnimator.SetDuration(550);

                        this.shrinkAnimator.Update += (sender, args) =>
                        {
                            var newScale = (float)args.Animation.AnimatedValue;
                            tabCloseImage.ScaleX = newScale;
                            tabCloseImage.ScaleY = newScale;
                        };
                        // Chains the slide after the shrink, so the whole animation takes about
                        // 550 + 500 ms.
                        this.shrinkAnimator.AnimationEnd += (sender, args) =>
                        {
                            this.slideAnimator.Start();
                        };
                    }


                    // The slide starts from the current tab's top rather than the 0 used at
                    // creation. For a tab at y 120 on a 1920-pixel screen, it runs from 120 to
                    // 1920.
                    this.slideAnimator.SetFloatValues(topOfChild, (float)height);

                    // The overlay uses a hardware layer while animating. The slide's end and
                    // cancel handlers set it back.
                    tabCloseImage.SetLayerType(LayerType.Hardware, null);

                    this.shrinkAnimator.Start();
                }
            }

        }
    }
}
