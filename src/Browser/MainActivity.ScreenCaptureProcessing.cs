/*
 * Keeps a JPEG of the main view so the next cold start can show it while the app loads. OnPause
 * calls CaptureScreenshotSafely, which writes the image to one fixed path; at the next OnCreate,
 * SafelySetCapture reads that path, shows the image with a progress animation and deletes the file
 * in the background. Each method that touches the disk has a Safely wrapper that logs failures
 * instead of throwing, so start-up and pause go on without the image. SetVisualState and
 * InitializeTranslations apply view-model states and offsets to the views.
 */
using System;
using Android.Graphics;
using Android.Views.Animations;
using Android.Widget;
using Calcium;
using Lanrabex.Browser.Views;
using Path = System.IO.Path;

namespace Lanrabex.Browser
{
    partial class MainActivity
    {
        /// <summary>
        /// Any failure in capturing or writing is logged, so pausing always goes on.
        /// </summary>
        private void CaptureScreenshotSafely()
        {
            try
            {
                this.CaptureScreenshot();
            }
            catch(Exception ex)
            {
                Android.Util.Log.Error(logTag, ex.ToThrowable(), "Unable to get background image.");

                if (System.Diagnostics.Debugger.IsAttached)
                    System.Diagnostics.Debugger.Break();
            }
        }

        /// <summary>
        /// Both paths are built the same way on every call, so writer and reader always agree.
        /// </summary>
        private class CaptureImageUtility
        {
            internal static string GetDirectory()
            {
                // The personal folder, so the capture stays private to the app.
                var externalFilesDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                // The images go in a CachedImages subfolder of the personal folder.
                var externalFilesPath = Path.Combine(externalFilesDirectory, "CachedImages");
                return externalFilesPath;
            }

            internal static string GetPath()
            {
                var directory = GetDirectory();
                // One fixed file name; each capture replaces the last one.
                var path = Path.Combine(directory, "MainView.jpg");
                return path;
            }
        }

        /// <summary>
        /// Always overwrites the same file, so only the latest capture is kept.
        /// </summary>
        private string CaptureScreenshot()
        {
            // Draws mainView, the root of the inflated layout, into a bitmap.
            var bitmap = Lanrabex.Browser.Windows.ImageCaptureTool.CreateBitmapFromView(this.mainView);

            var directory = CaptureImageUtility.GetDirectory();
            // The folder is created on first use; CreateDirectory also builds any missing parents.
            if(!System.IO.Directory.Exists(directory))
            {
                System.IO.Directory.CreateDirectory(directory);
            }

            var path = CaptureImageUtility.GetPath();

            // FileMode.Create truncates an existing file, so the old capture is replaced fully.
            using (var fs = System.IO.File.Open(path, System.IO.FileMode.Create))
            {
                // JPEG at quality 100, to keep the image as close as possible to the screen.
                bitmap.Compress(Bitmap.CompressFormat.Jpeg, 100, fs);
            }

            return path;
        }

        /// <summary>
        /// Returns null when there is no capture or it cannot be read.
        /// </summary>
        private Android.Graphics.Bitmap GetMainViewCaptureSafely()
        {
            // Any read or decode error is logged and null is returned instead.
            try
            {
                return this.GetMainViewCapture();
            }
            catch (Exception ex)
            {
                Android.Util.Log.Error(logTag, ex.ToThrowable(), "Unable to get background image.");
            }

            return null;
        }

        private Bitmap GetMainViewCapture()
        {
            // A missing folder or file means nothing has been captured yet, and both give null.
            if (!System.IO.Directory.Exists(CaptureImageUtility.GetDirectory()))
            {
                return null;
            }

            var path = CaptureImageUtility.GetPath();
            if (!System.IO.File.Exists(path))
            {
                return null;
            }

            // DecodeFile returns null when the file cannot be decoded as an image.
            return BitmapFactory.DecodeFile(path);
        }

        /// <summary>
        /// Missing files raise no error in File.Delete; other errors are logged only.
        /// </summary>
        private void DeleteScreenshotSafely()
        {
            try
            {
                System.IO.File.Delete(CaptureImageUtility.GetPath());
            }
            catch(Exception ex)
            {
                Android.Util.Log.Error(logTag, "Unable to delete capture image.", ex.ToThrowable());
            }
        }

        /// <summary>
        /// Runs in OnCreate before the bootstrapper, so a null result simply leaves the frame
        /// without an image.
        /// </summary>
        private void SafelySetCapture()
        {
            try
            {
                var screenshot = this.GetMainViewCaptureSafely();
                if(screenshot != null)
                {
                    try
                    {
                        // The inner catch lets the file still be deleted when the views cannot be
                        // set.
                        var imageView = this.FindViewById<ImageView>(Resource.Id.hideRevealAllContent_image);
                        imageView.SetImageBitmap(screenshot);

                        var progressBar = this.FindViewById<ProgressBar>(Resource.Id.hideRevealAllContent_progress);
                        progressBar.Visibility = Android.Views.ViewStates.Visible;
                        // Animates the progress bar from 0 to 100 over one second, after a
                        // half-second delay.
                        var animation = Android.Animation.ObjectAnimator.OfInt(progressBar, "progress", 0, 100);
                        // Duration is in milliseconds, so the bar fills over one second after a
                        // 500 ms delay.
                        animation.SetDuration(1000);
                        animation.SetInterpolator(new DecelerateInterpolator());
                        animation.StartDelay = 500;
                        animation.Start();
                    }
                    catch (Exception ex)
                    {
                        if (System.Diagnostics.Debugger.IsAttached)
                            System.Diagnostics.Debugger.Break();

                        Android.Util.Log.Error(logTag, "Unable to set hide reveal content image.", ex.ToThrowable());
                    }

                    // Deleted as soon as it is shown, so the same image is never shown on a later
                    // start.
                    System.Threading.Tasks.Task.Run(() =>
                    {
                        // Delete the file to avoid the drain on storage space.
                        this.DeleteScreenshotSafely();
                    });
                }
            }
            catch(Exception ex)
            {
                if (System.Diagnostics.Debugger.IsAttached)
                    System.Diagnostics.Debugger.Break();

                Android.Util.Log.Error(logTag, "Problem retrieving main view capture.", ex.ToThrowable());
            }
        }

        /// <summary>
        /// Called once the view model exists, with its FullScreen value.
        /// </summary>
        private void InitializeTranslations(bool fullScreen)
        {
            if(fullScreen)
            {
                // In full screen the pages sit at the top with no offset.
                this.webViewsContainer.TranslationY = 0;
            }
            else
            {
                // Without full screen the pages start below the tab container.
                this.webViewsContainer.TranslationY = this.tabsContainerHeight;
            }
        }

        /// <summary>
        /// Compares the name with each known state in turn; any other name is ignored.
        /// </summary>
        private void SetVisualState(string stateName, bool useAnimation)
        {
            if (stateName == MainViewModel.VisualStates.HubVisible)
            {
                // Also sets the app bar to fully transparent, which the sliding menu scroll
                // handler can later raise again.
                this.slidingMenuController.ShowHub(useAnimation);
                // The app bar is hidden while the hub is open.
                this.applicationBar.Alpha = 0;
            }
            else if (stateName == MainViewModel.VisualStates.HubHidden)
            {
                this.slidingMenuController.HideHub(useAnimation);
            }
            else if (stateName == MainViewModel.VisualStates.LaunchpadVisible)
            {
                this.slidingMenuController.ShowLaunchpad(useAnimation);
            }
            else if (stateName == MainViewModel.VisualStates.LaunchpadHidden)
            {
                this.slidingMenuController.HideLaunchpad(useAnimation);
            }
            else if (stateName == MainViewModel.VisualStates.ApplicationBarHidden)
            {
                HideApplicationBar(useAnimation);
            }
            else if (stateName == MainViewModel.VisualStates.ApplicationBarVisible)
            {
                ShowApplicationBar(useAnimation);
            }
        }
    }
}
