namespace Lanrabex.Browser
{
    partial class MainActivity
    {
        /// <summary>
        /// Fades the app bar out and removes the content margins that made room for it.
        /// </summary>
        private void HideApplicationBar(bool useAnimation)
        {
            if (useAnimation)
            {
                // ObjectAnimators crop the target and cause white flash in webview during animation. 
                applicationBar.Animate().Alpha(0).WithEndAction(new Java.Lang.Runnable(UnsetMargins));
            }
            else
            {
                this.applicationBar.Alpha = 0;
                UnsetMargins();
            }
        }

        private void ShowApplicationBar(bool useAnimation)
        {
            if (useAnimation)
            {
                // ObjectAnimators crop the target and cause white flash in webview during animation. 
                applicationBar.Animate().Alpha(1).WithEndAction(new Java.Lang.Runnable(SetMargins));
            }
            else
            {
                this.applicationBar.Alpha = 1;
                SetMargins();
            }
        }
    }
}
