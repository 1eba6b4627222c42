/*
 * Defines a message whose payload is an optional required screen orientation, and an extension
 * method that maps rotation modes to that orientation.
 */
using Calcium;
using Calcium.Messaging;
using Lanrabex.UI;

namespace Lanrabex.Browser.Enterprise
{
    class RequiredOrientationChangedMessage : MessageBase<ScreenOrientation?>
    {
        public RequiredOrientationChangedMessage(object sender, ScreenOrientation? requiredScreenOrientation)
            : base(sender, requiredScreenOrientation)
        {
        }
    }

    public static class ScreenRotationModeExtensions
    {
        public static ScreenOrientation? ToScreenOrientation(this ScreenRotationMode requiredOrientation)
        {
            switch (requiredOrientation)
            {
                case ScreenRotationMode.LockPortrait:
                    return ScreenOrientation.Portrait;
                case ScreenRotationMode.LockLandscape:
                    return ScreenOrientation.Landscape;
            }

            // Any mode other than LockPortrait or LockLandscape, including an undefined enum
            // value, yields null.
            return null;
        }
    }
}
